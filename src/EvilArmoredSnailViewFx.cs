/*
 * Polls each frame until an EvilSnailArmored view is on this object and its logic piece exists. It
 * then starts each non-null armored-snail effect from the inspector list with that piece and this
 * transform, and the coroutine stops.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EvilArmoredSnailViewFx : BasePieceViewFx
{
    [SerializeField]
    List<EvilArmoredSnailFxInstance> _fxs;

    protected override IEnumerator TryStart()
    {
        while(true)
        {
            EvilSnailArmored pieceView = GetComponent<EvilSnailArmored>();
            if (pieceView == null)
            {
                yield return null;
                continue;
            }
            var piece = pieceView.LogicEnemy;
            if (piece == null)
            {
                yield return null;
                continue;
            }

            for (int i = 0; i < _fxs.Count; ++i)
            {
                if (_fxs[i] != null)
                    _fxs[i].Start(piece, this.transform);
            }
            break;
        }
    }
}
