public class EvilSnailArmored : MonsterView
{
	public LogicArmoredEvilSnailPiece LogicEnemy
	{
		get { return LogicPiece as LogicArmoredEvilSnailPiece; }
	}
}
