/*
 * Drives a HUD widget that shows backpack slot icons, slot backgrounds and the selected item,
 * taking them from the regular or the blue backpack. SetBlueActive swaps the backpack sprite and
 * shows the blue counter. It also moves the slot-change subscription to whichever backpack is
 * active and repaints every icon. Update polls the match's selected item and the open-slot count
 * each frame. ChangeItem acts only when the selected item reference changes: it toggles between
 * the backpack sprite and the item icon with tweens and requests life or mana details for healer
 * or renergizer items.
 */
using System.Collections.Generic;
using UnityEngine;

public class BackpackItemTopLeftViewController : MonoBehaviour
{
    [SerializeField]
    private GameObject m_backpackIcon;

    [SerializeField]
    private GameObject m_itemIcon;

    [SerializeField]
    private List<SpriteRenderer> m_itemIcons;

    [SerializeField]
    private List<SpriteRenderer> _backgrounds;

    [SerializeField]
    private Sprite _normal;

    [SerializeField]
    private Sprite _blue;

    [SerializeField]
    private GameObject _blueCounter;

    /// <summary>
    /// True when no entry of m_itemIcons is null; an empty list also yields true.
    /// </summary>
    private bool isValid
    {
        get
        {
            for (int i = 0; i < m_itemIcons.Count; ++i)
            {
                if (m_itemIcons[i] == null)
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Sets up backgrounds from the regular backpack only; with OpenSlots 3, backgrounds 0 to 2 are
    /// enabled. Update recomputes this every frame using the active source.
    /// </summary>
    private void Awake()
    {
        for (int i = 0; i < _backgrounds.Count; ++i)
        {
            _backgrounds[i].enabled = i < Backpack.Instance.OpenSlots;
        }
    }

    private void OnEnable()
    {
        // Calling OnDisable first clears every subscription and detail request, so enabling the
        // widget twice never registers a handler twice.
        OnDisable();

        BlueBackpackLogic.OnActivityChange.Register(SetBlueActive);
        BlueBackpackLogic.OnCountChange.Register(ChangeBlueCounter);
        SetBlueActive(BlueBackpackLogic.IsActive);
        ChangeBlueCounter(BlueBackpackLogic.Count);
        // Requests the detail views again for the item that was selected before the widget was
        // disabled, since OnDisable released them.
        if (ItemFactory.Healer(m_lastChange))
        {
            CLifeComponentView.RequestDetail(this);
        }
        if (ItemFactory.Renergizer(m_lastChange))
        {
            CManaComponentView.RequestDetail(this);
        }
    }

    private void OnDisable()
    {
        BlueBackpackLogic.OnActivityChange.Unregister(SetBlueActive);
        BlueBackpackLogic.OnCountChange.Unregister(ChangeBlueCounter);
        BlueBackpackLogic.OnSlotChange.Unregister(ChageItem);
        Backpack.Instance.OnSlotChange.Unregister(ChageItem);
        // The details are released while disabled; OnEnable requests them again.
        CLifeComponentView.UnrequestDetail(this);
        CManaComponentView.UnrequestDetail(this);
    }

    /// <summary>
    /// Index i must be valid for m_itemIcons; an empty item only hides the icon and keeps its old
    /// sprite.
    /// </summary>
    private void ChageItem(int i, IItem item)
    {
        m_itemIcons[i].enabled = !item.IsEmpty;
        if (!item.IsEmpty)
        {
            m_itemIcons[i].sprite = SpriteIconMananger.GetItem(item);
        }
    }

    private void SetBlueActive(bool active)
    {
        var backpackIcon = m_backpackIcon.GetComponentInChildren<SpriteRenderer>(true);
        backpackIcon.sprite = active ? _blue : _normal;

        _blueCounter.SetActive(active);
        var anim = _blueCounter.GetComponentInChildren<Animator>(true);
        if (anim != null)
        {
            anim.SetBool("IsActive", active);
        }

        var backpack = Backpack.Instance;
        if (active)
        {
            // Only one source's OnSlotChange is subscribed at a time, so changes in the inactive
            // backpack never overwrite the icons.
            BlueBackpackLogic.OnSlotChange.Register(ChageItem);
            backpack.OnSlotChange.Unregister(ChageItem);

            // Full repaint, because slot events only report changes made after subscription.
            for (var i = 0; i < m_itemIcons.Count; ++i)
            {
                var item = BlueBackpackLogic.GetItem(i);
                ChageItem(i, item);
            }
        }
        else
        {
            backpack.OnSlotChange.Register(ChageItem);
            BlueBackpackLogic.OnSlotChange.Unregister(ChageItem);

            for (var i = 0; i < m_itemIcons.Count; ++i)
            {
                var item = backpack.GetItem(i);
                ChageItem(i, item);
            }
        }
    }

    private void ChangeBlueCounter(int counter)
    {
        // Runs on every count change, including the first call from OnEnable, so the Pop trigger
        // also fires on enable.
        _blueCounter.GetComponentInChildren<tk2dTextMesh>(true).SetLocalizedText("<" + counter);
        var anim = _blueCounter.GetComponentInChildren<Animator>(true);
        if (anim != null)
        {
            anim.SetTrigger("Pop");
        }
    }

    public void Update()
    {
        var currentMatch = Guaranteed<CBoard>.Instance.CurrentMatch;
        if (currentMatch != null)
        {
            // A SelectedItem of -1 means nothing is selected, and ChangeItem(null) then restores
            // the backpack sprite.
            var selected = currentMatch.SelectedItem;
            if (selected != -1)
            {
                // Starts from the regular backpack and is replaced when the blue backpack is
                // active, so the index always refers to the shown source.
                var item = Backpack.Instance.GetItem(selected);
                if (BlueBackpackLogic.IsActive)
                {
                    item = BlueBackpackLogic.GetItem(selected);
                }
                ChangeItem(item);
            }
            else
            {
                ChangeItem(null);
            }
        }

        var openSlots = BlueBackpackLogic.IsActive
            ? BlueBackpackLogic.OpenSlots
            : Backpack.Instance.OpenSlots;
        for (int i = 0; i < _backgrounds.Count; ++i)
        {
            _backgrounds[i].enabled = i < openSlots;
        }
    }

    private SpriteRenderer Icon
    {
        get
        {
            return m_itemIcon.GetComponent<SpriteRenderer>();
        }
    }

    private TweenScale IconAnim
    {
        get
        {
            return m_itemIcon.GetComponent<TweenScale>();
        }
    }

    private SpriteRenderer BackpackSprite
    {
        get
        {
            return m_backpackIcon.GetComponent<SpriteRenderer>();
        }
    }

    private TweenScale BackpackAnim
    {
        get
        {
            return m_backpackIcon.GetComponent<TweenScale>();
        }
    }

    private IItem m_lastChange = null;

    private void ChangeItem(IItem item)
    {
        // Compares references, so the same item returned every frame does no work and the tweens
        // and detail requests run once per change.
        if (m_lastChange == item)
        {
            return;
        }

        m_lastChange = item;
        bool itemState = (m_lastChange != null);
        if (itemState)
        {
            IconAnim.Reset();
            Icon.sprite = SpriteIconMananger.GetItem(m_lastChange);

            // Life and mana details are requested here and released when the selection clears
            // or the view is disabled.
            if (ItemFactory.Healer(item))
            {
                CLifeComponentView.RequestDetail(this);
            }

            if (ItemFactory.Renergizer(item))
            {
                CManaComponentView.RequestDetail(this);
            }
        }
        else
        {
            CLifeComponentView.UnrequestDetail(this);
            CManaComponentView.UnrequestDetail(this);
        }

        ChangeState(itemState);
    }

    private void ChangeState(bool itemState)
    {
        // Exactly one of the backpack sprite and the item icon is visible, and each tween gets its
        // own visibility flag.
        BackpackSprite.enabled = !itemState;
        Icon.enabled = itemState;

        IconAnim.Play(itemState);
        BackpackAnim.Play(!itemState);
    }
}
