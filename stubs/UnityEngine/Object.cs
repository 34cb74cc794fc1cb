// Stand-in for Unity's UnityEngine.Object: names, destruction (a destroyed object equals null), Instantiate and Find.
using System;
using System.Linq;

#pragma warning disable CS0660, CS0661
namespace UnityEngine
{
	public class Object
	{
		internal bool _destroyed;
		string _name;

		public string name
		{
			get { return this is Component c ? c._gameObject?._name : _name; }
			set
			{
				if (!(this is Component c))
					_name = value;
				else if (c._gameObject != null)
					c._gameObject._name = value;
			}
		}

		static bool IsNull(Object o) => ReferenceEquals(o, null) || o._destroyed;

		public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);
		public override string ToString() => name + " (" + GetType().Name + ")";

		public static void Destroy(Object obj)
		{
			if (!IsNull(obj))
				Engine.DestroyLater(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (!IsNull(obj))
				Engine.DestroyNow(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			var go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null)
				go._keep = true;
		}

		public static Object FindObjectOfType(Type type) => Engine.LiveComponents(type).FirstOrDefault();
		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

		public static Object Instantiate(Object original) => Cloner.Clone(original, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Cloner.Clone(original, null, (position, rotation));
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) => Cloner.Clone(original, parent, (position, rotation));
		public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
		public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Cloner.Clone(original, parent, null);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Instantiate((Object)original, position, rotation);
	}
}
