/*
 * Models a flat ring between radii _min and _max around the transform, in the plane of its forward
 * and right axes, for random placement.
 */
using UnityEngine;
public class AreaCircumference : AreaManager
{
    [SerializeField] private float _min = 100;
    [SerializeField] private float _max = 200;

    /// <summary>
    /// Outer disc area minus inner disc area, so _min 100 and _max 200 give about 94248.
    /// </summary>
    public override float Area => Mathf.PI * _max * _max - Mathf.PI * _min * _min;

    public override Vector3 RandomPosition()
    {
        float angle = K10Random.Value * Mathf.PI * 2;
        // Range moves from _min toward _max as the random factor goes from 0 to 1.
        float range = _min + K10Random.Value * (_max - _min);

        Transform trans = transform;

        return trans.position + trans.forward * range * Mathf.Cos(angle) + trans.right * range * Mathf.Sin(angle);
    }

    public override bool IsInsideProjection(Vector3 position)
    {
        return false;
    }
}
