// A door stands until a lever of its id opens it.
public class LogicDoorPiece : LogicPiece
{
	public LogicDoorPiece(int id, PiecePosition pos, ILogicBoard board) : base(pos, board)
	{
		Id = id;
		IgnoreDamage.Request(this);
	}

	public int Id { get; private set; }
}
