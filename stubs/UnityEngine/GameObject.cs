// Stand-in for Unity's UnityEngine.GameObject: a node of the scene that holds components and can be (de)activated.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> _components = new List<Component>();
		internal Transform _transform;
		internal bool _activeSelf = true;
		internal bool _asset;
		internal bool _keep;

		public GameObject(string name) : this(name, false) { }

		internal GameObject(string name, bool asset)
		{
			this.name = name;
			_asset = asset;
			_transform = new Transform();
			Attach(_transform);
			if (!asset)
				Engine.AddLive(this);
		}

		public Transform transform => _transform;
		public bool activeSelf => _activeSelf;

		internal bool ActiveChain => _activeSelf && !_destroyed && (_transform._parent == null || _transform._parent._gameObject.ActiveChain);
		internal bool activeInHierarchy => !_asset && ActiveChain;

		public void SetActive(bool value)
		{
			if (_activeSelf == value)
				return;
			bool was = activeInHierarchy;
			_activeSelf = value;
			if (was != activeInHierarchy)
				Engine.ActivationChanged(this, !was);
		}

		internal void Attach(Component c)
		{
			c._gameObject = this;
			_components.Add(c);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		internal Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			Cloner.FillNulls(c, 0);
			Attach(c);
			if (!_asset)
				Engine.ComponentAdded(c);
			return c;
		}

		internal Component GetComponent(Type type) => _components.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public T[] GetComponents<T>() => _components.OfType<T>().ToArray();

		public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var list = new List<T>();
			Collect(list, includeInactive);
			return list.ToArray();
		}

		void Collect<T>(List<T> list, bool includeInactive)
		{
			if (!includeInactive && !ActiveChain)
				return;
			list.AddRange(_components.OfType<T>());
			foreach (var child in _transform._children)
				child._gameObject.Collect(list, includeInactive);
		}

		internal T GetComponentInParent<T>()
		{
			for (var t = _transform; t != null; t = t._parent)
			{
				var c = t._gameObject.GetComponent<T>();
				if (c != null && t._gameObject.ActiveChain)
					return c;
			}
			return default(T);
		}

		public void SendMessage(string methodName)
		{
			if (!activeInHierarchy)
				return;
			// A component without the method is skipped silently, while Unity's default
			// RequireReceiver option logs an error when no component receives the message.
			foreach (var c in _components.ToArray())
				if (c is MonoBehaviour && !c._destroyed)
					Engine.Call(c, methodName);
		}

		/// <summary>
		/// Only an exact name matches here, while Unity's Find also treats a name that contains '/'
		/// as a path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) => Engine.LiveObjects().FirstOrDefault(go => go.name == name && go.activeInHierarchy);
	}
}
