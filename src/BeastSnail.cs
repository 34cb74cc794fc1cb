public class BeastSnail : MonsterView
{
	public LogicBeastSnailPiece LogicEnemy
	{
		get { return LogicPiece as LogicBeastSnailPiece; }
	}
}
