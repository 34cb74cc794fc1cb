public class LogicVulcanPiece : CLogicEnemy
{
	public LogicVulcanPiece(PiecePosition pos, ILogicBoard board) : this(pos, board, 2)
	{
	}

	protected LogicVulcanPiece(PiecePosition pos, ILogicBoard board, int life) : base(pos, board, life)
	{
	}

	// It fires west along its row at the first piece there, when that is a viking.
	protected override PiecePosition Target
	{
		get { return VikingAlong(Board, Position, EDirection.WEST, Board.Columns); }
	}
}
