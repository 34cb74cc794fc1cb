// Stand-in for Unity's UnityEngine.Behaviour: a component that can be enabled; OnEnable/OnDisable follow the flag.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		internal bool _enabled = true;
		internal bool _onEnableCalled;
		internal bool _started;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value)
					return;
				_enabled = value;
				if (_awoken && _gameObject.activeInHierarchy && !_destroyed)
					Engine.SetEnabledState(this, value);
			}
		}

		public bool isActiveAndEnabled => _enabled && _gameObject.activeInHierarchy;
	}
}
