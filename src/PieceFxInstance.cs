/*
 * Links one event of any piece, chosen in the inspector, to the callback that Trigger builds from
 * the given transform. The hit, damage, swap and status cases register on the piece's own hubs.
 * The heal and death cases register on hubs of the piece's Life member instead.
 */
using UnityEngine;

[System.Serializable]
public class PieceFxInstance : FxInstance<IPiece>
{
    /// <summary>
    /// Heal and death are listed apart because their hubs live on Life, not on the piece itself.
    /// </summary>
    private enum EPieceEvent
    {
        OnHitTaken, 
        OnDamageTaken, 
        OnPieceSwapped,
        OnAddStatus,

        OnHeal,
        OnDeath,
    }

    [SerializeField]
    EPieceEvent _event;

    public override void Start(IPiece piece, Transform t)
    {
        switch(_event)
        {
            case EPieceEvent.OnHitTaken:
                piece.OnHitTaken.Register(this.Trigger(t));
                break;
            case EPieceEvent.OnDamageTaken:
                piece.OnDamageTaken.Register(this.Trigger(t));
                break;
            case EPieceEvent.OnPieceSwapped:
                piece.OnPieceSwapped.Register(this.Trigger(t));
                break;
            case EPieceEvent.OnAddStatus:
                piece.OnAddStatus.Register(this.Trigger(t));
                break;
            case EPieceEvent.OnHeal:
                piece.Life.OnHeal.Register(Trigger(t));
                break;
            case EPieceEvent.OnDeath:
                piece.Life.OnDeath.Register(Trigger(t));
                break;
        }
    }

    public override string ToString()
    {
        return string.Format("[PieceFxInstance:{0} from {1}]", _event, base.ToString());
    }
}
