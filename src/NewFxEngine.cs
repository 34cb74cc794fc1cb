/*
 * Spawns a text effect loaded from Resources at a world position and sets the text code of its
 * child text mesh.
 */
using UnityEngine;

using GALLAVEL;

public class NewFxEngine
{
	public static void FloatingText(string textCode, Vector3 position)
	{
		Object obj = Resources.Load("NewFX/TextFx");
		
		GameObject go = (GameObject)GameObject.Instantiate( obj );
		go.transform.position = position;
		go.GetComponentInChildren<tk2dTextMesh>().SetLocalizedText(textCode);
	}
}
