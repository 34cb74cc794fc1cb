/*
 * One backpack slot: it shows an empty background, an item icon or a lock icon, and forwards drops
 * from its child DragMagnet to the ShopBackpackViewController given through SetHandler. Awake
 * needs the background, the icon and a DragMagnet child to be present. SetHandler must run before
 * any drop, or m_handler is null when the drop is forwarded.
 */
using UnityEngine;
using System;

public class BackpackSlot : MonoBehaviour
{
	[SerializeField]
	private GameObject m_emptySlotBkg;

	[SerializeField]
	private SpriteRenderer m_spriteIcon;

	[SerializeField]
	private Collider m_collider;
	public Collider Collider
	{
		get { return m_collider; }
	}

	private DragMagnet _magnet;
	
	ShopBackpackViewController m_handler;

	IItem m_item;
	
	void Awake()
	{
		_magnet = GetComponentInChildren<DragMagnet>();
		m_emptySlotBkg.SetActive(true);
		m_spriteIcon.enabled = false;
	}

	void Start()
	{
		// Hooked up in Start, after Awake has found the magnet.
		_magnet.OnMagnetDrop = OnMagnetDrop;
	}

	public bool IsDragging
	{
		get { return _magnet.IsDragging; }
	}

	public void OnMagnetDrop(Vector2 pos, Action releaser)
	{
		m_handler.DropAt(pos, this, releaser);
	}
	
	/// <summary>
	/// Disabling the magnet stops a locked slot from being dragged; the empty background is left as
	/// it was.
	/// </summary>
	public void SetLock()
	{
		m_spriteIcon.enabled = true;
		m_spriteIcon.sprite = SpriteIconMananger.Lock;
		// The lock replaced the item's sprite, so the next SetItem looks it up again.
		m_item = null;
		_magnet.enabled = false;
	}

	/// <summary>
	/// A null item shows the empty background, and a non-null but empty item hides both the
	/// background and the icon. The sprite is looked up only when the item reference changes.
	/// </summary>
	public void SetItem(IItem item)
	{
		_magnet.enabled = true;
		m_emptySlotBkg.SetActive(item == null);
		if(item != null && !(item.IsEmpty) )
		{
			if(item != m_item)
			{
				m_spriteIcon.sprite = SpriteIconMananger.GetItem(item);
				m_item = item;
			}
			m_spriteIcon.enabled = true;
		}
		else
		{
			m_spriteIcon.enabled = false;
		}
	}
	
	private void OpenDetails()
	{
		m_handler.OpenMyDetails(this);
	}

	public void SetHandler(ShopBackpackViewController handler)
	{
		m_handler = handler;
	}
}
