/*
 * Hooks an effect to one tell event of an armored evil snail piece. Start registers the callback
 * that Trigger builds from the given transform on either the TellBegin or the TellEnd hub, as
 * chosen by the serialized _event.
 */
using UnityEngine;

[System.Serializable]
public class EvilArmoredSnailFxInstance : FxInstance<LogicArmoredEvilSnailPiece>
{
    private enum EEvilArmoredEvent
    {
        TellBegin,
        TellEnd,
    }

    [SerializeField]
    EEvilArmoredEvent _event;

    public override void Start(LogicArmoredEvilSnailPiece snail, Transform t)
    {
        switch(_event)
        {
            case EEvilArmoredEvent.TellBegin:
                snail.TellBegin.Register(Trigger(t));
                break;
            case EEvilArmoredEvent.TellEnd:
                snail.TellEnd.Register(Trigger(t));
                break;
		}
    }

    public override string ToString ()
    {
	    return string.Format ("[EvilArmoredSnailFxInstance:{0} from {1}]", _event, base.ToString ());
    }
}
