/*
 * Waits frame by frame for a MonsterView on this object and for its SpecificLogicPiece. It then
 * starts every non-null monster effect in the list with that enemy and this transform, and ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MonsterViewFx : BasePieceViewFx
{
    [SerializeField]
    List<MonsterFxInstance> _fxs;

    protected override IEnumerator TryStart()
    {
        while(true)
        {
            MonsterView pieceView = GetComponent<MonsterView>();
            if (pieceView == null)
            {
                yield return null;
                continue;
            }
            var piece = pieceView.SpecificLogicPiece;
            if (piece == null)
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
