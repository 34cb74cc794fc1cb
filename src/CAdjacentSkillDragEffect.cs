/*
 * Draws the drag preview for a skill aimed at a cell next to the caster. A cast marker sits on the
 * start cell for the whole drag. Each UpdatePosition call removes the previous destination
 * highlight and arrow, then draws new ones only when the hovered cell passes the adjacency,
 * emptiness and optional extra-cell tests. Clear removes all three objects.
 */
using UnityEngine;

public class CAdjacentSkillDragEffect : IDragEffectManager
{
    private const string K_HIGHLIGHT_ATTACK_PATH = "DragCellAttackPrefab";
    public const string K_HIGHLIGHT_EMPTY_PATH = "DragCellEmptyPrefab";
    public const string K_DRAG_ARROW_PATH = "DragArrow";
    public const string K_CAST_PATH = "Placeholder/CastMouseOver";

    private GameObject _origin;
    private GameObject _destination;
    private GameObject _arrow;
    private PiecePosition _startPosition;
    private PiecePosition _lastPosition;

    private ILogicBoard _board;
    private PiecePosition _adjacentToo;
    private bool _secondMustBeEmpty;

    public CAdjacentSkillDragEffect(ILogicBoard board, PiecePosition firstPosition, bool secondMustBeEmpty, PiecePosition adjacentToo = null)
    {
        _board = board;
        _startPosition = firstPosition;
        _origin = CreateSprite(_startPosition, K_CAST_PATH);
        _secondMustBeEmpty = secondMustBeEmpty;
        _adjacentToo = adjacentToo;
    }

    PiecePosition IDragEffectManager.GetLastPosition()
    {
        return _lastPosition;
    }

    public void UpdatePosition(PiecePosition pos)
    {
        // Repeated positions are skipped, so hover events don't rebuild the same objects. The
        // position is recorded before any test, so GetLastPosition returns the hovered cell even
        // when nothing is drawn for it.
        if(pos == _lastPosition) return;
        _lastPosition = pos;
        if(_destination != null)
            UnityEngine.Object.Destroy(_destination);
        if(_arrow != null)
            UnityEngine.Object.Destroy(_arrow);
        if (pos == null)
            return;
        
        if (_lastPosition.IsAdjacent(_startPosition))
        {
            if (!_secondMustBeEmpty || _board.GetPiece(_lastPosition).IsEmpty)
            {
                // When an extra cell is given, the move passes if either the hovered cell or the
                // start cell touches it.
                if (_adjacentToo == null || _lastPosition.IsAdjacent(_adjacentToo) || _startPosition.IsAdjacent(_adjacentToo))
                {
                    _destination = CreateSprite(pos, K_HIGHLIGHT_EMPTY_PATH);
                    SpriteColorAlphaControl sprite = _destination.GetComponentInChildren<SpriteColorAlphaControl>();
                    sprite.StartValue(0f);
                    sprite.Set(1f);

                    _arrow = CreateSprite(_startPosition, K_DRAG_ARROW_PATH);
                    // The arrow is placed on the start cell and turned by the angle of the cell
                    // offset. A target one cell right (dx 1, dy 0) gives 0 degrees, and one cell
                    // up in Y gives 90.
                    _arrow.transform.rotation = Quaternion.Euler(0, 0, Mathf.Rad2Deg*Mathf.Atan2((_lastPosition.Y-_startPosition.Y),(_lastPosition.X-_startPosition.X)));
                }
            }
        }
    }

    private GameObject CreateSprite(PiecePosition position, string path)
    {
        Vector3 position3D = GameScenarioManager.Current.Guide.CellPosition(position);

        GameObject newNode = Resources.Load(path) as GameObject;
        
        var newCell = UnityEngine.Object.Instantiate(newNode, position3D, Quaternion.identity);
        // Setting the parent keeps the world position; the local Z is then pushed back by 0.5.
        newCell.transform.parent = GameScenarioManager.Current.Guide.Transform;

        newCell.transform.localPosition += new Vector3(0, 0, 0.5f);

        Animator anim = newCell.GetComponent<Animator>();
        if (anim != null)
            anim.SetBool("IsActive", true);

        return newCell;
    }

    public void Clear()
    {
        UnityEngine.Object.Destroy(_origin);
        UnityEngine.Object.Destroy(_destination);
        UnityEngine.Object.Destroy(_arrow);
    }
}
