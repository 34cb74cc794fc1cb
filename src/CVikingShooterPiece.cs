public class CVikingShooterPiece : CVikingPieceView
{
	public CLogicVikingShooterPiece LogicViking
	{
		get { return LogicPiece as CLogicVikingShooterPiece; }
	}
}
