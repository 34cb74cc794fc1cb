public class LavaSnail : MonsterView
{
	public LogicBaseLavaSnailPiece LogicEnemy
	{
		get { return LogicPiece as LogicBaseLavaSnailPiece; }
	}
}
