// Stand-in for Unity's UnityEngine.Coroutine, WaitForSeconds and AsyncOperation: what a coroutine can wait on.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Coroutine
	{
		internal readonly MonoBehaviour _owner;
		internal readonly string _methodName;
		internal readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
		internal object _waitOn;
		internal double _resumeTime;
		internal int _resumeFrame;
		internal bool _done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			_owner = owner;
			_methodName = methodName;
			_stack.Push(routine);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float _seconds;

		public WaitForSeconds(float seconds)
		{
			_seconds = seconds;
		}
	}

	/// <summary>
	/// This has no completed event, unlike Unity's AsyncOperation.
	/// </summary>
	public class AsyncOperation
	{
		internal string _scene;
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		public bool allowSceneActivation { get; set; } = true;
	}
}
