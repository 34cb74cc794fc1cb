using System;
using System.Collections.Generic;
using System.Linq;

// Builds the stack's commands. A piece a hit leaves at zero life dies: a viking faints, any other piece is
// destroyed and its drops are picked up.
public class CommandFactory : ICommandFactory
{
	readonly CLogicBoard _board;

	public CommandFactory(CLogicBoard board)
	{
		_board = board;
	}

	// A level's Fury: how much harder its monsters hit.
	public int Fury { get; set; }

	public CCommand CreateHitCommand(IPiece piece, PiecePosition targetPosition, IHitInfo hitInfo, int uniqueFactor)
	{
		return CreateHitCommand(piece, targetPosition, hitInfo, uniqueFactor, null);
	}

	public CCommand CreateHitCommand(IPiece piece, PiecePosition targetPosition, IHitInfo hitInfo, int uniqueFactor, IEventTrigger<IHitResult> toTrigger)
	{
		return new CCommand(piece, uniqueFactor, targetPosition).Then(() => Hit(piece, targetPosition, hitInfo, toTrigger));
	}

	// A hit that can not be answered.
	public CCommand CreateSpecialHitCommand(IPiece piece, PiecePosition targetPosition, IHitInfo hitInfo, int uniqueFactor)
	{
		return CreateHitCommand(piece, targetPosition, HitInfo.Unanswerable(hitInfo), uniqueFactor);
	}

	public CCommand CreateFaintCommand(IPiece piece, int uniqueFactor, IEventTrigger toTrigger)
	{
		return new CCommand(piece, uniqueFactor, piece.Position).Then(() =>
		{
			_board.ClearHero(piece);
			Trigger(toTrigger);
		});
	}

	public CCommand CreateCrossHitCommand(IPiece piece, IHitInfo hitInfo, int uniqueFactor, IEventTrigger toTrigger)
	{
		return new CCommand(piece, uniqueFactor, _board.GetAdjacents(piece.Position).ToArray()).Then(() => HitAll(piece, _board.GetAdjacents(piece.Position), hitInfo, toTrigger));
	}

	public CCommand CreateLeverCommand(LogicLeverPiece piece, IEventTrigger toTrigger)
	{
		return new CCommand(piece, -1, piece.Position).Then(() =>
		{
			OpenDoors(piece);
			Trigger(toTrigger);
		});
	}

	public CCommand CreateSkeletonAttackCommand(IPiece source, PiecePosition[] positions, IHitInfo hitInfo, IEventTrigger toTrigger)
	{
		return new CCommand(source, -1, positions).Then(() => HitAll(source, positions, hitInfo, toTrigger));
	}

	// The square of three around pos, its source spared; one that is not a viking's move is a monster's explosion.
	public CCommand CreateSquareExplosionCommand(IPiece source, PiecePosition pos, IHitInfo hitInfo, IEventTrigger toTrigger, bool vikingMove = false, int uniqueFactor = -1)
	{
		var cells = _board.GetRoundSquare(pos);
		cells.Add(pos);
		return new CCommand(source, uniqueFactor, cells.ToArray()).Then(() =>
		{
			if (!vikingMove)
			{
				_board.TriggerMonsterExplosion(pos);
			}
			HitAll(source, cells.FindAll(c => _board.GetPiece(c) != source), hitInfo, toTrigger);
		});
	}

	// The chieftain rallies the vikings next to it: each gets an energy back.
	public CCommand CreateChieftanCommand(IPiece source)
	{
		return new CCommand(source, -1).Then(() =>
		{
			foreach (var pos in _board.GetAdjacents(source.Position))
			{
				var viking = _board.GetPiece(pos) as ILogicVikingPiece;
				if (viking != null)
				{
					viking.Energy.Recover(1);
				}
			}
		});
	}

