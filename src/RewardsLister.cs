using UnityEngine;

/// <summary>
/// Lists rewards under this object, one instance of _entryPrefab each, showing its description.
/// </summary>
public class RewardsLister : MonoBehaviour
{
	[SerializeField]
	private GameObject _entryPrefab;

	public void SetRewards(RewardsCollection rewards)
	{
		foreach (Transform child in transform)
		{
			Destroy(child.gameObject);
		}
		foreach (var reward in rewards)
		{
			var entry = Instantiate(_entryPrefab, transform);
			entry.GetComponentInChildren<tk2dTextMesh>(true).SetLocalizedText(reward.Description);
		}
	}
}
