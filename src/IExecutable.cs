/*
 * Declares a single Exec operation for deferred or queued work.
 */
using UnityEngine;

public interface IExecutable
{
	void Exec();
}
