/*
 * Declares a level action with a playing flag, repeat-on-retry flag, start, stop and destroy.
 */
using UnityEngine;

public interface ILevelAction
{
    bool isPlaying { get;}
	bool RepeatOnRetry { get; }
	void Start ();
	void Stop ();
	void Destroy ();
}
