// A training dummy: it stands in for a monster (it is hunted and counted as killed) and never hits back.
public class LogicDummyPiece : LogicPiece
{
	public LogicDummyPiece(PiecePosition pos, ILogicBoard board) : base(pos, board)
	{
	}

	public override bool IsMonster
	{
		get { return true; }
	}
}
