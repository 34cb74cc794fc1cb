// Stand-in for 2D Toolkit's tk2dTextMesh and tk2dFontData: no mesh is built headless; the text mesh keeps its text, colour and sorting.
using UnityEngine;

public class tk2dFontData : Object
{
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
	public int SortingOrder;

	// Commit builds the mesh from the text; there is no mesh to build headless.
	public void Commit()
	{
	}
}
