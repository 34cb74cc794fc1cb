/// <summary>
/// Reports a board position.
/// </summary>
public interface IPositionProvider
{
	PiecePosition Position { get; }
}
