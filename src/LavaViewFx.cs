/*
 * Retries every frame until the LavaSnail view on this object exists and has a logic piece. It
 * then starts each non-null lava effect in the list with that piece and this transform, exactly
 * once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LavaViewFx : BasePieceViewFx
{
    [SerializeField]
    List<LavaFxInstance> _fxs;

    protected override IEnumerator TryStart()
    {
        while(true)
        {
            LavaSnail pieceView = GetComponent<LavaSnail>();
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
