/*
 * Integer choices for a viking's main, alternate and light colors, skin, hair color and hair type.
 */
using UnityEngine;

public interface IVikingColors {

	int MainColor { get; }
	int AlternateColor { get; }
	int LightColor{ get; }

	int SkinColor { get; }
	int HairColor { get; }
	int HairType { get; }
}
