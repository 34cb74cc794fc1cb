/*
 * Places this object every frame on a chosen point of another renderer's world bounds, and because
 * of ExecuteInEditMode this also happens in the editor. The SpriteAlignment value picks fractions
 * along the bounds' x and y. The point takes the bounds' far z face. A per-axis offset, scaled by
 * the parent's world scale, is then added.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MeshAnchor : MonoBehaviour
{
    [SerializeField] Renderer m_renderer;
    [SerializeField] SpriteAlignment m_align;
    /// <summary>
    /// The offset is added after the anchor point is found, so it shifts the result away from the
    /// chosen edge or corner rather than changing which point is used.
    /// </summary>
    [SerializeField] Vector3 _localOffset = Vector3.zero;

    public void Update()
    {
        // With no renderer assigned, the transform keeps whatever position it already has.
        if (m_renderer != null)
            transform.position = GetPosition(m_renderer.bounds, m_align);
    }

    public void SetOffsetX(float offsetX)
    {
        _localOffset.x = offsetX;
    }

    public void SetOffsetY(float offsetY)
    {
        _localOffset.y = offsetY;
    }

    public void SetOffsetZ(float offsetZ)
    {
        _localOffset.z = offsetZ;
    }

    Vector3 GetPosition(Bounds bounds, SpriteAlignment align)
    {

		// Alignments not listed in either switch, such as Custom, leave x and y at 0, which gives
		// the minimum corner.
		float x = 0.0f;
		switch (align)
		{
		case SpriteAlignment.BottomLeft:
    	case SpriteAlignment.LeftCenter:
    	case SpriteAlignment.TopLeft:
			x = 0.0f;
			break;

		case SpriteAlignment.BottomCenter:
    	case SpriteAlignment.Center:
    	case SpriteAlignment.TopCenter:
			x = 0.5f;
			break;

		case SpriteAlignment.BottomRight:
    	case SpriteAlignment.RightCenter:
    	case SpriteAlignment.TopRight:
			x = 1.0f;
			break;
		}

		float y = 0.0f;
		switch (align)
		{
		case SpriteAlignment.BottomLeft:
		case SpriteAlignment.BottomCenter:
		case SpriteAlignment.BottomRight:
			y = 0.0f;
			break;

		case SpriteAlignment.LeftCenter:
		case SpriteAlignment.Center:
		case SpriteAlignment.RightCenter:
			y = 0.5f;
			break;

		case SpriteAlignment.TopLeft:
		case SpriteAlignment.TopCenter:
		case SpriteAlignment.TopRight:
			y = 1.0f;
			break;
		}

        Vector3 localOffset = _localOffset;

        // For example, an offset of (1,0,0) under a parent with lossyScale (2,2,2) becomes (2,0,0)
        // in world units.
        if (this.transform.parent != null)
            localOffset = Vector3.Scale(localOffset, this.transform.parent.lossyScale);

        // For bounds with min (0,0) and size (4,2), TopRight gives (4,2,max.z) and Center gives
        // (2,1,max.z) before the offset is added.
        return localOffset + new Vector3(bounds.min.x + bounds.size.x * x, bounds.min.y + bounds.size.y * y, bounds.max.z);
    }
}
