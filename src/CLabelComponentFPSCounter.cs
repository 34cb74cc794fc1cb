/*
 * Shows the screen resolution and a frames-per-second figure in the attached Text each frame,
 * using a sliding window of recent frame timestamps.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class CLabelComponentFPSCounter : AttachedComponent<Text>
{
	public float m_sampleSecond = 0.5f;
	List<float> m_frame = new List<float>();

	private float accum = 0; // FPS accumulated over the interval
	private int frames = 0;  // Frames drawn over the interval
	public float updateInterval = 0.5F;

	private float timeleft; // Left time for current interval
	private string m_updateFPS;
	private static GameObject _reference;
	public GameObject _parent;

	private string old = string.Empty;

	void Awake()
	{
		GameObject.Destroy(this.gameObject);
	}

	void Update()
	{
		string text = string.Format("({0}x{1})", Screen.width, Screen.height);
		// The FPS figure is the count of timestamps within the last m_sampleSecond divided by that
		// window, so 30 stamps over 0.5 seconds gives 60.00; it is counted before pruning and
		// before this frame's stamp is added.
		text += string.Format("\n{0:F2} FPS", m_frame.Count / m_sampleSecond);

		m_frame.RemoveAll((time) => time < Time.time - m_sampleSecond);
		timeleft -= Time.deltaTime;
		accum += Time.timeScale / Time.deltaTime;
		++frames;

		Attached.text = text + old;

		m_frame.Add(Time.time);
	}
}
