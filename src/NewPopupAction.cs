using UnityEngine;

/// <summary>
/// Shows a popup prefab with the given text until stopped.
/// </summary>
public class NewPopupAction : NewPrefabAction
{
	private string _textCode;

	public NewPopupAction(string textCode, GameObject prefab, ITransformPositionProvider position) : base(prefab, position)
	{
		_textCode = textCode;
	}

	protected override void OnCreated(GameObject instance)
	{
		instance.GetComponentInChildren<tk2dTextMesh>(true).SetLocalizedText(_textCode);
	}
}
