/*
 * Waits one frame at a time until the BeastSnail view on the same object has its logic piece. It
 * then starts every non-null beast effect in the list with that piece and this transform, and the
 * coroutine ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BeastViewFx : BasePieceViewFx
{
    [SerializeField]
    List<BeastFxInstance> _fxs;

    protected override IEnumerator TryStart()
    {
        while(true)
        {
            BeastSnail pieceView = GetComponent<BeastSnail>();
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
