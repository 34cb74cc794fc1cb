/*
 * Shows or hides a sprite depending on whether any viking in the party pool has upgrade credits to
 * spend. Start finds a child sprite if none is assigned and starts a coroutine that polls
 * HasUpgradePoints repeatedly. With _countOnShip set, only vikings the party reports as in use
 * count.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ActiveOnUpgradePoints : MonoBehaviour 
{
	[SerializeField]
	private SpriteRenderer _sprite;

	[SerializeField]
	private float _frequency = 2;

	[SerializeField]
	private bool _countOnShip = true;

	private static IVikingParty Party
	{
		get
		{
			return PartyManager.Party;
		}
	}

	public bool HasUpgradePoints
	{
		get
		{
			IVikingParty party = Party;
			List<IVikingData> pool = party.Pool;
			for(int index = 0; index < pool.Count; index++)
			{
				IVikingData data = pool[index];
				if( data.CalculateUpgradeCredits() > 0 )
				{
					if( !_countOnShip || party.IsInUse(data) )
					{
						return true;
					}
				}
			}
			return false;
		}
	}

	void Start () 
	{
		if( _sprite == null )
		{
			_sprite = GetComponentInChildren<SpriteRenderer>();
		}
		StartCoroutine(CheckActivity());
	}

	IEnumerator CheckActivity()
	{
		while(true)
		{
			if( _sprite != null )
			{
				_sprite.enabled = HasUpgradePoints;
			}

			// With the default _frequency of 2 this waits 0.5 seconds between checks.
			yield return new WaitForSeconds(1.0f/_frequency);
		}
	}

}
