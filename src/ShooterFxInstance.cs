/*
 * Hooks one event of a viking shooter piece, chosen in the inspector, to an effect. The three
 * passive events register the callback that Trigger builds from the given transform. Mortar hits,
 * ricochets in four directions and monster explosions register the inherited TriggerPos method
 * directly, with no transform captured.
 */
using UnityEngine;

[System.Serializable]
public class ShooterFxInstance : FxInstance<CLogicVikingShooterPiece>
{
    /// <summary>
    /// Each value names a same-named hub on the viking; the first three use the transform-based
    /// callback, and the rest use the position-based one.
    /// </summary>
    private enum EShooterEvent
    {
        OnChieftanPassive,
        OnReloadPassive,
        OnWarlordPassive,
        OnMortarTargetHit,
        OnEnhancedMortarTargetHit,

	    OnMortarRiccochetLeft,
	    OnMortarRiccochetRight,
	    OnMortarRiccochetUp,
	    OnMortarRiccochetDown,
	    OnMonsterExplosion,
    }

    [SerializeField]
    EShooterEvent _event;

    public override void Start(CLogicVikingShooterPiece viking, Transform t)
    {
        switch(_event)
        {
            case EShooterEvent.OnChieftanPassive:
                viking.OnChieftanPassive.Register(this.Trigger(t));
                break;
            case EShooterEvent.OnReloadPassive:
                viking.OnReloadPassive.Register(this.Trigger(t));
                break;
            case EShooterEvent.OnWarlordPassive:
                viking.OnWarlordPassive.Register(this.Trigger(t));
                break;
            case EShooterEvent.OnMortarTargetHit:
                // From here on the handler is TriggerPos, so the transform passed to Start is not
                // used for these events.
                viking.OnMortarTargetHit.Register(TriggerPos);
                break;
            case EShooterEvent.OnEnhancedMortarTargetHit:
                viking.OnEnhancedMortarTargetHit.Register(TriggerPos);
                break;

		case EShooterEvent.OnMortarRiccochetLeft:
			viking.OnMortarRiccochetLeft.Register(TriggerPos);
			break;

		case EShooterEvent.OnMortarRiccochetRight:
			viking.OnMortarRiccochetRight.Register(TriggerPos);
			break;

		case EShooterEvent.OnMortarRiccochetUp:
			viking.OnMortarRiccochetUp.Register(TriggerPos);
			break;

		case EShooterEvent.OnMortarRiccochetDown:
			viking.OnMortarRiccochetDown.Register(TriggerPos);
			break;

		case EShooterEvent.OnMonsterExplosion:
			viking.OnMonsterExplosion.Register(TriggerPos);
			break;        }
    }

    public override string ToString()
    {
        return string.Format("[PieceFxInstance:{0} from {1}]", _event, base.ToString());
    }
}
