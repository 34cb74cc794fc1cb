/*
 * Supplies the material, origin and destination scales, and origin and destination colors for
 * drawing a path line.
 */
using UnityEngine;

public interface ILineRendererStyle
{
	Material PathMaterial { get; }

	float OriginScale { get; }
	float DestinationScale { get; }

	Color OriginColor { get; }
	Color DestinationColor { get; }
}
