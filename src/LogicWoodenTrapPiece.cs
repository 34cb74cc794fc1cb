using System;

public sealed class LogicWoodenTrapPiece : LogicArrowTrapPiece
{
	LogicWoodenTrapPiece(PiecePosition pos, ILogicBoard board, EDirection direction) : base(pos, board, direction)
	{
	}

	protected override int ProjectileHitPower
	{
		get { throw new NotImplementedException("board play"); }
	}

	protected override int ProjectileRange
	{
		get { throw new NotImplementedException("board play"); }
	}

	protected override uint XP
	{
		get { throw new NotImplementedException("board play"); }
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
