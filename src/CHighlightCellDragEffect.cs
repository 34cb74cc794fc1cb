/*
 * Previews a straight attack along the start cell's row. UpdatePosition clamps the pointer to
 * cells at or to the right of the start on that row. The trail stops at the first cell holding
 * something other than nothing or a viking, and one sprite per covered cell is kept in
 * m_lastSprites. Passable cells get a highlight whose alpha rises from 0.2 at the start to 1 at
 * the end, and the stopping cell gets a damage preview. Sprites past a new end are removed, and
 * Clear drops them all.
 */
using System.Collections.Generic;
using UnityEngine;

public class CHighlightCellDragEffect : IDragEffectManager
{
    private const string K_HIGHLIGHT_ATTACK_PATH = "DragCellAttackPrefab";
    public const string K_HIGHLIGHT_EMPTY_PATH = "DragCellEmptyPrefab";
    private const string K_DAMAGE_PREVIEW = "Placeholder/DamagePreview";

    private Dictionary<PiecePosition, GameObject> m_lastSprites;
    private PiecePosition m_lastPosition;

    private PiecePosition m_startPosition;
    private ILogicBoard m_board;

    /// <summary>
    /// This is set once the pointer reaches an occupied cell. While it is set, pointer moves are
    /// ignored until the pointer goes back left of that cell.
    /// </summary>
    private PiecePosition m_notEmptyPiecePos = null;
    private int _minAttack;
    private int _maxBonus;

    public CHighlightCellDragEffect(ILogicBoard board, PiecePosition position)
    {
        m_startPosition = position;
        m_board = board;
        m_lastSprites = new Dictionary<PiecePosition, GameObject>();
        // Attack figures are taken only from a viking piece on the start cell; for any other piece
        // both stay 0 and damage previews show no number.
        var p = board.GetPiece(position) as LogicVikingPiece;
        if (p != null)
        {
            _minAttack = p.CurrentAttackPower;
            _maxBonus = p.MaxAttackBonus;
        }
    }

    public void UpdatePosition(PiecePosition pos)
    {
        PiecePosition lastPosition = pos;
        if (m_notEmptyPiecePos != null)
        {
            if (lastPosition.X < m_notEmptyPiecePos.X)
                m_notEmptyPiecePos = null;
            else
                return;
        }


        if (lastPosition == m_lastPosition)
            return;

        if (lastPosition.X < m_startPosition.X)
            return;


        // The trail stays on the start row whatever row the pointer is on, so from here only X
        // matters.
        if (lastPosition.Y != m_startPosition.Y)
            lastPosition = new PiecePosition(lastPosition.X, m_startPosition.Y);


        if (!m_board.GetPiece(lastPosition).IsEmpty && lastPosition != m_startPosition)
            m_notEmptyPiecePos = lastPosition;

        int X = m_startPosition.X;
        int difference = Mathf.Abs(lastPosition.X - m_startPosition.X);
        int direction = lastPosition.X > m_startPosition.X ? 1 : -1;

        // Walks from the start toward the pointer and stops on the first cell that is neither
        // empty nor a viking, so X ends on that cell or on the pointer's column. Example: start
        // X=2, pointer X=6 and a monster at X=4 give X=4.
        for (int i = 0; i <= difference; ++i)
        {
            PiecePosition currentPos = new PiecePosition(m_startPosition.X + i * direction, m_startPosition.Y);
            X = m_startPosition.X + i * direction;
            if (!IsBasicHiglight(currentPos))
                break;
        }
        
        lastPosition = new PiecePosition(X, lastPosition.Y);

        m_lastPosition = lastPosition;

        difference = Mathf.Abs(lastPosition.X - m_startPosition.X);

        // Removes sprites beyond the new end and re-fades the remaining highlights for the new
        // length; AddTrail then creates sprites only for cells not yet covered.
        UpdateAllOthers(m_startPosition, lastPosition);

        for (int i = 0; i <= difference; ++i)
        {
            PiecePosition currentPos = new PiecePosition(m_startPosition.X + i * direction, m_startPosition.Y);
            AddTrail(m_startPosition, m_lastPosition, currentPos);
        }

        difference = Mathf.Abs(lastPosition.Y - m_startPosition.Y);
        direction = lastPosition.Y > m_startPosition.Y ? 1 : -1;

        for (int i = 0; i <= difference; ++i)
        {
            PiecePosition currentPos = new PiecePosition(lastPosition.X, m_startPosition.Y + i * direction);
            AddTrail(m_startPosition, m_lastPosition, currentPos);
        }
    }

