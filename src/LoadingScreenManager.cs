/*
 * Drives a dedicated loading scene: LoadScene stores the target name in a static field and opens
 * the scene named Loading, whose manager starts the ship animation, fills up to five viking panels
 * and loads the target asynchronously. Panels show CBoard's scoreboard vikings when any exist,
 * otherwise the party's first five vikings. Activation is held back until loading nears
 * completion, then the ship animation is turned off and the scene switches after _closeDelay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class LoadingScreenManager : MonoBehaviour {

	/// <summary>
	/// Used when the Loading scene starts without LoadScene having been called first.
	/// </summary>
	private static string s_sceneToLoad = "Menu";

	[SerializeField]
	private Animator _ship;

	[SerializeField]
	private float _closeDelay;
	
	[SerializeField]
	private GameObject[] _vikingInfos = new GameObject[5];
	private VikingScoreboardShower[] _vikings = new VikingScoreboardShower[5];

	public static void LoadScene(string name)
	{
		s_sceneToLoad = name;
		SceneManager.LoadScene ("Loading");
	}

	private void Start ()
	{
		_ship.SetBool ("IsActive", true);

		var scoreboardVikings = CBoard.s_scoreboardVikings;
		if (scoreboardVikings.Count > 0)
		{
			for (var i = 0; i < scoreboardVikings.Count && i < _vikingInfos.Length; ++i)
			{
				if (_vikingInfos[i] != null)
				{
					_vikings[i] = _vikingInfos[i].GetComponentInChildren<VikingScoreboardShower>();
					_vikings[i].SetViking(this, scoreboardVikings[i]);
				}
			}
		}
		else
		{
			for (var i = 0; i < _vikingInfos.Length && i < 5; ++i)
			{
				if (_vikingInfos[i] != null)
				{
					var data = PartyManager.Party.GetVikingData(i);
					_vikings[i] = _vikingInfos[i].GetComponentInChildren<VikingScoreboardShower>();
					_vikings[i].SetViking(this, data);
				}
			}
		}

		
		StartCoroutine (WaitLoad(s_sceneToLoad));
	}

	/// <summary>
	/// Logs each change in load progress, then a final message when the operation completes.
	/// </summary>
	private IEnumerator DebugLoad(AsyncOperation op)
	{
		var p = 0f;
		while (!op.isDone)
		{
			if (!Mathf.Approximately(p, op.progress))
			{
				p = op.progress;
				Debug.Log (p);
			}
			yield return null;
		}
		Debug.Log ("Finish load scene " + s_sceneToLoad);
	}
	
	private IEnumerator WaitLoad (string sceneName)
	{
		var op = SceneManager.LoadSceneAsync (sceneName);
		op.allowSceneActivation = false;

		StartCoroutine (DebugLoad (op));


		// With activation held back Unity stops progress at 0.9, so waiting for 0.88 ends once the
		// data is loaded.
		while (!op.isDone && op.progress < 0.88f)
			yield return null;

		_ship.SetBool ("IsActive", false);
		yield return new WaitForSeconds (_closeDelay);
		op.allowSceneActivation = true;
		IntroLoopPlayManager.Stop ();

		// The scene is loaded, and can be set active, only in a later frame.
		while (!op.isDone)
			yield return null;
		SceneManager.SetActiveScene (SceneManager.GetSceneByName (sceneName));
	}
}
