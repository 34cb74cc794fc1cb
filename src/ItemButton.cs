/*
 * Shows an item's icon, or hides it when there is no item, and shows a lock mark that is set
 * separately.
 */
using UnityEngine;

public class ItemButton : MonoBehaviour
{
	[SerializeField] private SpriteRenderer _icon;
	[SerializeField] private GameObject _lock;

	public void SetItem(IItem item, bool locked)
	{
		_icon.enabled = item != null;
		if (item != null)
		{
			_icon.sprite = SpriteIconMananger.GetItem(item);
		}
		_lock.SetActive(locked);
	}
}
