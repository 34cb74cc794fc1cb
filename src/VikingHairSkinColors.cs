/*
 * Holds the customization palettes: plain colors, skin triples and hair pairs. It returns a color
 * for an id and part, and ids wrap around each list. Instance first uses the cached static
 * reference, then Singleton, and if both fail it instantiates the VikingColors resource. Awake
 * keeps the first instance and removes later duplicate components. An inspector flag multiplies
 * the main colors once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class SkinColor
{
	[SerializeField] private Color _base;
	[SerializeField] private Color _multiply;
	[SerializeField] private Color _addtive;

	public Color Base { get { return _base; } }
	public Color Multiply { get { return _multiply; } }
	public Color Addtive { get { return _addtive; } }
}

[Serializable]
public class HairColor
{
	[SerializeField] private Color _base;
	[SerializeField] private Color _multiply;

	public Color Base { get { return _base; } }
	public Color Multiply { get { return _multiply; } }
}

[ExecuteInEditMode]
public class NewVikingColors : MonoBehaviour
{
	[SerializeField] bool _doMultiply = false;
	[SerializeField] float _multiply = 2.0f;
	[SerializeField] private List<Color> _mainColors = new List<Color>();
	[SerializeField] private List<Color> _lightColors = new List<Color>();
	[SerializeField] private List<SkinColor> _skinColors = new List<SkinColor>();
	[SerializeField] private List<HairColor> _hairColors = new List<HairColor>();
	[SerializeField] private List<Color> _ambientColors = new List<Color>();

	private static NewVikingColors _instance;

	/// <summary>
	/// These counts give the number of distinct ids per list, since larger or negative ids wrap
	/// onto the same entries.
	/// </summary>
	public int MainColors { get { return _mainColors.Count; } }
		public int AlternateColors { get { return _mainColors.Count; } }
	public int LightColors { get { return _lightColors.Count; } }
	public int SkinColors { get { return _skinColors.Count; } }
	public int HairColors { get { return _hairColors.Count; } }
	public int AmbientColors { get { return _ambientColors.Count; } }

	public static NewVikingColors Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = Singleton<NewVikingColors>.Instance;

				if(_instance == null)
				{
					// The loaded prefab needs a NewVikingColors component, otherwise GetComponent
					// yields null and Instance returns null.
					GameObject go = (GameObject)Instantiate(Resources.Load("VikingColors"));
					_instance = go.GetComponent<NewVikingColors>();
				}
			}

			return _instance;
		}
	}

	/// <summary>
	/// An empty list returns a new default T, so a Color comes back with all four channels zero and
	/// SkinColor or HairColor holds all-zero colors.
	/// </summary>
	private T GetElement<T> (List<T> list, int id) where T : new()
	{
		if (list.Count == 0)
			return new T();

		int count = list.Count;

		// The double modulo keeps negative ids in range: with 3 entries, id -1 gives (-1 + 3) % 3
		// = 2 and id 7 gives (1 + 3) % 3 = 1.
		return list[(id % count + count) % count];
	}
	
	public Color GetColor(int id, EVikingCutomizationPart part)
	{
		switch(part)
		{
		case EVikingCutomizationPart.Main:
			return GetElement<Color>(_mainColors, id);
		case EVikingCutomizationPart.Alternate:
			return GetElement<Color>(_mainColors, id);
		case EVikingCutomizationPart.Light:
			return GetElement<Color>(_lightColors, id);
		case EVikingCutomizationPart.SkinBase:
			return GetElement<SkinColor>(_skinColors, id).Base;
		case EVikingCutomizationPart.SkinMultiply:
			return GetElement<SkinColor>(_skinColors, id).Multiply;
		case EVikingCutomizationPart.SkinAdditive:
			return GetElement<SkinColor>(_skinColors, id).Addtive;
		case EVikingCutomizationPart.HairBase:
			return GetElement<HairColor>(_hairColors, id).Base;
		case EVikingCutomizationPart.HairMultiply:
			return GetElement<HairColor>(_hairColors, id).Multiply;
		case EVikingCutomizationPart.AmbientLight:
			return GetElement<Color>(_ambientColors, id);
		}
		// Any part not matched above returns white.
		return Color.white;
	}

	void Update()
	{
		// The flag clears itself, so each tick of the checkbox multiplies rgb once and leaves
		// alpha unchanged. With 2.0, red 0.3 becomes 0.6, and repeated ticks compound.
		if (_doMultiply)
		{
			_doMultiply = false;
			for (int i = 0; i < _mainColors.Count; ++i )
			{
				Color c = _mainColors[i];
				c.r *= _multiply;
				c.g *= _multiply;
				c.b *= _multiply;
				_mainColors[i] = c;
			}
		}
	}
	void Awake()
	{
		if(_instance != null && _instance != this)
		{
			// Only this component is destroyed, and the duplicate's GameObject stays in the scene.
			Destroy(this);
			return;
		}

		_instance = this;
		// DontDestroyOnLoad is limited to play mode because Awake also runs in the editor.
		if(Application.isPlaying)
			DontDestroyOnLoad(gameObject);
	}
}
