/*
 * Shows an in-game backpack panel that blocks gameplay input while it exists. Each frame it copies
 * items from either the blue backpack or the regular backpack into its slot views. Awake fires the
 * static open event and sets the input block. Picking a slot either uses a quick-use item at once
 * or stores the index as the match's selected item. After a 0.1 s delay, CloseBackPack fires the
 * close event, lifts the input block and destroys the panel.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class BackPackOpenView : MonoBehaviour
{
    /// <summary>
    /// Static, so handlers registered through OnOpen and OnClose are shared by every instance of
    /// the panel.
    /// </summary>
    private static EventSlot _onOpen = new EventSlot();
    private static EventSlot _onClose = new EventSlot();

    [Serializable]
    public class BackPackSlot
    {
        public GameObject m_button;
        public SpriteRenderer m_itemSprite;
        public tk2dTextMesh m_itemTitle;
        public tk2dTextMesh m_itemDescription;
    }

    [SerializeField]
    private Sprite _normal;

    [SerializeField]
    private Sprite _blue;

    [SerializeField]
    private GameObject _backpackIcon;

    public static IEventRegister OnOpen
    {
        get
        {
            return _onOpen;
        }
    }

    public static IEventRegister OnClose
    {
        get
        {
            return _onClose;
        }
    }
    [SerializeField]
    private List<BackPackSlotView> _itemSlots = new List<BackPackSlotView>();

    /// <summary>
    /// Awake runs once per instance; CloseBackPack is the counterpart that lifts the input block
    /// set here.
    /// </summary>
    void Awake()
    {
        _onOpen.Trigger();
        Guaranteed<CBoard>.Instance.InGameGestureManager.SetGameplayInputBlock(true);
    }

    private void OnEnable()
    {
        SnapshotController.Request(SnapshotController.ESnapshot.InGameMenu, this);
        BlueBackpackLogic.OnActivityChange.Register(SetBlueActive);
        // Applies the current state right away, because the registered handler only fires on later
        // activity changes.
        SetBlueActive(BlueBackpackLogic.IsActive);
    }

    private void OnDisable()
    {
        SnapshotController.RemoveRequest(SnapshotController.ESnapshot.InGameMenu, this);
        BlueBackpackLogic.OnActivityChange.Unregister(SetBlueActive);
    }

    private void SetBlueActive(bool active)
    {
        var backpackIcon = _backpackIcon.GetComponentInChildren<SpriteRenderer>(true);
        backpackIcon.sprite = active ? _blue : _normal;
    }

    /// <summary>
    /// Reads the active source by slot index each frame; with five slot views, items 0 to 4 are
    /// read.
    /// </summary>
    private void Update()
    {
        if (BlueBackpackLogic.IsActive)
        {
            for (int i = 0; i < _itemSlots.Count; ++i)
            {
                var item = BlueBackpackLogic.GetItem(i);
                _itemSlots[i].SetItem(item);
            }
        }
        else
        {
            var back = Backpack.Instance;
            for (int i = 0; i < _itemSlots.Count; ++i)
            {
                var item = back.GetItem(i);
                _itemSlots[i].SetItem(item);
            }
        }
    }

    private void CloseBackPack()
    {
        _onClose.Trigger();
        Guaranteed<CBoard>.Instance.InGameGestureManager.SetGameplayInputBlock(false);
        Destroy(gameObject);
    }

    /// <summary>
    /// Zero-argument wrappers map buttons one to five onto slot indices 0 to 4.
    /// </summary>
    void SelectItem1()
    {
        SelectItem(0);
    }

    void SelectItem2()
    {
        SelectItem(1);
    }

    void SelectItem3()
    {
        SelectItem(2);
    }

    void SelectItem4()
    {
        SelectItem(3);
    }

    void SelectItem5()
    {
        SelectItem(4);
    }

    void SelectItem(int i)
    {
        var currentMatch = Guaranteed<CBoard>.Instance.CurrentMatch;
        // Stays false unless the item was consumed on the spot; only then is the index left for
        // the match to use as its selected item.
        var use = false;
        if (BlueBackpackLogic.IsActive)
        {
            var item = BlueBackpackLogic.GetItem(i);
            if (item.QuickUse)
            {
                use = true;
                BlueBackpackLogic.UseItem(i, currentMatch.Board, null);
            }
        }
        else
        {
            var backpack = Backpack.Instance;
            var item = backpack.GetItem(i);
            if (item.QuickUse)
            {
                use = true;
                backpack.UseItem(i, currentMatch.Board, null);
            }
        }

        if (!use)
        {
            currentMatch.SelectedItem = i;
        }

        // Invoke finds the method by its name string, so renaming CloseBackPack would stop the
        // panel from closing.
        Invoke("CloseBackPack", 0.1f);
    }
}
