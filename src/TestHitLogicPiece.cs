/// <summary>
/// Test piece whose base gets int.MaxValue and which sums the power of each hit it takes into
/// DamageTaken.
/// </summary>
public class TestHitLogicPiece : LogicPiece
{
    public TestHitLogicPiece(PiecePosition pos, ILogicBoard board) : base(pos, board, int.MaxValue)
    {
        DamageTaken = 0;
        Life.OnHitTaken.Register( (power) => DamageTaken += power );
    }

    public int DamageTaken { get; private set; }
}
