using System.Collections;
using Fungus;
using UnityEngine;

/// <summary>
/// A cutscene prefab played by its Fungus flowchart. Present shows an instance, which runs the
/// flowchart's selected block and, once it has played, loads the scene that was asked for.
/// </summary>
public class FungusCutscene : MonoBehaviour
{
	[SerializeField] private Flowchart _flowchart;

	private string _nextScene;

	public void Present(string nextScene)
	{
		var cutscene = Instantiate(this);
		cutscene._nextScene = nextScene;
	}

	private IEnumerator Start()
	{
		_flowchart.ExecuteBlock(_flowchart.selectedBlock);
		while (FungusUtils.IsPlaying(_flowchart))
		{
			yield return null;
		}
		LoadingScreenManager.LoadScene(_nextScene);
		Destroy(gameObject);
	}
}
