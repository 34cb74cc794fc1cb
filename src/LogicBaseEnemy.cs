public abstract class LogicBaseEnemy : LogicPiece
{
	protected LogicBaseEnemy(PiecePosition pos, ILogicBoard board) : base(pos, board)
	{
	}

	public override bool IsMonster
	{
		get { return true; }
	}
}
