using System.Collections.Generic;

// A viking's skill, by its class, used on a cell next to it for one energy: the tank shields a viking, the
// mechanic heals one, the sneaky swaps places, the sniper shoots through, the berzerker hits all around and the
// shooter's mortar bursts over the cell.
public class VikingCaster : ICaster
{
	const int K_ENERGY = 1;
	const int K_PIERCES = 2;

	readonly ILogicBoard _board;
	readonly LogicVikingPiece _viking;

	public VikingCaster(ILogicBoard board, LogicVikingPiece viking)
	{
		_board = board;
		_viking = viking;
	}

	public PiecePosition Position
	{
		get { return _viking.Position; }
	}

	PieceUtils.EType Class
	{
		get { return PieceUtils.ToEnum(_viking); }
	}

	// The tank and the mechanic aim at vikings.
	public List<PiecePosition> ValidPositions
	{
		get
		{
			var onVikings = Class == PieceUtils.EType.TANK || Class == PieceUtils.EType.MECHANIC;
			return _board.GetAdjacents(Position).FindAll(p => !onVikings || _board.GetPiece(p).IsViking);
		}
	}

	public List<PiecePosition> SecondValidPositions
	{
		get { return new List<PiecePosition>(); }
	}

	public string SkillName
	{
		get { return Class.ToString(); }
	}

	// A touch starts the skill mode when the viking has the energy for it.
	public bool Focus()
	{
		_viking.Slots.OnTouch.Trigger();
		if (_viking.Energy.Current < K_ENERGY)
		{
			_viking.Slots.OnOutOfManaWarning.Trigger();
			return false;
		}
		_viking.Slots.OnSkillModeStart.Trigger();
		CLogicBoard.EventBroadcaster.TriggerCastMode(_viking);
		return true;
	}

	public void RemoveFocus()
	{
		_viking.Slots.OnSkillModeStop.Trigger();
	}

	public bool Use(params PiecePosition[] positions)
	{
		var target = positions[positions.Length - 1];
		if (!ValidPositions.Contains(target) || !_viking.Energy.Spend(K_ENERGY))
		{
			return false;
		}
		var factory = _board.CommandFactory;
		var hit = HitInfo.DefaultVikingHit(_viking.CurrentAttackPower + HatManager.MyHat(_viking.Data).SkillDamageBonus);
		var piece = _board.GetPiece(target);
		switch (Class)
		{
		case PieceUtils.EType.TANK:
			_board.GameStack.AddCommand(factory.CreateAddStatusCommand(_viking, piece, new LogicPiece.ShieldStatus(), new CountTickTriggerDuration(_board, piece.OnHitTaken, 1)));
			break;
		case PieceUtils.EType.MECHANIC:
			_board.GameStack.AddCommand(factory.CreateHealCommand(_viking, (ILogicVikingPiece)piece, _viking.AttackPower));
			break;
		case PieceUtils.EType.SNEAKY:
			_board.MovementManager.RegisterSwapInterest(Position, target);
			break;
		case PieceUtils.EType.SNIPER:
			_board.GameStack.AddCommand(factory.PierceShotSequence(_viking, hit, K_PIERCES, CommandFactory.Direction(Position, target)));
			break;
		case PieceUtils.EType.BERZERKER:
			_board.GameStack.AddCommand(factory.CreateCrossHitCommand(_viking, hit, -1, null));
			break;
		default:
			var shooter = _viking as CLogicVikingShooterPiece;
			var landed = shooter == null ? null : new ActionEventCapsule(() => shooter.TriggerMortarTargetHit(target));
			_board.GameStack.AddCommand(factory.CreateSquareExplosionCommand(_viking, target, hit, landed, true));
			break;
		}
		_viking.Slots.OnSkillDeploy.Trigger();
		_viking.Slots.OnBasicSkillUsed.Trigger();
		return true;
	}
}
