/*
 * Defines a fire variant of the arrow trap whose projectiles hit with power 2 over a range of 3
 * and which is worth 25 XP; it can only be created through the direction-specific static
 * factories, because the constructor is private.
 */
using System;

public sealed class LogicFireTrapPiece : LogicArrowTrapPiece {
	
	LogicFireTrapPiece(PiecePosition pos, ILogicBoard board, EDirection direction):base(pos, board, direction) {}
	
	#region LogicBoardPiece implementation
	protected override int ProjectileHitPower
	{
		get
		{
			return 2;
		}
	}
	
	protected override int ProjectileRange
	{
		get
		{
			return 3;
		}
	}
	
	
	#endregion
	protected override uint XP
	{
		get
		{
			return 25;
		}
	}

	#region Static instantiation methods

	public static LogicFireTrapPiece North(PiecePosition pos, ILogicBoard board)
	{
		return new LogicFireTrapPiece(pos, board, EDirection.NORTH);
	}

	public static LogicFireTrapPiece South(PiecePosition pos, ILogicBoard board)
	{
		return new LogicFireTrapPiece(pos, board, EDirection.SOUTH);
	}

	public static LogicFireTrapPiece West(PiecePosition pos, ILogicBoard board)
	{
		return new LogicFireTrapPiece(pos, board, EDirection.WEST);
	}

	public static LogicFireTrapPiece East(PiecePosition pos, ILogicBoard board)
	{
		return new LogicFireTrapPiece(pos, board, EDirection.EAST);
	}

	public static LogicFireTrapPiece Random(PiecePosition pos, ILogicBoard board)
	{
		// The integer overload of Range excludes its upper bound, so this yields 0 to 3, one value
		// per direction, and the default branch only receives 3.
		switch (UnityEngine.Random.Range(0, 4))
		{
			case 0:
				return North(pos, board);
			case 1:
				return South(pos, board);
			case 2:
				return West(pos, board);
			default:
				return East(pos, board);
		}
	}

	#endregion
}
