/*
 * Shows five backpack slots in the shop and lets the player sell items from them. Start spawns
 * five slot objects spread across the m_size rectangle and makes this controller their handler.
 * Each Update copies the backpack's items into the slots, or shows a lock past the open count, and
 * tells the seller whether any slot is being dragged. Slots call DropAt when a drag ends and
 * OpenMyDetails for details.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShopBackpackViewController : MonoBehaviour
{
    [SerializeField] GameObject m_itemSlotPrefab;
    [SerializeField] Transform m_itemSlotTransform;
    [SerializeField] Collider m_sellCollider;
    [SerializeField] ShopFigureController _seller;
    [SerializeField]
    OverlapToleranceRandomClipFX _sellSFX;
    [SerializeField] Vector2 m_size = Vector2.one;

    /// <summary>
    /// A slot's index in this list is the backpack index that DropAt and OpenMyDetails pass to
    /// GetItem and SellItem.
    /// </summary>
    private List<BackpackSlot> m_slots = new List<BackpackSlot>();
    private List<Collider> m_cols = new List<Collider>();

    void Start()
    {
        for (int i = 0; i < 5; ++i)
        {
            GameObject go = GameObject.Instantiate(m_itemSlotPrefab,
                GetPosition(i), Quaternion.identity);
            // The slot is first placed in world space and then reparented. Assigning parent keeps
            // the world position, so the local scale has to be reset afterward.
            go.transform.parent = m_itemSlotTransform != null ? m_itemSlotTransform : transform;
            go.transform.localScale = Vector3.one;
            var slot = go.GetComponent<BackpackSlot>();
            slot.SetHandler(this);
            m_slots.Add(slot);
            m_cols.Add(slot.Collider);
        }
    }

    /// <summary>
    /// These are the slot colliders, in the same order as m_slots.
    /// </summary>
    public List<Collider> Slots { get { return m_cols; } }
    
    void Update()
    {
        IVikingParty pt = PartyManager.Party;
        IBackPack backpack = Backpack.Instance;
        bool itemInDragging = false;
        for (int i = 0; i < 5; ++i) {
            var item = backpack.GetItem(i);
            // The item is fetched for every slot, but only open slots show it.
            if (i < backpack.OpenSlots)
            {
                m_slots[i].SetItem(item);
            }
            else
            {
                m_slots[i].SetLock();
            }

            // OR-accumulating turns the seller's sell help on when any single slot is being
            // dragged.
            itemInDragging |= m_slots[i].IsDragging;
        }
        _seller.SetHelpSellActivity(itemInDragging);
    }

    public void DropAt(Vector2 pos, BackpackSlot slot, System.Action releaser)
    {
        int id = m_slots.IndexOf(slot);
        var item = Backpack.Instance.GetItem(id);
        // Every branch ends by calling releaser. On a sell drop, that call waits for the
        // confirmation dialog's completion callback.
        if (!item.IsEmpty)
        {
            Camera camera = Camera.main;
            Ray ray = camera.ScreenPointToRay(pos);
            RaycastHit hit;

            // Physics.Raycast reports only the closest hit, so any collider in front of the sell
            // area blocks the sale.
            if (Physics.Raycast(ray, out hit) && (hit.collider == m_sellCollider))
            {           
                // The text is a dialog key followed by &-separated parts: the item's string and
                // its sell price after a <.
                string message = "ITEM_SELL_DIALOG&" + item.ToString() + "&<" + item.SellPrice;

                var tf = DialogService.Confirmation(message, null, null, "ITEM_SELL_DIALOG_CONFIRM", true, "ITEM_SELL_DIALOG_CANCEL", null, _sellSFX);
                tf.OnCompletionWarning = (sell, delay) =>
                {
                    releaser();
                    if (sell)
                    {
                        Backpack.Instance.SellItem(id);
                    }
                };
            }
            else
            {
                releaser();
            }
        }
        else
        {
            releaser();
        }
    }

    public void OpenMyDetails(BackpackSlot slot)
    {
        IVikingParty party = PartyManager.Party;
        int id = m_slots.IndexOf(slot);
        var item = Backpack.Instance.GetItem(id);
        // A filled slot opens the sell dialog, and an empty slot past OpenSlots opens the
        // locked-slot help. An empty open slot does nothing.
        if (!item.IsEmpty)
        {
            var tf = AnyItemDialog.SellItemDialog(item, _sellSFX);
            tf.OnCompletionWarning = (sell, delay) =>
            {
                if (sell)
                {
                    Backpack.Instance.SellItem(id);
                }
            };
        }
        else if (id >= Backpack.Instance.OpenSlots)
        {
            DescriptionPopUps.OpenClosedBackpackSlotHelp();
        }

    }

    private Vector3 GetPosition(int id)
    {
        float w = m_size.x * transform.lossyScale.x;
        float unit = w / 5;
        // The width is split into five equal cells, and the result is a cell centre. For width 5,
        // unit is 1 and the start is 2 left of the object, so the centres sit at -2, -1, 0, 1 and
        // 2 along X.
        Vector3 startPos = transform.position + Vector3.left * (w - unit) / 2;
        return startPos + Vector3.right * unit * id;
    }

    /// <summary>
    /// Outlines the m_size rectangle around the object in red and marks each slot centre with an X.
    /// </summary>
    void OnDrawGizmos()
    {
        float w = m_size.x * transform.lossyScale.x;
        float h = m_size.y * transform.lossyScale.y;
        Vector3 pos = transform.position;

        Debug.DrawRay(pos + Vector3.left * w / 2 + Vector3.up * h / 2, Vector3.right * w, Color.red);
        Debug.DrawRay(pos + Vector3.left * w / 2 + Vector3.up * h / 2, Vector3.down * h, Color.red);
        Debug.DrawRay(pos + Vector3.right * w / 2 + Vector3.down * h / 2, Vector3.left * w, Color.red);
        Debug.DrawRay(pos + Vector3.right * w / 2 + Vector3.down * h / 2, Vector3.up * h, Color.red);

        for (int i = 0; i < 5; ++i)
        {
            DebugX(GetPosition(i), transform.lossyScale.magnitude * 0.1f);
        }
    }

    void DebugX(Vector3 pos, float size)
    {
        // The two diagonals cross at pos, and each one spans size along both X and Y.
        Debug.DrawRay(pos + (Vector3.left + Vector3.up) * size / 2, (Vector3.right + Vector3.down) * size, Color.red);
        Debug.DrawRay(pos + (Vector3.right + Vector3.up) * size / 2, (Vector3.left + Vector3.down) * size, Color.red);
    }
}
