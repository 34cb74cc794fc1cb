/*
 * Empty board slot: a view with no logic setup and an instant demonstration, and a logic piece
 * that reports IsEmpty and requests damage immunity when it is constructed.
 */
using System.Collections;

public class CEmptyPiece : PieceView<CLogicEmptyPiece>
{
    protected override void InitPieceLogic()
    {
        
    }

    protected override IEnumerator PieceDemonstration()
    {
        yield return null;
    }
}

public class CLogicEmptyPiece : LogicPiece
{
    public override bool IsEmpty
    {
        get { return true; }
    }

    public CLogicEmptyPiece(PiecePosition pos, ILogicBoard board) : base(pos, board)
    {
        IgnoreDamage.Request( this );
    }
}
