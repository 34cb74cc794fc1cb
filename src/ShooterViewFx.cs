/*
 * Retries each frame until the CVikingShooterPiece on this object has a LogicViking. It then
 * starts all non-null shooter effects with it and this transform, once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShooterViewFx : BasePieceViewFx
{
    [SerializeField]
    List<ShooterFxInstance> _fxs;

    protected override IEnumerator TryStart()
    {
        while(true)
        {
            CVikingShooterPiece pieceView = GetComponent<CVikingShooterPiece>();
            var piece = pieceView.LogicViking;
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
