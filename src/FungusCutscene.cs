using UnityEngine;

/// <summary>
/// A cutscene prefab played by its Fungus flowchart. Present shows an instance; the flowchart's
/// last command calls Finish, which loads the scene that was asked for.
/// </summary>
public class FungusCutscene : MonoBehaviour
{
	private string _nextScene;

	public void Present(string nextScene)
	{
		var cutscene = Instantiate(this);
		cutscene._nextScene = nextScene;
	}

	public void Finish()
	{
		LoadingScreenManager.LoadScene(_nextScene);
		Destroy(gameObject);
	}
}
