/*
 * Sets a text code on a tk2d label, reusing any BaseTextMeshLocalizerTextSetter already on it and
 * adding a TextMeshLocalizerTextSetter only when none exists.
 */
using UnityEngine;

public static class Tk2dExtentions
{
	public static void SetLocalizedText(this tk2dTextMesh label, string textCode)
	{
		BaseTextMeshLocalizerTextSetter setter = label.GetComponent<BaseTextMeshLocalizerTextSetter>();
		if(setter == null)
			setter = label.gameObject.AddComponent<TextMeshLocalizerTextSetter>();
		setter.TextCode = textCode;
	}
}
