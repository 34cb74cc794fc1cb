/// <summary>
/// A monster view that accepts only LogicArmoredEvilSnailPiece logic and exposes that logic typed.
/// </summary>
public class EvilSnailArmored : MonsterView
{
	public LogicArmoredEvilSnailPiece LogicEnemy
	{
		get { return LogicPiece as LogicArmoredEvilSnailPiece; }
	}

	public override bool Compatible(System.Type t)
	{
		return t == typeof(LogicArmoredEvilSnailPiece);
	}
}
