/*
 * Connects a lava snail event, selected in the inspector, to an effect. Its single option
 * registers the inherited TriggerPos handler on the snail's target-hit hub when Start runs.
 */
using UnityEngine;

[System.Serializable]
public class LavaFxInstance : FxInstance<LogicBaseLavaSnailPiece>
{
    private enum ELavaEvent
    {
        OnTagertHit,
    }

    [SerializeField]
    ELavaEvent _event;

    public override void Start(LogicBaseLavaSnailPiece snail, Transform t)
    {
        switch(_event)
        {
            case ELavaEvent.OnTagertHit:
                snail.OnTargetHit.Register(TriggerPos);
                break;
        }
    }

    public override string ToString()
    {
        return string.Format("[PieceFxInstance:{0} from {1}]", _event, base.ToString());
    }
}
