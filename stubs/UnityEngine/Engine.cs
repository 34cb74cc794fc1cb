// Stand-in for the Unity player loop: live objects, lifecycle messages, coroutines, Invoke, destruction, scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		static readonly List<GameObject> s_live = new List<GameObject>();
		static readonly List<Behaviour> s_behaviours = new List<Behaviour>();
		static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
		static readonly List<(MonoBehaviour owner, string method, double time)> s_invokes = new List<(MonoBehaviour, string, double)>();
		static readonly List<Object> s_toDestroy = new List<Object>();
		static readonly Dictionary<(Type, string, int), MethodInfo> s_methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static readonly Dictionary<string, Action> s_scenes = new Dictionary<string, Action>();
		internal static readonly List<AsyncOperation> s_loads = new List<AsyncOperation>();
		internal static string s_activeScene;

		internal static void AddLive(GameObject go) => s_live.Add(go);
		internal static IEnumerable<GameObject> LiveObjects() => s_live.Where(go => !go._destroyed);
		internal static IEnumerable<GameObject> Roots() => LiveObjects().Where(go => go.transform._parent == null);

		internal static IEnumerable<Component> LiveComponents(Type type) =>
			LiveObjects().Where(go => go.activeInHierarchy).SelectMany(go => go._components).Where(type.IsInstanceOfType);

		internal static void GoLive(GameObject go)
		{
			go._asset = false;
			s_live.Add(go);
			s_behaviours.AddRange(go._components.OfType<Behaviour>());
			foreach (var child in go.transform._children)
				GoLive(child._gameObject);
		}

		internal static void ComponentAdded(Component c)
		{
			if (!(c is Behaviour b))
				return;
			s_behaviours.Add(b);
			if (!c._gameObject.activeInHierarchy)
				return;
			b._awoken = true;
			Call(b, "Awake");
			if (b._enabled && c._gameObject.activeInHierarchy && !b._destroyed)
				SetEnabledState(b, true);
		}

		internal static void ActivationChanged(GameObject go, bool active)
		{
			foreach (var b in go._components.OfType<Behaviour>().ToArray())
			{
				if (go.activeInHierarchy != active)
					return;
				if (b._destroyed)
					continue;
				if (active && !b._awoken)
				{
					b._awoken = true;
					Call(b, "Awake");
				}
				if (!b._destroyed && go.activeInHierarchy == active && (b._enabled || !active))
					SetEnabledState(b, active);
			}
			if (!active)
				foreach (var c in s_coroutines)
					if (c._owner._gameObject == go)
						c._done = true;
			foreach (var child in go.transform._children.ToArray())
				if (child._gameObject._activeSelf && go.activeInHierarchy == active)
					ActivationChanged(child._gameObject, active);
		}

		internal static void SetEnabledState(Behaviour b, bool value)
		{
			if (b._onEnableCalled == value)
				return;
			b._onEnableCalled = value;
			Call(b, value ? "OnEnable" : "OnDisable");
		}

		internal static MethodInfo FindMethod(Type type, string name, int argCount)
		{
			if (s_methods.TryGetValue((type, name, argCount), out var found))
				return found;
			for (var t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == argCount && !m.IsGenericMethodDefinition);
			return s_methods[(type, name, argCount)] = found;
		}

		internal static void Call(Component c, string name)
		{
			var m = FindMethod(c.GetType(), name, 0);
			if (m == null)
				return;
			try
			{
				// Any message that returns an IEnumerator starts a coroutine here, including Awake
				// and Update, whereas Unity accepts a coroutine only for some messages such as
				// Start and rejects it for Awake or Update.
				if (m.Invoke(c, null) is IEnumerator routine && c is MonoBehaviour mb)
					StartCoroutine(mb, routine, m.Name);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (!owner._gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine(owner, routine, methodName);
			s_coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			while (!c._done)
			{
				var e = c._stack.Peek();
				bool moved;
				try
				{
					moved = e.MoveNext();
				}
				catch (Exception ex)
				{
					Debug.LogException(ex);
					c._done = true;
					return;
				}
				if (c._done)
					return;
				if (!moved)
				{
					c._stack.Pop();
					c._done = c._stack.Count == 0;
					continue;
				}
				c._waitOn = null;
				c._resumeTime = 0;
				switch (e.Current)
				{
					case IEnumerator inner:
						c._stack.Push(inner);
						continue;
					case WaitForSeconds w:
						c._resumeTime = Time.s_time + w._seconds;
						break;
					case Coroutine _:
					case AsyncOperation _:
						c._waitOn = e.Current;
						break;
				}
				c._resumeFrame = Time.frameCount + 1;
				return;
			}
		}

		static bool Ready(Coroutine c) =>
			c._resumeFrame <= Time.frameCount && Time.s_time + 1e-5 >= c._resumeTime
			&& (c._waitOn is Coroutine w ? w._done : !(c._waitOn is AsyncOperation op) || op.isDone);

		internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
		{
			foreach (var c in s_coroutines)
				if (c._owner == owner && which(c))
					c._done = true;
		}

		internal static void Invoke(MonoBehaviour owner, string method, float time) => s_invokes.Add((owner, method, Time.s_time + time));

		internal static void DestroyLater(Object obj)
		{
			if (!s_toDestroy.Contains(obj))
				s_toDestroy.Add(obj);
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj._destroyed)
				return;
			if ((obj as GameObject ?? (obj as Component)?._gameObject)?._asset == true)
			{
				Debug.LogError("Destroying assets is not permitted to avoid data loss.");
				return;
			}
			if (obj is GameObject go)
			{
				DestroyTree(go);
				go.transform._parent?._children.Remove(go.transform);
			}
			else if (obj is Component c)
			{
				// A Transform is kept without a word, while Unity also refuses to destroy it but
				// logs an error.
				if (c is Transform)
					return;
				Kill(c);
				c._gameObject._components.Remove(c);
			}
			else
				obj._destroyed = true;
		}

		static void DestroyTree(GameObject go)
		{
			foreach (var c in go._components.ToArray())
				Kill(c);
			foreach (var child in go.transform._children.ToArray())
				DestroyTree(child._gameObject);
			go._destroyed = true;
		}

		static void Kill(Component c)
		{
			if (c is Behaviour b)
			{
				SetEnabledState(b, false);
				if (b._awoken)
					Call(b, "OnDestroy");
				if (b is MonoBehaviour mb)
					StopCoroutines(mb, _ => true);
			}
			c._destroyed = true;
		}

		internal static void LoadScenes()
		{
			while (s_loads.Count > 0)
			{
				var op = s_loads[0];
				op.progress = Math.Max(op.progress, 0.9f);
				if (!op.allowSceneActivation)
					return;
				s_loads.RemoveAt(0);
				foreach (var root in Roots().Where(go => !go._keep).ToArray())
					DestroyNow(root);
				s_activeScene = op._scene;
				s_scenes[op._scene]();
				op.progress = 1f;
				op.isDone = true;
			}
		}

		internal static void Frame()
		{
			LoadScenes();
			foreach (var b in s_behaviours.ToArray())
				if (!b._started && !b._destroyed && b is MonoBehaviour && b.isActiveAndEnabled)
				{
					b._started = true;
					Call(b, "Start");
				}
			// There is no FixedUpdate pass, while Unity also calls FixedUpdate on its fixed
			// timestep.
			Each("Update");
			foreach (var c in s_coroutines.ToArray())
				if (!c._done && Ready(c))
					Step(c);
			s_coroutines.RemoveAll(c => c._done);
			foreach (var inv in s_invokes.ToArray())
				if (Time.s_time + 1e-5 >= inv.time)
				{
					s_invokes.Remove(inv);
					if (!inv.owner._destroyed)
						Call(inv.owner, inv.method);
				}
			Each("LateUpdate");
			while (s_toDestroy.Count > 0)
			{
				var list = s_toDestroy.ToArray();
				s_toDestroy.Clear();
				foreach (var obj in list)
					DestroyNow(obj);
			}
			s_live.RemoveAll(go => go._destroyed);
			s_behaviours.RemoveAll(b => b._destroyed);
			Time.frameCount++;
			Time.s_time += Time.deltaTime;
		}

		static void Each(string name)
		{
			foreach (var b in s_behaviours.ToArray())
				if (b._started && !b._destroyed && b.isActiveAndEnabled)
					Call(b, name);
		}

		// As at quitting, every object is disabled and destroyed first.
		internal static void Reset()
		{
			foreach (var root in Roots().ToArray())
				DestroyNow(root);
			foreach (var go in s_live)
			{
				go._destroyed = true;
				foreach (var c in go._components)
					c._destroyed = true;
			}
			s_live.Clear();
			s_behaviours.Clear();
			s_coroutines.Clear();
			s_invokes.Clear();
			s_toDestroy.Clear();
			s_scenes.Clear();
			s_loads.Clear();
			s_activeScene = null;
		}
	}
}
