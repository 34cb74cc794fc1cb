/// <summary>
/// Enemy built with a life of 3 that hits with attack power 2.
/// </summary>
public class LogicCursedChestPiece : CLogicEnemy
{
	public LogicCursedChestPiece(PiecePosition pos, ILogicBoard board) : base(pos, board, 3)
	{
	}

	protected override int AttackPower
	{
		get { return 2; }
	}
}
