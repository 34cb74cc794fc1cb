/*
 * Wires configured visual effects to the four directional attack events of a piece's logic object.
 * The view component polls each frame until its PieceView exposes a logic piece implementing
 * IDirectionalAttackPiece. It then starts every non-null configured instance. Each instance
 * registers a trigger bound to the view's transform on the one event its serialized selector
 * names.
 */
#region Using Directives
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
#endregion

[Serializable]
public class DirectionalAttackPieceFxInstance : FxInstance<IDirectionalAttackPiece>
{
    private enum EPieceEvent
    {
        OnEastAttack,
        OnSouthAttack,
        OnNorthAttack,
        OnWestAttack,
    }

    [SerializeField]
    private EPieceEvent _event;

    /// <summary>
    /// Registers one trigger per call. A selector value outside the four cases registers nothing.
    /// </summary>
    public override void Start(IDirectionalAttackPiece monster, Transform t)
    {
        switch (_event)
        {
            case EPieceEvent.OnEastAttack:  monster.OnEastAttack .Register(this.Trigger(t));  break;
            case EPieceEvent.OnSouthAttack: monster.OnSouthAttack.Register(this.Trigger(t)); break;
            case EPieceEvent.OnNorthAttack: monster.OnNorthAttack.Register(this.Trigger(t)); break;
            case EPieceEvent.OnWestAttack:  monster.OnWestAttack .Register(this.Trigger(t));  break;
        }
    }

    public override string ToString()
    {
        return string.Format("[PieceFxInstance:{0} from {1}]", _event, base.ToString());
    }
}

public class DirectionalAttackPieceViewFx : BasePieceViewFx
{
    [SerializeField]
    private List<DirectionalAttackPieceFxInstance> _fxs;

    protected override IEnumerator TryStart()
    {
        IDirectionalAttackPiece piece;
        while (true)
        {
            // Re-read each frame because the logic piece may not be assigned yet; the coroutine
            // ends only after a compatible piece appears.
            piece = GetComponent<PieceView>().LogicPiece as IDirectionalAttackPiece;
            if (piece == null)
            {
                yield return null;
                continue;
            }

            for (int i = 0; i < _fxs.Count; i++)
                if (_fxs[i] != null) _fxs[i].Start(piece, transform);
            break;
        }
    }
}
