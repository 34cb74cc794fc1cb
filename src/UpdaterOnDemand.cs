/*
 * Drives requesters through coroutines on the given MonoBehaviour, calling Update with
 * Time.deltaTime each frame until it returns false or the behaviour is null.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



// Classes
public class UpdaterOnDemand : IUpdaterOnDemand
{
	private MonoBehaviour _behaviour;
	private HashSet<IUpdatableOnDemand> _updating = new HashSet<IUpdatableOnDemand>();



	// CONSTRUCTOR
	public UpdaterOnDemand(MonoBehaviour behaviour)
	{
		_behaviour = behaviour;
	}



	// GLOBAL CLASS FUNCTIONS
	public void RequestUpdate(IUpdatableOnDemand updateRequester)
	{
		_behaviour.StartCoroutine(UpdateCoroutine(updateRequester));
	}



	// COROUTINES
	private IEnumerator UpdateCoroutine(IUpdatableOnDemand updateRequester)
	{
		// A repeat request during a run ends at once; removing the requester after the loop lets a
		// later request start again.
		if (!_updating.Contains(updateRequester))
		{
			_updating.Add(updateRequester);

			while (_behaviour != null && updateRequester.Update(Time.deltaTime))
			{
				yield return null;
			}

			_updating.Remove(updateRequester);
		}
	}
}
