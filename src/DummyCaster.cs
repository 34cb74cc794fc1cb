/*
 * Placeholder caster over a logic board. It offers every non-empty piece as a target, but it has
 * no position and no second targets, and Use always returns false.
 */
using System.Collections.Generic;

public class DummyCaster : ICaster
{
    public DummyCaster(ILogicBoard board)
    {
        Board = board;
    }

    private ILogicBoard Board { get; set; }

    public List<PiecePosition> ValidPositions
    {
        get
        {
            // The list is rebuilt on each read, so every caller gets a fresh list that matches the
            // board's current pieces.
            var positions = new List<PiecePosition>();
            foreach (var piece in Board)
            {
                if (!piece.IsEmpty)
                {
                    positions.Add(piece.Position);
                }
            }
            return positions;
        }
    }

    public PiecePosition Position
    {
        get { return PiecePosition.Null; }
    }

    public List<PiecePosition> SecondValidPositions
    {
        get { return new List<PiecePosition>(); }
    }

    public string SkillName
    {
        get { return "DUMMY_CASTER"; }
    }

    public bool Use(params PiecePosition[] positions)
    {
        return false;
    }

    public void RemoveFocus()
    {
    }
}
