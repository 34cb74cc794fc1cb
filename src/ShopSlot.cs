using System;
using UnityEngine;

// A shop slot dragged through the DragMagnet under it; the base just lets a dropped slot go.
public class ShopSlot : MonoBehaviour
{
	[SerializeField] private tk2dTextMesh _price;

	private void Start()
	{
		GetComponentInChildren<DragMagnet>().OnMagnetDrop = OnMagnetDrop;
	}

	protected void SetPrice(uint price)
	{
		_price.SetLocalizedText("<" + price);
	}

	protected virtual void OnMagnetDrop(Vector2 pos, Action releaser)
	{
		releaser();
	}
}
