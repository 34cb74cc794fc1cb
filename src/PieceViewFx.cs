/*
 * BasePieceViewFx launches a subclass coroutine from Unity's Start. In PieceViewFx, that coroutine
 * waits each frame until the PieceView's logic piece exists. It then starts every non-null piece
 * effect in the list once, with that piece and this transform.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class BasePieceViewFx : MonoBehaviour
{
    protected abstract IEnumerator TryStart();

    void Start()
    {
        StartCoroutine(TryStart());
    }
}

public class PieceViewFx : BasePieceViewFx
{
    [SerializeField]
    List<PieceFxInstance> _fxs;

    protected override IEnumerator TryStart()
    {
        while(true)
        {
            var pieceView = GetComponent<PieceView>();
            var piece = pieceView.LogicPiece;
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
