/// <summary>
/// A piece component added through Request. It does nothing on connection or disconnection.
/// </summary>
public class IgnoreDamage : PieceComponent<LogicPiece>
{
	public static void Request(LogicPiece piece)
	{
		piece.Components.Add(new IgnoreDamage());
	}

	protected override void ExecuteConnection(LogicPiece p)
	{
	}

	protected override void ExecuteDisconnection(LogicPiece p)
	{
	}
}
