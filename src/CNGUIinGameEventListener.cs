/*
 * Opens a backpack prefab on request, checking either the blue or the regular backpack according
 * to a flag kept current by a subscription held while the component is enabled.
 */
using UnityEngine;


public class CNGUIinGameEventListener : MonoBehaviour 
{
	public GameObject m_backPackOpenedPrefab;
	private GameObject m_backPack;
	
	bool _blue = false;
	
	private void OpenBackPack()
	{
		CRun ngRun = Guaranteed<CBoard>.Instance.CurrentMatch;
		// The backpack opens only once at a time and never during cast mode; an empty backpack
		// shows a notification instead.
		if (m_backPack == null && !ngRun.IsInCastMode) 
		{
			bool backpackEmpty;
			if(_blue)
				backpackEmpty = BlueBackpackLogic.IsEmpty;
			else
				backpackEmpty = Backpack.Instance.IsEmpty;
			
			if (backpackEmpty) 
			{
				Guaranteed<CBoard>.Instance.TemporaryNotification("EmptyBackpack");
			} else{
				m_backPack = Instantiate(m_backPackOpenedPrefab);
			}
		}
	}

	private void OnDisable()
	{
		BlueBackpackLogic.OnActivityChange.Unregister(this.SetBlueActive);
	}

	private void OnEnable()
	{
		BlueBackpackLogic.OnActivityChange.Register (this.SetBlueActive);
	}

	private void SetBlueActive(bool active)
	{
		_blue = active;
	}
}
