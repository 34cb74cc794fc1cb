/*
 * Swaps tk2d fonts for replacement fonts while the current culture is Russian. The first instance
 * to wake keeps its object across scene loads and fills static lookups from its serialized pairs.
 * Any later instance destroys its own object. GetFont returns the original font whenever no pair
 * applies.
 */
using UnityEngine;
using System.Collections.Generic;
using GALLAVEL.Localization;

public class CyrilicFontReplace : MonoBehaviour
{
	[System.Serializable]
	public class FontReplace
	{
		public tk2dFontData Original;
		public tk2dFontData Replace;
	}

	static int _ruId = -1;

	[SerializeField] private List<FontReplace> _fonts = null;

	static CyrilicFontReplace _instance;

	static Dictionary<tk2dFontData, tk2dFontData> _dict = new Dictionary<tk2dFontData, tk2dFontData>();
	static Dictionary<int, tk2dFontData> _nameDict = new Dictionary<int, tk2dFontData>();

	public static tk2dFontData GetFont(tk2dFontData orig)
	{
		if (_ruId == -1)
		{
			// The "ru" index is cached once, with -1 meaning it has not yet been looked up.
			_ruId = RosettaStone.PossibleCultures.IndexOf("ru");
		}

		tk2dFontData result;
		// Fonts are matched by the hash of their name, so a different asset with the same name
		// also gets the replacement.
		if (orig != null && RosettaStone.CurrentCultureID == _ruId && _nameDict.TryGetValue(orig.name.GetHashCode(), out result))
		{
			return result;
		}
		return orig;
	}

	void Awake()
	{
		if (_instance != null && _instance != this)
		{
			Destroy(gameObject);
		}
		else
		{
			_instance = this;
			DontDestroyOnLoad(gameObject);
			_dict.Clear();
			_nameDict.Clear();
			for (var i = 0; i < _fonts.Count; i++)
			{
				var f = _fonts[i];
				_dict[f.Original] = f.Replace;
				_nameDict[f.Original.name.GetHashCode()] = f.Replace;
			}
		}
	}
}
