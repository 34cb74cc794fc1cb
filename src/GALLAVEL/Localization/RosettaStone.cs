using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace GALLAVEL.Localization
{
	// Text codes: parts joined by '&'; the first part is the text and the others fill its {0}, {1}...
	// Inside a part, <...> (or a '<' left open to the end of the part) is literal and the rest are codes
	// looked up in the language file, e.g. "GR<->NC<5" is colour GR, "-", colour NC, "5"; a stray '>'
	// outside one is dropped. A code missing from the file reads as itself.
	public static class RosettaStone
	{
		private const string LANGUAGE_FILE = "Localization/Language";
		// The chosen culture's ID, kept in PlayerPrefs; none means the first culture of the file (en).
		private const string CULTURE_KEY = "CultureID";

		private static List<string> _cultures;
		private static Dictionary<string, string[]> _texts;

		public static List<string> PossibleCultures
		{
			get
			{
				Load();
				return _cultures;
			}
		}

		public static int CurrentCultureID
		{
			get { return PlayerPrefs.GetInt(CULTURE_KEY, 0); }
		}

		// The file is tab separated: the first line is "CODE" and the culture names, each other line a
		// code and its text per culture, with "\n" for a line break. A missing or empty text reads as
		// the first culture's.
		private static void Load()
		{
			if (_texts != null)
			{
				return;
			}
			var lines = Resources.Load<TextAsset>(LANGUAGE_FILE).text.Replace("\r", "").Split('\n');
			_cultures = new List<string>(lines[0].Split('\t'));
			_cultures.RemoveAt(0);
			_texts = new Dictionary<string, string[]>();
			for (int i = 1; i < lines.Length; i++)
			{
				var cells = lines[i].Replace("\\n", "\n").Split('\t');
				if (cells[0].Length > 0)
				{
					_texts[cells[0]] = cells;
				}
			}
		}

		public static string Interpret(string code)
		{
			var parts = code.Split('&');
			var text = Sentence(parts[0]);
			if (parts.Length == 1)
			{
				return text;
			}
			var args = new object[parts.Length - 1];
			for (int i = 1; i < parts.Length; i++)
			{
				args[i - 1] = Sentence(parts[i]);
			}
			return string.Format(text, args);
		}

		private static string Sentence(string part)
		{
			var result = new StringBuilder();
			var i = 0;
			while (i < part.Length)
			{
				var open = part.IndexOf('<', i);
				var end = open < 0 ? part.Length : open;
				result.Append(Lookup(part.Substring(i, end - i).Replace(">", "")));
				if (open < 0)
				{
					break;
				}
				var close = part.IndexOf('>', open + 1);
				if (close < 0)
				{
					close = part.Length;
				}
				result.Append(part, open + 1, close - open - 1);
				i = close + 1;
			}
			return result.ToString();
		}

		private static string Lookup(string code)
		{
			Load();
			string[] cells;
			if (code.Length == 0 || !_texts.TryGetValue(code, out cells))
			{
				return code;
			}
			var id = CurrentCultureID + 1;
			return id < cells.Length && cells[id].Length > 0 ? cells[id] : cells.Length > 1 ? cells[1] : code;
		}
	}
}
