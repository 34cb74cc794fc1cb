/*
 * Ties an effect to a walking piece's step event: Start registers the callback that Trigger builds
 * from the given transform on the OnWalkStep hub.
 */
using UnityEngine;

[System.Serializable]
public class WalkablePieceFxInstance : FxInstance<IWalkablePiece>
{
    private enum EWalkEvent
    {
        OnWalkStep,
    }

    [SerializeField]
    EWalkEvent _event;

    public override void Start(IWalkablePiece walkPiece, Transform t)
    {
        switch(_event)
        {
            case EWalkEvent.OnWalkStep:
                walkPiece.OnWalkStep.Register(this.Trigger(t));
                break;
        }
    }

    public override string ToString()
    {
        return string.Format("[PieceFxInstance:{0} from {1}]", _event, base.ToString());
    }
}
