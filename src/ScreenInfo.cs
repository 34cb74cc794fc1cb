/*
 * Inspector-serialized data for one screen: a prefab, three colours, a background id, three phase
 * durations and a preload flag.
 */
using UnityEngine;

// One splash screen of SplashScreenController.
[System.Serializable]
public class ScreenInfo
{
	public GameObject m_prefab;
	public Color _inColor;
	public Color _backgroundColor;
	public Color _outColor;
	public int _backgroundId;
	public float m_fadeInTime;
	public float m_OnScreenTime;
	public float m_fadeOutTime;
	public bool _canPreload;
}
