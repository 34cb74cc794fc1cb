using System;

public abstract class CLogicEnemy : LogicBaseEnemy
{
	readonly EventSlot _onAttack = new EventSlot();

	protected CLogicEnemy(PiecePosition pos, ILogicBoard board, int life) : base(pos, board, life)
	{
	}

	public IEventRegister OnAttack
	{
		get { return _onAttack; }
	}

	protected virtual int AttackPower
	{
		get { return 1; }
	}

	// The cell it attacks this turn, null when it has none: by default a viking next to it.
	protected virtual PiecePosition Target
	{
		get
		{
			foreach (EDirection dir in Enum.GetValues(typeof(EDirection)))
			{
				var pos = VikingAlong(Board, Position, dir, 1);
				if (pos != null)
				{
					return pos;
				}
			}
			return null;
		}
	}

	public override bool WillReact(IPiece aggressor)
	{
		return CanAttack.Free && Target != null;
	}

	public override void React(IPiece aggressor)
	{
		_onAttack.Trigger();
		Attack(Target);
	}

	protected virtual void Attack(PiecePosition target)
	{
		Board.GameStack.AddCommand(Board.CommandFactory.CreateHitCommand(this, target, HitInfo.DefaultMonsterHit(AttackPower), -1));
	}

	// The cell of the first piece along dir within range when that piece is a viking, else null.
	public static PiecePosition VikingAlong(ILogicBoard board, PiecePosition from, EDirection dir, int range)
	{
		var pos = from;
		for (var i = 0; i < range; i++)
		{
			pos = CommandFactory.Next(pos, dir);
			if (!board.Contains(pos))
			{
				return null;
			}
			var piece = board.GetPiece(pos);
			if (!piece.IsEmpty)
			{
				return piece.IsViking ? pos : null;
			}
		}
		return null;
	}
}
