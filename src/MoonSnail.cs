public class MoonSnail : MonsterView
{
	public LogicMoonSnailPiece LogicEnemy
	{
		get { return LogicPiece as LogicMoonSnailPiece; }
	}
}
