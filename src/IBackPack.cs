/*
 * Declares a slot-based item container: items are read, used and cast by slot index, sold or
 * deleted by an int id, and saved or loaded on request. Events report gold exchanges and slot
 * changes.
 */
using UnityEngine;

public interface IBackPack
{
    IEventRegister OnItemExchangedForGold { get; }
    /// <summary>
    /// Listeners receive the slot index together with the item involved.
    /// </summary>
    IEventRegister<int, IItem> OnSlotChange { get; }

    int OpenSlots { get; }

    int Count { get; }

    bool IsEmpty { get; }

    bool IsFull { get; }

    bool Contains(IItem item);

    /// <summary>
    /// Takes the slot index plus the board and the target positions for the item.
    /// </summary>
    bool UseItem(int itemPosition, ILogicBoard board, PiecePosition[] positions);

    bool GiveItem(IItem item);

    IItem GetItem(int slot);

    ICaster GetItemCaster(int slot, ILogicBoard board);

    void ClearProgress();

    void SellItem(int id);

    void DeleteItem(int id);

    bool Steal();

    void Save();

    void Load();

    void RequestSave();
}
