using UnityEngine;

// The seller; while an item is dragged it shows where to drop it to sell.
public class ShopFigureController : MonoBehaviour
{
	[SerializeField] private GameObject _helpSell;

	public void SetHelpSellActivity(bool active)
	{
		_helpSell.SetActive(active);
	}
}
