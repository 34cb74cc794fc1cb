/// <summary>
/// Exposes a piece's life component, which holds its life values and events.
/// </summary>
public interface ILogicLifePiece
{
	ILifeComponent Life{ get; }
}
