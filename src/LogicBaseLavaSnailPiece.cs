/// <summary>
/// Lava snail base whose target is the closest viking by grid steps anywhere on the board. Each
/// attack queues a hit command whose callback announces the aimed cell through OnTargetHit.
/// </summary>
public abstract class LogicBaseLavaSnailPiece : CLogicEnemy
{
	readonly EventSlot<PiecePosition> _onTargetHit = new EventSlot<PiecePosition>();

	protected LogicBaseLavaSnailPiece(PiecePosition pos, ILogicBoard board, int life) : base(pos, board, life)
	{
	}

	public IEventRegister<PiecePosition> OnTargetHit
	{
		get { return _onTargetHit; }
	}

	// It throws lava at the nearest viking on the board, over any piece between them.
	protected override PiecePosition Target
	{
		get
		{
			PiecePosition target = null;
			// Starts above any real distance, so the first viking found always wins. With no
			// viking on the board, the target stays null.
			var best = int.MaxValue;
			foreach (var piece in Board)
			{
				// Manhattan distance: from (2,3) to (5,1) it is 3 + 2 = 5. Because the test below
				// is strict, ties keep the first viking seen.
				var distance = System.Math.Abs(piece.Position.X - Position.X) + System.Math.Abs(piece.Position.Y - Position.Y);
				if (piece.IsViking && distance < best)
				{
					target = piece.Position;
					best = distance;
				}
			}
			return target;
		}
	}

	protected override void Attack(PiecePosition target)
	{
		// The callback ignores the hit result and only reports the cell that was aimed at.
		Board.GameStack.AddCommand(Board.CommandFactory.CreateHitCommand(this, target, HitInfo.DefaultMonsterHit(AttackPower), -1, new ActionEventCapsule<IHitResult>(result => _onTargetHit.Trigger(target))));
	}
}
