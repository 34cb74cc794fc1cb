/// <summary>
/// Read-only record of one hit: its target, and the hit power before and after the target accounted
/// for it.
/// </summary>
public class HitResult : IHitResult {

    public HitResult( IPiece target, int initialHitPower, int accountedHitPower )
    {
        this.InitialHitPower = initialHitPower;
        this.AccountedHitPower = accountedHitPower;
        this.Target = target;
    }

    public int InitialHitPower { get; private set; }
    public int AccountedHitPower { get; private set; }

    public IPiece Target { get; private set; }
}
