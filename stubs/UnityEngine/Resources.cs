// Stand-in for Unity's UnityEngine.Resources: views and data from Resources/<path>.json, text from <path>.txt, blank art placeholders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> s_cache = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

		public static Object Load(string path) => Load(path, typeof(Object));
		public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

		public static T[] LoadAll<T>(string path) where T : Object
		{
			var root = Path.Combine(AppContext.BaseDirectory, "Resources");
			var dir = Path.Combine(root, path);
			if (!Directory.Exists(dir))
				return new T[0];
			return Directory.GetFiles(dir, "*.*", SearchOption.AllDirectories)
				.Where(f => f.EndsWith(".json") || f.EndsWith(".txt"))
				.Select(f => Path.ChangeExtension(Path.GetRelativePath(root, f), null).Replace('\\', '/'))
				.OrderBy(p => p, StringComparer.Ordinal)
				.Select(Load<T>).Where(a => a != null).ToArray();
		}

		internal static Object Load(string path, Type type)
		{
			if (!s_cache.TryGetValue(path, out var asset))
			{
				var json = Find(path + ".json");
				var text = Find(path + ".txt");
				if (json != null)
					asset = ViewReader.ReadTemplate(json);
				else if (text != null)
					asset = new TextAsset(File.ReadAllText(text));
				else if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type) || type == typeof(TextAsset) || type.IsAbstract)
					return null;
				else
					asset = (Object)Activator.CreateInstance(type, true);
				asset.name = Path.GetFileNameWithoutExtension(json ?? text ?? path);
				s_cache[path] = asset;
			}
			if (asset is GameObject go && typeof(Component).IsAssignableFrom(type))
				return go.GetComponent(type);
			return type.IsInstanceOfType(asset) ? asset : null;
		}

		// The file at Resources/<path> whatever the case of its letters, as Unity finds it.
		static string Find(string path)
		{
			var root = Path.Combine(AppContext.BaseDirectory, "Resources");
			var options = new EnumerationOptions { MatchCasing = MatchCasing.CaseInsensitive, RecurseSubdirectories = true };
			return Directory.GetFiles(root, Path.GetFileName(path), options)
				.FirstOrDefault(f => string.Equals(Path.GetRelativePath(root, f).Replace('\\', '/'), path, StringComparison.OrdinalIgnoreCase));
		}
	}
}
