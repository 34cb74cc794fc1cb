/// <summary>
/// Piece that reports itself empty and ignores damage while holding a status type. AddStatus
/// registers that status on the board at its position, and it handles only spike traps.
/// </summary>
public class CLogicHoldStatusPiece : LogicPiece
{
    private EStatusPieceType _type;

    public CLogicHoldStatusPiece(PiecePosition pos, ILogicBoard board, EStatusPieceType type) : base(pos, board)
    {
        IgnoreDamage.Request( this );
        _type = type;
    }

    public void AddStatus()
    {
        switch ( _type )
        {
            case EStatusPieceType.SPIKE_TRAP:
                Board.Status.AddSpikeTrap( Position );
                break;
        }
    }

    public override bool IsEmpty
    {
        get { return true; }
    }
}
