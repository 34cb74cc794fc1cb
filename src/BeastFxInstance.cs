/*
 * Binds one effect to one beast snail event picked in the inspector. When Start runs, the
 * serialized _event decides which of the snail's event hubs gets a callback. The target-hit case
 * registers the inherited TriggerPos method directly. Every other case registers the callback that
 * Trigger builds from the view transform.
 */
using UnityEngine;

[System.Serializable]
public class BeastFxInstance : FxInstance<LogicBeastSnailPiece>
{
    private enum EBeastEvent
    {
        OnTargetHit,
        OnEscape,
        OnLaneAttack,
        OnTellBegin,
        OnTellEnd,
        OnRealDeath,
    }

    /// <summary>
    /// Each instance hooks only this one event, so several effects on one snail need several list
    /// entries.
    /// </summary>
    [SerializeField]
    EBeastEvent _event;

    public override void Start(LogicBeastSnailPiece snail, Transform t)
    {
        switch (_event)
        {
            case EBeastEvent.OnTargetHit:
                // TriggerPos is passed as a method group, so the transform given to Start is not
                // captured for this event.
                snail.OnTargetHit.Register(TriggerPos);
                break;
            case EBeastEvent.OnEscape:
                snail.OnEscape.Register(this.Trigger(t));
                break;
            case EBeastEvent.OnLaneAttack:
                snail.OnAttack.Register(this.Trigger(t));
                break;
            case EBeastEvent.OnTellBegin:
                snail.OnTellBegin.Register(this.Trigger(t));
                break;
            case EBeastEvent.OnTellEnd:
                snail.OnTellEnd.Register(this.Trigger(t));
                break;
            case EBeastEvent.OnRealDeath:
                snail.OnRealDeath.Register(this.Trigger(t));
                break;
        }
    }

    public override string ToString()
    {
        return string.Format("[BeastSnailFxInstance:{0} from {1}]", _event, base.ToString());
    }
}
