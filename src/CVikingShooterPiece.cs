/// <summary>
/// A viking view compatible only with CLogicVikingShooterPiece; LogicViking casts its logic piece
/// to that type, giving null otherwise.
/// </summary>
public class CVikingShooterPiece : CVikingPieceView
{
	public CLogicVikingShooterPiece LogicViking
	{
		get { return LogicPiece as CLogicVikingShooterPiece; }
	}

	public override bool Compatible(System.Type t)
	{
		return t == typeof(CLogicVikingShooterPiece);
	}
}
