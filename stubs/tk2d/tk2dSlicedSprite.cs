// Stand-in for 2D Toolkit's tk2dSlicedSprite: nothing is drawn headless; it keeps its colour and dimensions.
using UnityEngine;

public class tk2dSlicedSprite : MonoBehaviour
{
	public Color color = Color.white;
	public Vector2 dimensions = new Vector2(50f, 50f);
}
