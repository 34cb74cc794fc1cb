public class LogicPutridPiece : CLogicEnemy
{
	public LogicPutridPiece(PiecePosition pos, ILogicBoard board) : this(pos, board, 3)
	{
	}

	protected LogicPutridPiece(PiecePosition pos, ILogicBoard board, int life) : base(pos, board, life)
	{
	}

	// With a viking next to it, its rot bursts over the eight cells around it.
	protected override void Attack(PiecePosition target)
	{
		Board.GameStack.AddCommand(Board.CommandFactory.CreateSquareExplosionCommand(this, Position, HitInfo.DefaultMonsterHit(AttackPower), null));
	}
}
