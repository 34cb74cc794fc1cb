/*
 * Moves a line's widths and colours toward a style over K_BLEND_TIME seconds, while _progress
 * rises from 0 to 1 with each Update. A blend can start from another blend and take its values at
 * that moment, so a new style can take over partway through.
 */
using UnityEngine;

public class LineRendererStyleBlend
{
	const float K_BLEND_TIME = 1f;

	readonly ILineRendererStyle _to;
	readonly float _originScale;
	readonly float _destinationScale;
	readonly Color _originColor;
	readonly Color _destinationColor;
	float _progress;

	public LineRendererStyleBlend(ILineRendererStyle style)
	{
		_to = style;
		// Starting at 1 shows the style at once. The origin fields stay at their defaults, but
		// Lerp at 1 ignores them.
		_progress = 1f;
	}

	public LineRendererStyleBlend(LineRendererStyleBlend from, ILineRendererStyle to)
	{
		_to = to;
		_originScale = from.OriginScale;
		_destinationScale = from.DestinationScale;
		_originColor = from.OriginColor;
		// _progress starts at 0 here, so the line first looks exactly as from did.
		_destinationColor = from.DestinationColor;
	}

	float OriginScale { get { return Mathf.Lerp(_originScale, _to.OriginScale, _progress); } }
	float DestinationScale { get { return Mathf.Lerp(_destinationScale, _to.DestinationScale, _progress); } }
	Color OriginColor { get { return Color.Lerp(_originColor, _to.OriginColor, _progress); } }
	Color DestinationColor { get { return Color.Lerp(_destinationColor, _to.DestinationColor, _progress); } }

	public bool IsBlending
	{
		get { return _progress < 1f; }
	}

	public void Update(float deltaTime)
	{
		// With K_BLEND_TIME at 1, four calls with 0.25 s finish the blend.
		_progress = Mathf.Clamp01(_progress + deltaTime / K_BLEND_TIME);
	}

	public void Apply(LineRenderer line, float originWidth, float destinationWidth)
	{
		// The material switches at once; only scales and colours are blended.
		line.sharedMaterial = _to.PathMaterial;
		line.SetWidth(originWidth * OriginScale, destinationWidth * DestinationScale);
		line.SetColors(OriginColor, DestinationColor);
	}
}
