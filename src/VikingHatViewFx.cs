/*
 * Waits each frame until the CVikingPieceView on this object has a SpecificLogicPiece. It then
 * starts every non-null hat effect with it and this transform, once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VikingHatViewFx : BasePieceViewFx
{
    [SerializeField]
    List<VikingHatFxInstance> _fxs;

    protected override IEnumerator TryStart()
    {
        while(true)
        {
            CVikingPieceView pieceView = GetComponent<CVikingPieceView>();
            var piece = pieceView.SpecificLogicPiece;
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
