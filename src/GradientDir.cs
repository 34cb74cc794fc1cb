/// <summary>
/// Gradient directions: vertical, horizontal and the two diagonals.
/// </summary>
public enum GradientDir {
		Vertical,
		Horizontal,
		DiagonalLeftToRight,
		DiagonalRightToLeft
}
