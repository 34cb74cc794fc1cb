public class LogicDoorPiece : LogicPiece
{
	public LogicDoorPiece(int id, PiecePosition pos, ILogicBoard board) : base(pos, board)
	{
		Id = id;
	}

	public int Id { get; private set; }
}
