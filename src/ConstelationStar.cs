/*
 * Tints every sprite under this object, inactive ones included.
 */
using UnityEngine;

public class ConstelationStar : MonoBehaviour
{
	public void SetColor(Color color)
	{
		foreach (var sprite in GetComponentsInChildren<SpriteRenderer>(true))
		{
			sprite.color = color;
		}
	}
}