	// The rogue sneaks to an empty cell next to its target when it is not next to it, and hits it.
	public CCommand CreateRogueSnailAttackCommand(IPiece source, PiecePosition targetPosition, IEventTrigger toTrigger)
	{
		return new CCommand(source, -1, targetPosition).Then(() =>
		{
			var cell = _board.GetAdjacents(targetPosition).Find(c => _board.GetPiece(c).IsEmpty);
			if (!source.Position.IsAdjacent(targetPosition) && cell != null)
			{
				_board.SwapPieces(source, _board.GetPiece(cell));
			}
			Hit(source, targetPosition, HitInfo.DefaultMonsterHit(1), null);
			Trigger(toTrigger);
		});
	}

	public CCommand CreateAddStatusCommand(IPiece source, IPiece target, IPieceStatus status, IStartableDuration duration)
	{
		return new CCommand(source, -1, target.Position).Then(() =>
		{
			if (OnBoard(target))
			{
				target.AddStatus(status, duration);
			}
		});
	}

	// The beast hits the vikings of its row, telling each cell it hits.
	public CCommand CreateBeastAttackCommand(LogicBeastSnailPiece beast, IHitInfo hitInfo, IEventTrigger toTrigger, IEventTrigger<PiecePosition> positions)
	{
		return new CCommand(beast, -1).Then(() =>
		{
			foreach (var piece in _board.Where(p => p.IsViking && p.Position.Y == beast.Position.Y).ToList())
			{
				var pos = piece.Position;
				Hit(beast, pos, hitInfo, null);
				positions.Trigger(pos);
			}
			Trigger(toTrigger);
		});
	}

	// The viking leaves the part.
	public CCommand VikingClearPart(IPiece viking)
	{
		return new CCommand(viking, -1).Then(() => _board.DestroyPiece(viking));
	}

	public CCommand CreateHealCommand(IPiece source, ILogicVikingPiece target, int healValue)
	{
		return new CCommand(source, -1, target.Position).Then(() => target.Life.Heal(healValue));
	}

	// A shot a tick; a shot flies over the pieces it can not hit.
	public CCommand PierceShotSequence(IPiece piece, IHitInfo hitInfo, int pierces, params EDirection[] directions)
	{
		var command = new CCommand(piece, -1);
		foreach (var direction in directions)
		{
			command.Then(() =>
			{
				var hits = 0;
				for (var pos = Next(piece.Position, direction); _board.Contains(pos) && hits < pierces; pos = Next(pos, direction))
				{
					var target = _board.GetPiece(pos);
					if (!target.IsEmpty && hitInfo.CanHit(target))
					{
						Hit(piece, pos, hitInfo, null);
						hits++;
					}
				}
			});
		}
		return command;
	}

	public CCommand LaseSweep(IPiece source, int row, IHitInfo hitInfo, int uniqueFactor)
	{
		var cells = Enumerable.Range(0, _board.Columns).Select(x => new PiecePosition(x, row)).ToList();
		return new CCommand(source, uniqueFactor, cells.ToArray()).Then(() => HitAll(source, cells, hitInfo, null));
	}

	// Each door of the lever's id leaves the board.
	public void OpenDoors(LogicLeverPiece sourceLever)
	{
		foreach (var door in _board.OfType<LogicDoorPiece>().Where(d => d.Id == sourceLever.Id).ToList())
		{
			_board.DestroyPiece(door);
		}
	}

	// The viking walks toward destination through empty cells and past vikings; the piece that stops it is hit
	// repetitions times.
	public CCommand Walk(LogicVikingPiece viking, PiecePosition destination, int repetitions)
	{
		var command = new CCommand(viking, -1, destination);
		return command.Then(() => viking.Slots.OnWalkStart.Trigger()).Then(() => WalkStep(command, viking, destination, repetitions));
	}

	public CCommand Move(IPiece piece, PiecePosition destination, Action<PiecePosition> afterMove)
	{
		return new CCommand(piece, -1, destination).Then(() =>
		{
			if (_board.GetPiece(destination).IsEmpty)
			{
				_board.SwapPieces(piece, _board.GetPiece(destination));
				if (afterMove != null)
				{
					afterMove(destination);
				}
			}
		});
	}

