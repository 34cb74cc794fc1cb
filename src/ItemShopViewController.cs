using System;
using System.Collections.Generic;
using UnityEngine;

// The shop of a shop node: a slot for each item on sale, bought with a click or by dropping it on a backpack
// slot, into the first free slot of the backpack.
public class ItemShopViewController : MonoBehaviour
{
	[SerializeField] private GameObject _slotPrefab;
	[SerializeField] private Transform _slotTransform;
	// Indices in ItemFactory.AllItems of the items on sale.
	[SerializeField] private List<int> _items = new List<int>();
	[SerializeField] private ShopBackpackViewController _backpack;

	private void Start()
	{
		var all = ItemFactory.AllItems;
		for (int i = 0; i < _items.Count; i++)
		{
			var item = all[_items[i]];
			var go = (GameObject)Instantiate(_slotPrefab, _slotTransform.position + Vector3.right * i, Quaternion.identity, _slotTransform);
			go.name = item.ToString();
			var slot = go.GetComponent<ItemShopSlot>();
			slot.SetInfo(new ItemShopDetails(item, ItemFactory.GetPrice(item)));
			slot.SetHandlers(DropAt, Buy);
		}
	}

	private void DropAt(Vector2 pos, ItemShopSlot slot, Action releaser)
	{
		releaser();
		RaycastHit hit;
		if (Physics.Raycast(Camera.main.ScreenPointToRay(pos), out hit) && _backpack.Slots.Contains(hit.collider))
		{
			slot.TryBuy();
		}
	}

	private void Buy(ItemShopDetails details)
	{
		var backpack = Backpack.Instance;
		if (backpack.IsFull)
		{
			DialogService.Message("SHOP_BACKPACK_FULL");
		}
		else if (PartyManager.Party.Economy.Make(new EconomyTransaction(details.Price, 0)).Successful)
		{
			backpack.GiveItem(details.Item);
		}
		else
		{
			DialogService.Message("SHOP_NOT_ENOUGH_GOLD");
		}
	}

	private void Close()
	{
		Destroy(gameObject);
	}
}
