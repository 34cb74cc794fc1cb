/*
 * Represents one item offer in a shop. SetInfo stores the details and shows the item's icon and
 * price. SetHandlers supplies the callbacks that drops and buy attempts are forwarded to. Either
 * callback may be left null, in which case that action does nothing.
 */
using System;
using UnityEngine;

public class ItemShopSlot : ShopSlot
{
    [SerializeField]
    private SpriteRenderer _sprite;

    private ItemShopDetails _info;

    private Action<Vector2, ItemShopSlot, Action> _dropAction;

    private Action<ItemShopDetails> _buyAction;

    public ItemShopDetails Info
    {
        get
        {
            return _info;
        }
    }

    public void SetHandlers(Action<Vector2, ItemShopSlot, Action> drop,
        Action<ItemShopDetails> buy)
    {
        _dropAction = drop;
        _buyAction = buy;
    }

    public void SetInfo(ItemShopDetails info)
    {
        _info = info;
        _sprite.sprite = SpriteIconMananger.GetItem(info.Item);
        SetPrice(info.Price);
    }

    protected override void OnMagnetDrop(Vector2 pos, Action releaser)
    {
        if (_dropAction != null)
        {
            // The releaser is handed on untouched, so the drop handler decides when to release.
            _dropAction(pos, this, releaser);
        }
    }

    public void TryBuy()
    {
        if (_buyAction != null)
        {
            _buyAction(_info);
        }
    }
}
