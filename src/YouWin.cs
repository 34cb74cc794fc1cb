/*
 * Runs the victory screen: Start begins a coroutine that shows the scoreboard after a delay, then
 * picks the music. RemoveMusicData has to run before Start for its flag to matter; it switches
 * playback from the Victory theme to a random fallback clip, and it sets VictoryShort as the
 * scoreboard's next theme in the shared static field.
 */
using UnityEngine;
using System.Collections;

public class YouWin : MonoBehaviour {

	[SerializeField]
	private ScoreboardController _scoreboard;
	[SerializeField]
	private RandomClipFX _musicFallback;
	[SerializeField]
	private float _delay = 3;

	/// <summary>
	/// Read only in Start, so clearing it afterwards no longer changes the music.
	/// </summary>
	private bool _playContinuos = true;

	public void RemoveMusicData()
	{
		_playContinuos = false;
		// A static field, so the value set here is shared with every ScoreboardController.
		ScoreboardController.s_nextTheme = EMusicTheme.VictoryShort;
	}

	public float Delay {
		get {
			return _delay;
		}
	}

	void Start () {
		
		StartCoroutine (WaitYouWin());

		if (_playContinuos) 
		{
			// The full Victory theme plays here, so the next theme is cleared to None.
			ScoreboardController.s_nextTheme = EMusicTheme.None;
			GameScenarioManager.StartMusic(EMusicTheme.Victory);
		} 
		else
		{
			_musicFallback.PlaySomeClip();
		}
	}

	IEnumerator WaitYouWin()
	{
		// Waits _delay seconds of scaled time, 3 by default.
		yield return new WaitForSeconds(_delay);

		// The scoreboard is optional; when it is unassigned, nothing is shown.
		if (_scoreboard != null)
			_scoreboard.gameObject.SetActive (true);
	}

}
