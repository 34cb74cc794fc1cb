/*
 * LoadPartList collects every child SpriteRenderer, inactive ones included, whose object name
 * parses as a part. SetColors then recolours only that cached list, so LoadPartList must run
 * before SetColors and again whenever the child sprites change.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// Tints the sprites of a viking model: a sprite whose object is named after an
// EVikingCutomizationPart takes that part's colour from NewVikingColors.
public class NewVikingCustomization : MonoBehaviour
{
	private List<KeyValuePair<SpriteRenderer, EVikingCutomizationPart>> _parts = new List<KeyValuePair<SpriteRenderer, EVikingCutomizationPart>>();

	public void LoadPartList()
	{
		_parts.Clear();
		foreach (var sprite in GetComponentsInChildren<SpriteRenderer>(true))
		{
			EVikingCutomizationPart part;
			// Enum.TryParse without the ignore-case flag is case-sensitive, so the object name
			// must match the member name exactly.
			if (Enum.TryParse(sprite.gameObject.name, out part))
			{
				_parts.Add(new KeyValuePair<SpriteRenderer, EVikingCutomizationPart>(sprite, part));
			}
		}
	}

	public void SetColors(IVikingColors colors)
	{
		var palette = NewVikingColors.Instance;
		foreach (var part in _parts)
		{
			// The palette gets both the colour index and the part.
			part.Key.color = palette.GetColor(ColorId(colors, part.Value), part.Value);
		}
	}

	/// <summary>
	/// HairBase and HairMultiply share the hair colour, and every part not named in the cases falls
	/// back to SkinColor.
	/// </summary>
	private static int ColorId(IVikingColors colors, EVikingCutomizationPart part)
	{
		switch (part)
		{
			case EVikingCutomizationPart.Main:
				return colors.MainColor;
			case EVikingCutomizationPart.Alternate:
				return colors.AlternateColor;
			case EVikingCutomizationPart.Light:
				return colors.LightColor;
			case EVikingCutomizationPart.HairBase:
			case EVikingCutomizationPart.HairMultiply:
				return colors.HairColor;
			default:
				return colors.SkinColor;
		}
	}
}
