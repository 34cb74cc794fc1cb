/*
 * Waits each frame for three things: a PieceView on this object, a logic piece, and that piece
 * implementing IWalkablePiece. It then starts every non-null walk effect once with the piece and
 * this transform. While the logic piece is not walkable, the coroutine keeps polling every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WalkablePieceViewFx : BasePieceViewFx
{
    [SerializeField]
    List<WalkablePieceFxInstance> _fxs;

    protected override IEnumerator TryStart()
    {
        while(true)
        {
            PieceView pieceView = GetComponent<PieceView>();
            if (pieceView == null)
            {
                yield return null;
                continue;
            }
            var piece = pieceView.LogicPiece;
            if (piece == null)
            {
                yield return null;
                continue;
            }

            var walkPiece = piece as IWalkablePiece;

            if(walkPiece == null)
            {
                yield return null;
                continue;
            }

            for(int i = 0; i < _fxs.Count; ++i)
            {
                if(_fxs[i] != null)
                    _fxs[i].Start(walkPiece, transform);
            }
            break;
        }
    }
}
