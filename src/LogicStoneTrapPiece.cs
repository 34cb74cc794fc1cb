/// <summary>
/// Arrow trap whose projectile hits for 1 over a range of 4 and is worth 15 XP. The constructor is
/// private, so the four static methods, one per facing, are how one is built.
/// </summary>
public sealed class LogicStoneTrapPiece : LogicArrowTrapPiece
{
	LogicStoneTrapPiece(PiecePosition pos, ILogicBoard board, EDirection direction) : base(pos, board, direction)
	{
	}

	protected override int ProjectileHitPower
	{
		get { return 1; }
	}

	protected override int ProjectileRange
	{
		get { return 4; }
	}

	protected override uint XP
	{
		get { return 15; }
	}

	/// <summary>
	/// Each factory method differs only in the direction it fixes.
	/// </summary>
	public static LogicStoneTrapPiece North(PiecePosition pos, ILogicBoard board)
	{
		return new LogicStoneTrapPiece(pos, board, EDirection.NORTH);
	}

	public static LogicStoneTrapPiece South(PiecePosition pos, ILogicBoard board)
	{
		return new LogicStoneTrapPiece(pos, board, EDirection.SOUTH);
	}

	public static LogicStoneTrapPiece West(PiecePosition pos, ILogicBoard board)
	{
		return new LogicStoneTrapPiece(pos, board, EDirection.WEST);
	}

	public static LogicStoneTrapPiece East(PiecePosition pos, ILogicBoard board)
	{
		return new LogicStoneTrapPiece(pos, board, EDirection.EAST);
	}
}
