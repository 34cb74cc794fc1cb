/*
 * Declares the board's event channels of two kinds: string-keyed broadcast registers for cast, set
 * and destroy, and typed event registers for pieces and items.
 */
using UnityEngine;

public interface IBoardEventsBroadcaster
{
	/// <summary>
	/// String-keyed registers, following the IBroadEventRegister keyed forms.
	/// </summary>
	IBroadEventRegister<string> CastEvent { get; }
	IBroadEventRegister<string, PiecePosition> SetEvent { get; }
	IBroadEventRegister<string, PiecePosition> DestroyEvent { get; }
    IEventRegister<IPiece, PiecePosition> NewSetEvent { get; }
    IEventRegister<IPiece, PiecePosition> NewDestroyEvent { get; }
    IEventRegister<IPiece> PieceCastEvent { get; }
    IEventRegister<IItem> ItemUse { get; }

    /// <summary>
    /// These two methods raise cast mode for a piece and item use.
    /// </summary>
    void TriggerCastMode(IPiece piece);
    void TriggerItemUse(IItem item);
    
}
