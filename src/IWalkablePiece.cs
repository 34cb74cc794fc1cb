/// <summary>
/// A piece that raises an event on each walk step.
/// </summary>
public interface IWalkablePiece : IPiece{
	IEventRegister OnWalkStep { get; }
}
