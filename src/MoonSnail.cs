/// <summary>
/// Monster view that accepts only LogicMoonSnailPiece and exposes its piece as that type.
/// </summary>
public class MoonSnail : MonsterView
{
	public LogicMoonSnailPiece LogicEnemy
	{
		get { return LogicPiece as LogicMoonSnailPiece; }
	}

	public override bool Compatible(System.Type t)
	{
		return t == typeof(LogicMoonSnailPiece);
	}
}
