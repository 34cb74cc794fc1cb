/// <summary>
/// Beast snail view. It is compatible only with LogicBeastSnailPiece, whose piece it exposes typed.
/// </summary>
public class BeastSnail : MonsterView
{
	public LogicBeastSnailPiece LogicEnemy
	{
		get { return LogicPiece as LogicBeastSnailPiece; }
	}

	public override bool Compatible(System.Type t)
	{
		return t == typeof(LogicBeastSnailPiece);
	}
}
