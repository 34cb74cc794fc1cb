/*
 * Maps one drain event of a moon snail piece, chosen in the inspector, to an effect. Start
 * registers the callback that Trigger builds from the given transform on the matching hub. The
 * eight cases cover a drain and a missed drain in each of four directions.
 */
using UnityEngine;

[System.Serializable]
public class MoonSnailFxInstance : FxInstance<LogicMoonSnailPiece>
{
    /// <summary>
    /// Each value maps to the same-named hub on the snail; a value added without a matching case in
    /// Start registers nothing.
    /// </summary>
    private enum ETankEvent
    {
        OnDrainDown,
        OnDrainUp,
        OnDrainLeft,
        OnDrainRight,

        OnMissDrainDown,
        OnMissDrainUp,
        OnMissDrainLeft,
        OnMissDrainRight,
    }

    [SerializeField]
    ETankEvent _event;

    public override void Start(LogicMoonSnailPiece snail, Transform t)
    {
        switch(_event)
        {
            case ETankEvent.OnDrainDown:
                snail.OnDrainDown.Register(Trigger(t));
                break;
            case ETankEvent.OnDrainUp:
                snail.OnDrainUp.Register(Trigger(t));
                break;
            case ETankEvent.OnDrainLeft:
                snail.OnDrainLeft.Register(Trigger(t));
                break;
            case ETankEvent.OnDrainRight:
                snail.OnDrainRight.Register(Trigger(t));
                break;
            case ETankEvent.OnMissDrainDown:
                snail.OnMissDrainDown.Register(Trigger(t));
                break;
            case ETankEvent.OnMissDrainUp:
                snail.OnMissDrainUp.Register(Trigger(t));
                break;
            case ETankEvent.OnMissDrainLeft:
                snail.OnMissDrainLeft.Register(Trigger(t));
                break;
            case ETankEvent.OnMissDrainRight:
                snail.OnMissDrainRight.Register(Trigger(t));
                break;
        }
    }

    public override string ToString()
    {
        return string.Format("[PieceFxInstance:{0} from {1}]", _event, base.ToString());
    }
}
