/// <summary>
/// Arrow trap with projectile power 1, range 2 and 10 XP. Next to the stone trap it reaches half as
/// far for less XP. Its constructor is private, so it is built through the four static methods,
/// each fixing one facing.
/// </summary>
public sealed class LogicWoodenTrapPiece : LogicArrowTrapPiece
{
	LogicWoodenTrapPiece(PiecePosition pos, ILogicBoard board, EDirection direction) : base(pos, board, direction)
	{
	}

	protected override int ProjectileHitPower
	{
		get { return 1; }
	}

	protected override int ProjectileRange
	{
		get { return 2; }
	}

	protected override uint XP
	{
		get { return 10; }
	}

	public static LogicWoodenTrapPiece North(PiecePosition pos, ILogicBoard board)
	{
		return new LogicWoodenTrapPiece(pos, board, EDirection.NORTH);
	}

	public static LogicWoodenTrapPiece South(PiecePosition pos, ILogicBoard board)
	{
		return new LogicWoodenTrapPiece(pos, board, EDirection.SOUTH);
	}

	public static LogicWoodenTrapPiece West(PiecePosition pos, ILogicBoard board)
	{
		return new LogicWoodenTrapPiece(pos, board, EDirection.WEST);
	}

	public static LogicWoodenTrapPiece East(PiecePosition pos, ILogicBoard board)
	{
		return new LogicWoodenTrapPiece(pos, board, EDirection.EAST);
	}
}
