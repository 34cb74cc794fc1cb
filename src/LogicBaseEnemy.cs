/// <summary>
/// Base for pieces that count as monsters, with a chosen starting life.
/// </summary>
public abstract class LogicBaseEnemy : LogicPiece
{
	protected LogicBaseEnemy(PiecePosition pos, ILogicBoard board, int life) : base(pos, board, life)
	{
	}

	public override bool IsMonster
	{
		get { return true; }
	}
}
