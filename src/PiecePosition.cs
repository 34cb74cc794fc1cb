/*
 * An immutable grid coordinate compared by value, with Null at (-1,-1) as the marker for no
 * position.
 */
using System;

public class PiecePosition
{
	public static readonly PiecePosition Null = new PiecePosition(-1, -1);

	public PiecePosition(int x, int y)
	{
		X = x;
		Y = y;
	}

	public int X { get; private set; }
	public int Y { get; private set; }

	public bool IsAdjacent(PiecePosition other)
	{
		// This is a Manhattan distance of exactly one. For example, (2,3) and (2,4) are adjacent,
		// (2,3) and (3,4) are not, and no position is adjacent to itself.
		return Math.Abs(X - other.X) + Math.Abs(Y - other.Y) == 1;
	}

	public override bool Equals(object obj)
	{
		var other = obj as PiecePosition;
		return !ReferenceEquals(other, null) && X == other.X && Y == other.Y;
	}

	public override int GetHashCode()
	{
		// The multiplication binds before the XOR, so (1,2) hashes to 397^2 = 399.
		return X * 397 ^ Y;
	}

	public static bool operator ==(PiecePosition a, PiecePosition b)
	{
		return ReferenceEquals(a, b) || !ReferenceEquals(a, null) && a.Equals(b);
	}

	public static bool operator !=(PiecePosition a, PiecePosition b)
	{
		return !(a == b);
	}

	public override string ToString()
	{
		return string.Format("({0},{1})", X, Y);
	}
}
