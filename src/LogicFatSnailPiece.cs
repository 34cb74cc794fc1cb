/// <summary>
/// Enemy built with a life of 6 that hits with attack power 2.
/// </summary>
public class LogicFatSnailPiece : CLogicEnemy
{
	public LogicFatSnailPiece(PiecePosition pos, ILogicBoard board) : base(pos, board, 6)
	{
	}

	protected override int AttackPower
	{
		get { return 2; }
	}
}
