/*
 * Hooks an effect to one hat event of a viking piece, selected in the inspector. Start registers
 * the callback that Trigger builds from the given transform on the matching hub under the viking's
 * Events.Hats group.
 */
using UnityEngine;

[System.Serializable]
public class VikingHatFxInstance : FxInstance<LogicVikingPiece>
{
    private enum EVikingHatEvent
    {
        AegirHerald,
        IronDevil,
        MasterChef,
    }

    [SerializeField]
    EVikingHatEvent _event;

    public override void Start(LogicVikingPiece viking, Transform t)
    {
        switch(_event)
        {
            case EVikingHatEvent.AegirHerald:
                viking.Events.Hats.AegirHerald.Register(Trigger(t));
                break;
            case EVikingHatEvent.IronDevil:
                viking.Events.Hats.IronDevil.Register(Trigger(t));
                break;
            case EVikingHatEvent.MasterChef:
                viking.Events.Hats.MasterChef.Register(Trigger(t));
                break;
        }
    }

    public override string ToString()
    {
        return string.Format("[VikingHatFxInstance:{0} from {1}]", _event, base.ToString());
    }
}
