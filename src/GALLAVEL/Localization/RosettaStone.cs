using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

namespace GALLAVEL.Localization
{
	// Text codes: parts joined by '&'; the first part is the text and the others fill its {0}, {1}...
	// Inside a part, words are codes looked up in the language file and <...> (or a trailing <...) is
	// literal. A code missing from the file reads as itself.
	public static class RosettaStone
	{
		private const string LANGUAGE_FILE = "Localization/Language";

		private static List<string> _cultures;
		private static Dictionary<string, string[]> _texts;
		private static int _currentCultureID;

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
			get
			{
				Load();
				return _currentCultureID;
			}
		}

		// The file is tab separated: the first line is "CODE" and the culture names, each other line a
		// code and its text per culture, with "\n" for a line break.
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
			_currentCultureID = Mathf.Max(_cultures.IndexOf(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName), 0);
		}

		public static string Interpret(string code)
		{
			var parts = new List<string>();
			var literal = false;
			var start = 0;
			for (int i = 0; i < code.Length; i++)
			{
				if (code[i] == '<')
				{
					literal = true;
				}
				else if (code[i] == '>')
				{
					literal = false;
				}
				else if (code[i] == '&' && !literal)
				{
					parts.Add(code.Substring(start, i - start));
					start = i + 1;
				}
			}
			parts.Add(code.Substring(start));

			var text = Sentence(parts[0]);
			if (parts.Count == 1)
			{
				return text;
			}
			var args = new object[parts.Count - 1];
			for (int i = 1; i < parts.Count; i++)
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
			if (code.Length == 0 || !_texts.TryGetValue(code, out cells) || cells.Length <= _currentCultureID + 1)
			{
				return code;
			}
			return cells[_currentCultureID + 1];
		}
	}
}
