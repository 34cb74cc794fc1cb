/*
 * A named music track with intro and loop clips, a caching flag, and equality against other music
 * data.
 */
using System;
using UnityEngine;

public interface IMusicData : IEquatable<IMusicData>
{
	AudioClip Intro { get; }

	AudioClip Loop { get; }

	bool CacheExecution { get; }

	string Name { get; }
}
