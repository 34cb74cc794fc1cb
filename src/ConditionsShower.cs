using UnityEngine;

// The level's objectives and fail conditions in play: a label with each one's summary and, under it, its progress.
public class ConditionsShower : MonoBehaviour
{
	private void Start()
	{
		var run = Guaranteed<CBoard>.Instance.CurrentMatch;
		if (run != null)
		{
			Show(run.Level.Objectives, "Objective");
			Show(run.Level.FailConditions, "FailCondition");
		}
	}

	private void Show(IConditionsCollection conditions, string name)
	{
		foreach (var condition in conditions)
		{
			var summary = Label(name, transform);
			summary.SetLocalizedText(condition.ExplanationCode);
			var progress = Label("Progress", summary.transform);
			System.Action update = () => progress.SetLocalizedText(condition.ProgressCode);
			update();
			condition.OnProgressChanged.Register(update);
		}
	}

	private static tk2dTextMesh Label(string name, Transform parent)
	{
		var label = new GameObject(name).AddComponent<tk2dTextMesh>();
		label.transform.parent = parent;
		return label;
	}
}
