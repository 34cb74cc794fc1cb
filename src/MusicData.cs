/*
 * Holds a track's serialized clips, name and caching flag behind read-only properties, and
 * compares tracks by their clips.
 */
using UnityEngine;

// A music track: Intro plays once, then Loop repeats.
[System.Serializable]
public class MusicData : IMusicData
{
	[SerializeField] private string _name;
	[SerializeField] private AudioClip _intro;
	[SerializeField] private AudioClip _loop;
	[SerializeField] private bool _cacheExecution;

	public AudioClip Intro { get { return _intro; } }
	public AudioClip Loop { get { return _loop; } }
	public bool CacheExecution { get { return _cacheExecution; } }
	public string Name { get { return _name; } }

	/// <summary>
	/// Name and CacheExecution are ignored here, so two tracks with the same intro and loop clips
	/// are equal even with different names.
	/// </summary>
	public bool Equals(IMusicData other)
	{
		return other != null && other.Intro == _intro && other.Loop == _loop;
	}
}
