/// <summary>
/// The view of a lava snail monster. It matches only logic pieces of exactly
/// LogicBaseLavaSnailPiece, not its subclasses.
/// </summary>
public class LavaSnail : MonsterView
{
	public LogicBaseLavaSnailPiece LogicEnemy
	{
		get { return LogicPiece as LogicBaseLavaSnailPiece; }
	}

	public override bool Compatible(System.Type t)
	{
		return t == typeof(LogicBaseLavaSnailPiece);
	}
}
