/*
 * Serializable integer ids for a viking's main, alternate, light, skin and hair colours and its
 * hair type, set through the inspector and only read by code.
 */
using UnityEngine;

// Colour ids into NewVikingColors.
[System.Serializable]
public class VikingColors : IVikingColors
{
	[SerializeField] private int _mainColor;
	[SerializeField] private int _alternateColor;
	[SerializeField] private int _lightColor;
	[SerializeField] private int _skinColor;
	[SerializeField] private int _hairColor;
	[SerializeField] private int _hairType;

	public int MainColor { get { return _mainColor; } }
	public int AlternateColor { get { return _alternateColor; } }
	public int LightColor { get { return _lightColor; } }
	public int SkinColor { get { return _skinColor; } }
	public int HairColor { get { return _hairColor; } }
	public int HairType { get { return _hairType; } }
}
