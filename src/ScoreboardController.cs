using UnityEngine;

// The level end scoreboard; when it shows it starts s_nextTheme, if any.
public class ScoreboardController : MonoBehaviour
{
	public static EMusicTheme s_nextTheme = EMusicTheme.None;

	private void OnEnable()
	{
		if (s_nextTheme != EMusicTheme.None)
		{
			GameScenarioManager.StartMusic(s_nextTheme);
			s_nextTheme = EMusicTheme.None;
		}
	}
}
