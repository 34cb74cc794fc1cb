using System.Collections;
using GALLAVEL.Localization;
using UnityEngine;

/// <summary>
/// A character that speaks the lines of dialog actions in its balloon. The actor a level's data names is a
/// prefab: its lines are spoken by one instance of it in the scene.
/// </summary>
public class DialogActor : MonoBehaviour
{
	[SerializeField]
	private tk2dTextMesh _balloon;

	private DialogActor _instance;

	public DialogActor Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = Instantiate(this);
			}
			return _instance;
		}
	}

	// Types the line out, pausing at periods; a timed line is then shown for its exhibition time.
	public IEnumerator Say(IDialogLine line)
	{
		var text = RosettaStone.Interpret(line.TextCode);
		_balloon.gameObject.SetActive(true);
		for (var i = 1; i <= text.Length; i++)
		{
			_balloon.text = text.Substring(0, i);
			yield return new WaitForSeconds(text[i - 1] == '.' ? line.PeriodDelay : 1f / line.CharsPerSecond);
		}
		if (line.IsTimed)
		{
			yield return new WaitForSeconds(line.ExhibitionTime);
			Hide();
		}
	}

	public void Hide()
	{
		_balloon.gameObject.SetActive(false);
	}
}
