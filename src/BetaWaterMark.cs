/*
 * Keeps one watermark object across scene loads, destroying any later duplicate in Awake.
 */
using UnityEngine;

public class BetaWaterMark : MonoBehaviour 
{
	void Awake () 
	{
		if( _mark != null && _mark != this )
		{
			Destroy(gameObject);
			return;
		}
		_mark = this;
		DontDestroyOnLoad(gameObject);
	}

	private static BetaWaterMark _mark;
}
