/*
 * Shows one backpack slot by polling the item at its position each frame and switching the item
 * button and the closed overlay to match.
 */
using UnityEngine;

public class BackpackItemManager : MonoBehaviour
{
	[SerializeField]
	private int m_backpackPosition = 0;
	[SerializeField]
	private ItemButton m_itemButton = null;
	[SerializeField]
	private GameObject m_closed = null;

	private IItem m_lastIconSetted = null;

	private void Update()
	{
		IItem currItem = Backpack.Instance.GetItem( m_backpackPosition );

		if(m_lastIconSetted != currItem)
		{
			// Positions at or past OpenSlots are locked: with 4 open slots, position 4 shows the
			// overlay and an empty button flagged true.
			if(m_backpackPosition >= Backpack.Instance.OpenSlots)
			{
				m_itemButton.SetItem( null, true );
				m_closed.SetActive(true);
			}
			else if(!currItem.IsEmpty)
			{
				m_itemButton.SetItem( currItem, false );
				m_closed.SetActive(false);
			}
			else
			{
				m_itemButton.SetItem( null, false );
				m_closed.SetActive(false);
			}
		}
	}
}
