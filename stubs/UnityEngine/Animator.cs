// Stand-in for Unity's UnityEngine.Animator: keeps the parameters the scripts set; with no state machine headless, the current state is the last trigger set ("" before any).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		private readonly Dictionary<string, bool> _bools = new Dictionary<string, bool>();
		private string _state = "";

		public void SetBool(string name, bool value)
		{
			_bools[name] = value;
		}

		public bool GetBool(string name)
		{
			bool value;
			return _bools.TryGetValue(name, out value) && value;
		}

		public void SetTrigger(string name)
		{
			_state = name;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo(_state);
		}

		// FNV-1a: the same name always gives the same hash.
		public static int StringToHash(string name)
		{
			uint hash = 2166136261;
			foreach (char c in name)
				hash = (hash ^ c) * 16777619;
			return (int)hash;
		}
	}

	public struct AnimatorStateInfo
	{
		private const string BaseLayer = "Base Layer.";
		private readonly string _name;

		internal AnimatorStateInfo(string name)
		{
			_name = name;
		}

		public int nameHash { get { return Animator.StringToHash(BaseLayer + _name); } }

		public bool IsName(string name)
		{
			return name == _name || name == BaseLayer + _name;
		}
	}
}
