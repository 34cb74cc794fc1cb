/*
 * Animates a loading label from the time of Start, cycling through zero to three dots with each
 * count shown for 0.5 s. When enabled it hides one object and, after 0.2 seconds, instantiates a
 * copy of another.
 */
using UnityEngine;
using System.Collections;

public class LoadingPointsAnimation : MonoBehaviour {

	[SerializeField]
	private tk2dTextMesh _loadingText;

	[SerializeField]
	private GameObject _deactivate;

	[SerializeField]
	private GameObject _delayActive;
	
	private float _start;

	private void Start ()
	{
		_start = Time.time;
		if (_loadingText == null)
			_loadingText = GetComponentInChildren<tk2dTextMesh> (true);
	}

	private void SetPonits (int pts)
	{
		if (_loadingText != null)
		{
			var dots = "LEADERBOARD_LOADING<";
			for (int i = 0; i < pts; ++i)
				dots += ".";
			dots += "^c0000";
			for (int i = pts; i < 3; ++i)
				dots += ".";
			
			_loadingText.SetLocalizedText (dots);
		}
	}

	private void Update ()
	{
		var time = (Time.time - _start);
		int pts = ((int)(time / 0.5f)) % 4;

		SetPonits (pts);
	}

	private void OnEnable()
	{
		if (_deactivate != null)
			_deactivate.SetActive (false);

		StartCoroutine (Delay ());
	}

	private IEnumerator Delay()
	{
		yield return new WaitForSeconds (0.2f);
		if (_delayActive)
			Instantiate (_delayActive);
	}

	public void LoadCache()
	{
		// Activates the _delayActive object itself, unlike Delay, which spawns a copy.
		if (!_delayActive.activeSelf)
		{
			_delayActive.SetActive (true);
		}
	}
}
