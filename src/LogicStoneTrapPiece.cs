using System;

public sealed class LogicStoneTrapPiece : LogicArrowTrapPiece
{
	LogicStoneTrapPiece(PiecePosition pos, ILogicBoard board, EDirection direction) : base(pos, board, direction)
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
