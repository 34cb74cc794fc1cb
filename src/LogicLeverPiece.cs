public class LogicLeverPiece : LogicPiece
{
	public LogicLeverPiece(int id, PiecePosition pos, ILogicBoard board) : base(pos, board)
	{
		Id = id;
	}

	public int Id { get; private set; }
}
