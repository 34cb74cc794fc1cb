public class LogicEvilSnailPiece : CLogicEnemy
{
	public LogicEvilSnailPiece(PiecePosition pos, ILogicBoard board) : this(pos, board, 3)
	{
	}

	protected LogicEvilSnailPiece(PiecePosition pos, ILogicBoard board, int life) : base(pos, board, life)
	{
	}

	// With a viking next to it, it hits all four cells around it, monsters too.
	protected override void Attack(PiecePosition target)
	{
		Board.GameStack.AddCommand(Board.CommandFactory.CreateCrossHitCommand(this, HitInfo.DefaultMonsterHit(AttackPower), -1, null));
	}
}
