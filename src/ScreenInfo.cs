using UnityEngine;

// One splash screen of SplashScreenController.
[System.Serializable]
public class ScreenInfo
{
	public GameObject m_prefab;
	public Color _inColor = Color.black;
	public Color _backgroundColor = Color.black;
	public Color _outColor = Color.black;
	public int _backgroundId;
	public float m_fadeInTime = 1f;
	public float m_OnScreenTime = 2f;
	public float m_fadeOutTime = 1f;
	public bool _canPreload;
}
