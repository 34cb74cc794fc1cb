/// <summary>
/// Declares a hit's intensity, whether it allows reactions, and a per-piece hit test.
/// </summary>
public interface IHitInfo {
    int Intensity { get; }
    bool CanReact { get; }

    bool CanHit(IPiece piece);
}
