// Stand-in for Unity's Instantiate: clones a hierarchy, copying serialized fields and pointing inner references at the clone.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Cloner
	{
		internal static Object Clone(Object original, Transform parent, (Vector3 position, Quaternion rotation)? at)
		{
			if (original == null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			var map = new Dictionary<Object, Object>();
			var src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null)
			{
				var copy = (Object)New(original.GetType());
				CopyFields(original, copy, map, 0);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var clone = CloneTree(src, map);
			foreach (var pair in map.ToArray())
				if (pair.Key is Component c && !(c is Transform))
					CopyFields(c, pair.Value, map, 0);
			clone.name = src.name + "(Clone)";
			if (parent != null)
				clone.transform.SetParent(parent, false);
			else
			{
				clone.transform.localPosition = src.transform.position;
				clone.transform.localRotation = src.transform.rotation;
			}
			if (at.HasValue)
			{
				clone.transform.position = at.Value.position;
				clone.transform.rotation = at.Value.rotation;
			}
			Engine.GoLive(clone);
			if (clone.activeInHierarchy)
				Engine.ActivationChanged(clone, true);
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name, true) { _activeSelf = src._activeSelf };
			map[src] = go;
			var t = src.transform;
			if (t.GetType() != typeof(Transform))
				ReplaceTransform(go, t.GetType());
			map[t] = go.transform;
			CopyFields(t, go.transform, map, 0);
			go.transform.localPosition = t.localPosition;
			go.transform.localRotation = t.localRotation;
			go.transform.localScale = t.localScale;
			foreach (var c in src._components)
				if (c != t)
				{
					var copy = (Component)New(c.GetType());
					go.Attach(copy);
					map[c] = copy;
					if (c is Behaviour b)
						((Behaviour)copy)._enabled = b._enabled;
				}
			foreach (var child in t._children)
			{
				var ct = CloneTree(child._gameObject, map).transform;
				ct._parent = go.transform;
				go.transform._children.Add(ct);
			}
			return go;
		}

		internal static void ReplaceTransform(GameObject go, Type type)
		{
			var t = (Transform)New(type);
			t._gameObject = go;
			go._components[0] = t;
			go._transform = t;
		}

		internal static object New(Type type) =>
			type.IsValueType || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(type, true)
				: RuntimeHelpers.GetUninitializedObject(type);

		static readonly HashSet<Type> s_engineBases = new HashSet<Type> { typeof(object), typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform) };

		// Unity copies the public and [SerializeField] fields of scripts; the stand-ins' own components keep their whole state.
		internal static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			for (var t = type; t != null && !s_engineBases.Contains(t); t = t.BaseType)
			{
				bool engine = t.Assembly == typeof(Object).Assembly;
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsDefined(typeof(NonSerializedAttribute)) && (engine || !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField)))) && Serializable(f.FieldType))
						yield return f;
			}
		}

		static bool Serializable(Type t)
		{
			// Nested containers such as int[][] or List<List<int>> pass this check, but Unity does
			// not serialize jagged arrays or nested containers.
			if (t.IsArray)
				return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return Serializable(t.GetGenericArguments()[0]);
			// Any value type passes here, while Unity serializes a custom struct only if it
			// carries [Serializable].
			return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
				|| t.IsClass && !t.IsAbstract && !t.IsGenericType && t.IsDefined(typeof(SerializableAttribute), false)
					&& !(t.Namespace ?? "").StartsWith("System") && !typeof(Delegate).IsAssignableFrom(t);
		}

		// Unity's serializer leaves no serialized string, list, array or [Serializable] object of a script null.
		internal static void FillNulls(object o, int depth)
		{
			if (o.GetType().Assembly == typeof(Object).Assembly || depth >= 10)
				return;
			foreach (var f in SerializedFields(o.GetType()))
			{
				var t = f.FieldType;
				if (f.GetValue(o) != null || t.IsValueType || typeof(Object).IsAssignableFrom(t))
					continue;
				var v = t == typeof(string) ? "" : t.IsArray ? Array.CreateInstance(t.GetElementType(), 0) : New(t);
				FillNulls(v, depth + 1);
				f.SetValue(o, v);
			}
		}

		static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth)
		{
			foreach (var f in SerializedFields(src.GetType()))
				f.SetValue(dst, CopyValue(f.GetValue(src), map, depth));
		}

		static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
		{
			switch (v)
			{
				case null:
				case string _:
					return v;
				case Object o:
					return map.TryGetValue(o, out var c) ? c : o;
				case Array a:
					var arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
					for (int i = 0; i < a.Length; i++)
						arr.SetValue(CopyValue(a.GetValue(i), map, depth), i);
					return arr;
				case IList list:
					var copy = (IList)Activator.CreateInstance(list.GetType());
					foreach (var item in list)
						copy.Add(CopyValue(item, map, depth));
					return copy;
			}
			if (v.GetType().IsValueType)
				return v;
			if (depth >= 10)
				return null;
			var n = New(v.GetType());
			CopyFields(v, n, map, depth + 1);
			return n;
		}
	}
}