	public CCommand Swap(PiecePosition a, PiecePosition b, IEventTrigger<PiecePosition, PiecePosition> afterMove)
	{
		return new CCommand(_board.GetPiece(a), -1, a, b).Then(() =>
		{
			_board.SwapPieces(_board.GetPiece(a), _board.GetPiece(b));
			if (afterMove != null)
			{
				afterMove.Trigger(a, b);
			}
		});
	}

	// A hit with the viking's attack power.
	public void Attack(LogicVikingPiece viking, PiecePosition target)
	{
		viking.Slots.BeforeAttackPowerAcquire.Trigger();
		var hit = HitInfo.DefaultVikingHit(viking.CurrentAttackPower);
		viking.Slots.AfterAttackPowerAcquire.Trigger();
		Hit(viking, target, hit, null);
		viking.Slots.OnAttack.Trigger();
	}

	void WalkStep(CCommand command, LogicVikingPiece viking, PiecePosition destination, int repetitions)
	{
		var next = Toward(viking.Position, destination);
		if (next == null)
		{
			viking.Slots.OnWalkStop.Trigger();
			return;
		}
		var piece = _board.GetPiece(next);
		if (piece.IsEmpty || piece.IsViking)
		{
			_board.SwapPieces(viking, piece);
			viking.Slots.OnWalkStep.Trigger();
			command.Then(() => WalkStep(command, viking, destination, repetitions));
			return;
		}
		viking.Slots.OnWalkStop.Trigger();
		for (var i = 0; i < repetitions; i++)
		{
			command.Then(() => Attack(viking, next));
		}
	}

	public void Hit(IPiece source, PiecePosition pos, IHitInfo hitInfo, IEventTrigger<IHitResult> toTrigger)
	{
		if (!_board.Contains(pos))
		{
			return;
		}
		var target = _board.GetPiece(pos);
		var result = target.Hit(source, source != null && source.IsMonster ? HitInfo.Harder(hitInfo, Fury) : hitInfo);
		if (toTrigger != null)
		{
			toTrigger.Trigger(result);
		}
		if (target.Life.IsAlive || !OnBoard(target))
		{
			return;
		}
		if (target.IsViking)
		{
			_board.GameStack.AddCommand(CreateFaintCommand(target, -1, null));
			return;
		}
		var killer = source as LogicVikingPiece;
		if (killer != null && target.IsMonster)
		{
			killer.Kills++;
		}
		_board.DestroyPiece(target);
		_board.PickUpDrops(pos);
	}

	void HitAll(IPiece source, IEnumerable<PiecePosition> cells, IHitInfo hitInfo, IEventTrigger toTrigger)
	{
		foreach (var pos in cells)
		{
			Hit(source, pos, hitInfo, null);
		}
		Trigger(toTrigger);
	}

	bool OnBoard(IPiece piece)
	{
		return _board.GetPiece(piece.Position) == piece;
	}

	static void Trigger(IEventTrigger toTrigger)
	{
		if (toTrigger != null)
		{
			toTrigger.Trigger();
		}
	}

	// The next cell from from to to, along the row first; null when there.
	static PiecePosition Toward(PiecePosition from, PiecePosition to)
	{
		if (from == to)
		{
			return null;
		}
		return from.X != to.X ? new PiecePosition(from.X + Math.Sign(to.X - from.X), from.Y) : new PiecePosition(from.X, from.Y + Math.Sign(to.Y - from.Y));
	}

	// The direction from from to a cell next to it.
	public static EDirection Direction(PiecePosition from, PiecePosition to)
	{
		return to.Y > from.Y ? EDirection.NORTH : to.Y < from.Y ? EDirection.SOUTH : to.X < from.X ? EDirection.WEST : EDirection.EAST;
	}

	public static PiecePosition Next(PiecePosition pos, EDirection direction)
	{
		switch (direction)
		{
		case EDirection.NORTH: return new PiecePosition(pos.X, pos.Y + 1);
		case EDirection.SOUTH: return new PiecePosition(pos.X, pos.Y - 1);
		case EDirection.WEST: return new PiecePosition(pos.X - 1, pos.Y);
		default: return new PiecePosition(pos.X + 1, pos.Y);
		}
	}
}
