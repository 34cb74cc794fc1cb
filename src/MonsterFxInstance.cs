/*
 * Ties an effect to an enemy's attack event: Start registers the callback that Trigger builds from
 * the given transform on the enemy's OnAttack hub.
 */
using UnityEngine;

[System.Serializable]
public class MonsterFxInstance : FxInstance<CLogicEnemy>
{
    private enum EPieceEvent
    {
        OnAttack,
    }

    [SerializeField]
    EPieceEvent _event;

    public override void Start(CLogicEnemy monster, Transform t)
    {
        switch(_event)
        {
            case EPieceEvent.OnAttack:
                monster.OnAttack.Register(this.Trigger(t));
                break;
        }
    }

    public override string ToString()
    {
        return string.Format("[PieceFxInstance:{0} from {1}]", _event, base.ToString());
    }
}
