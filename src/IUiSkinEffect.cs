/*
 * Applies a skin effect to a UI maskable graphic.
 */
using UnityEngine;
using UnityEngine.UI;

public interface IUiSkinEffect
{
	void Apply (MaskableGraphic graphic);
}
