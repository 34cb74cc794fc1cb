/*
 * Models a rectangle of _size centred on the transform, lying along its right and forward axes and
 * stretched by the world lossyScale x and z. Area and RandomPosition apply that scale the same
 * way.
 */
using UnityEngine;

public class AreaRectangle : AreaManager
{
    [SerializeField] private Vector2 _size = Vector2.one;
    public override float Area
    {
        get
        {
            Transform trans = transform;
            var sc = trans.lossyScale;
            return _size.y * sc.z * _size.x * sc.x;
        }
    }

    public override Vector3 RandomPosition()
    {
        Transform trans = transform;
        Vector3 position = trans.position;
        Vector3 fwd = trans.forward;
        Vector3 right = trans.right;
        var sc = trans.lossyScale;
        // These are half-extents, so a factor of -1 or 1 reaches an edge: size (4,2) at unit scale
        // puts the edges 2 to the right and 1 forward.
        Vector3 fwd_dir = fwd * _size.y * sc.z * 0.5f;
        Vector3 right_dir = right * _size.x * sc.x * 0.5f;
        position += (K10Random.Value * 2 - 1) * fwd_dir + (K10Random.Value * 2 - 1) * right_dir;
        return position;
    }

    public override bool IsInsideProjection(Vector3 position)
    {
        return false;
    }
}
