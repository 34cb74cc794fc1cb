/*
 * Polls once per frame until the MoonSnail view on this object exposes its logic piece. It then
 * starts each non-null moon snail effect in the list with that piece and this transform, and the
 * coroutine finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoonSnailViewFx : BasePieceViewFx
{
    [SerializeField]
    List<MoonSnailFxInstance> _fxs;

    protected override IEnumerator TryStart()
    {
        while(true)
        {
            MoonSnail pieceView = GetComponent<MoonSnail>();
            if (pieceView == null)
            {
                yield return null;
                continue;
            }

            var piece = pieceView.LogicEnemy;
            if(piece == null)
            {
                yield return null;
                continue;
            }

            for(int i = 0; i < _fxs.Count; ++i)
            {
                if(_fxs[i] != null)
                    _fxs[i].Start(piece, transform);
            }
            break;
        }
    }
}