    private void AddTrail(PiecePosition start, PiecePosition end, PiecePosition pos)
    {
        // A cell's sprite type is fixed when the cell first joins the trail.
        if (!m_lastSprites.ContainsKey(pos))
        {
            var go = CreateSprite(start, end, pos, IsBasicHiglight(pos));
            m_lastSprites.Add(pos, go);
        }
    }

    private bool IsBasicHiglight(PiecePosition position)
    {
        IPiece piece = m_board.GetPiece(position);

        return piece.IsEmpty || piece.IsViking;
    }

    private GameObject CreateSprite(PiecePosition start, PiecePosition end, PiecePosition position, bool isEmpty)
    {
        Vector3 position3D = GameScenarioManager.Current.Guide.CellPosition(position);

        GameObject newNode = Resources.Load(isEmpty ? K_HIGHLIGHT_EMPTY_PATH : K_DAMAGE_PREVIEW) as GameObject;
        var newCell = UnityEngine.Object.Instantiate(newNode, position3D, Quaternion.identity);
        newCell.transform.parent = GameScenarioManager.Current.Guide.Transform;

        if (isEmpty)
        {
            SpriteColorAlphaControl sprite = newCell.GetComponentInChildren<SpriteColorAlphaControl>();
            sprite.StartValue(AlphaForPosition(start, end, position));
        }
        else
        {
            var textMesh = newCell.GetComponentInChildren<tk2dTextMesh>(true);
            var value = string.Empty;
            var p = m_board.GetPiece(position);
            // Damage text appears only over monsters when the attacker has positive attack. With
            // min 3 and bonus 2 it reads 3-5; with no bonus it reads just 3.
            if (p.IsMonster && _minAttack > 0)
            {
                value += _minAttack;
                if (_maxBonus > 0)
                {
                    value += "-" + (_minAttack + _maxBonus);
                }
            }   

            textMesh.SetLocalizedText("GR<" + value + ">");
            var anim = newCell.GetComponent<Animator>();
            if (anim != null)
                anim.SetBool("IsActive", true);
        }
        newCell.transform.localPosition += new Vector3(0, 0, 0.5f);
        return newCell;
    }

    public void Clear()
    {
        DestroySprites();
    }

    private void UpdateAllOthers(PiecePosition start, PiecePosition end)
    {
        var l = new List<PiecePosition>();
        foreach (var pos in m_lastSprites)
        {
            // Keys to the right of the new end are collected and removed after the loop, because
            // the dictionary can't be changed while it is being enumerated.
            if (pos.Key.X > end.X)
            {
                l.Add(pos.Key);
                continue;
            }

            // Only highlight sprites are re-faded; damage previews keep their alpha.
            if (IsBasicHiglight(pos.Key))
            {
                SpriteColorAlphaControl control = pos.Value.GetComponentInChildren<SpriteColorAlphaControl>();
                control.Set(AlphaForPosition(start, end, pos.Key));
            }
        }

        for (int i = 0; i < l.Count; ++i)
        {
            DestroySprite(l[i]);
        }
    }

    private float AlphaForPosition(PiecePosition start, PiecePosition end, PiecePosition currentPos)
    {
        if (end.X == start.X)
            return 1f;

        // Alpha is linear from 0.2 at the start to 1 at the end. With start X=2 and end X=6, cells
        // 2, 4 and 6 get 0.2, 0.6 and 1; Lerp clamps the fraction to 0..1.
        var p = (float)(currentPos.X - start.X) / (float)Mathf.Max((Mathf.Abs(end.X - start.X)), 1);
        return Mathf.Lerp(0.2f, 1f, p);
    }

    private void DestroySprite(PiecePosition positionToRemove)
    {
        TryDestroy(m_lastSprites[positionToRemove]);
        m_lastSprites.Remove(positionToRemove);
    }

    private void TryDestroy(GameObject obj)
    {
        // An animated sprite gets IsActive false and a DestroyOnAnimatorStateOut component bound
        // to its animator, instead of being destroyed at once.
        var anim = obj.GetComponent<Animator>();
        if (anim != null)
        {
            anim.SetBool("IsActive", false);
            obj.AddComponent<DestroyOnAnimatorStateOut>().SetAnimator(anim);
            return;
        }
        UnityEngine.Object.Destroy(obj);
    }

    private void DestroySprites()
    {
        foreach (KeyValuePair<PiecePosition, GameObject> data in m_lastSprites)
        {
            TryDestroy(data.Value);
        }

        // The dictionary is cleared only after the loop; m_lastPosition and the blocker are left
        // as they were.
        m_lastSprites.Clear();
    }

    PiecePosition IDragEffectManager.GetLastPosition()
    {
        return m_lastPosition;
    }
}
