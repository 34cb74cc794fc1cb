/// <summary>
/// Ambassador piece that also counts as a monster.
/// </summary>
public class LogicPirateAmbassadorPiece : LogicAmbassadorPiece
{
	public LogicPirateAmbassadorPiece(PiecePosition pos, ILogicBoard board) : base(pos, board)
	{
	}

	public override bool IsMonster
	{
		get { return true; }
	}
}
