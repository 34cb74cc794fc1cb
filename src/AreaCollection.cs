/*
 * Merges several AreaManager components into one area whose size is the sum of theirs.
 * RandomPosition picks a child with chance proportional to its area. IsInsideProjection is true
 * when any child reports the position inside.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class AreaCollection : IAreaManager
{
    [SerializeField] private List<AreaManager> _areas = new List<AreaManager>();

    public float Area
    {
        get
        {
            float result = 0;
            for (int i = 0; i < _areas.Count; i++)
            {
                result += _areas[i].Area;
            }
            return result;
        }
    }

    public Vector3 RandomPosition()
    {
        float area = Area;
        float value = K10Random.Value * area;
        for (int i = 0; i < _areas.Count; i++)
        {
            AreaManager child = _areas[i];
            value -= child.Area;
            // Example: areas 10 and 30 with value 25 give 25-10=15, then 15-30=-15, so the second
            // child is chosen.
            if (value <= 0)
                return child.RandomPosition();
        }
        // With an empty list the loop never returns, so the origin is returned.
        return Vector3.zero;
    }

    public bool IsInsideProjection(Vector3 position)
    {
        for (int i = 0; i < _areas.Count; i++)
        {
            if (_areas[i].IsInsideProjection(position))
                return true;
        }
        return false;
    }
}
