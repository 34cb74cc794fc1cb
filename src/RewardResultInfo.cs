using System.Collections;
using UnityEngine;

/// <summary>
/// One reward slot of the reward screen. SetReward reveals the reward after a delay; a null
/// reward hides the slot.
/// </summary>
public class RewardResultInfo : MonoBehaviour
{
	[SerializeField]
	private GameObject _content;
	[SerializeField]
	private tk2dTextMesh _text;

	public void SetReward(RewardInfo info, float delay)
	{
		gameObject.SetActive(info != null);
		if (info == null) return;
		_content.SetActive(false);
		StartCoroutine(Reveal(info, delay));
	}

	private IEnumerator Reveal(RewardInfo info, float delay)
	{
		yield return new WaitForSeconds(delay);
		_content.SetActive(true);
		_text.SetLocalizedText(info.TextCode);
	}
}
