/*
 * Evaluates a Bezier curve whose control points are the current positions of assigned Transforms,
 * and draws its control polygon and a 30-segment approximation in the scene view. GetPoint copies
 * positions into the reused scratch list _tempPts and collapses it by repeated linear
 * interpolation, so moving a Transform changes the curve on the next call.
 */
using System.Collections.Generic;
using UnityEngine;

public class TransformBezier : MonoBehaviour {

    [SerializeField]
    List<Transform> _points = new List<Transform>();

    List<Vector3> _tempPts = new List<Vector3>();

    List<Vector3> Points {
        get {
            var result = new List<Vector3>();
            foreach (var p in _points)
            {
                if (p != null) {
                    result.Add(p.position);
                }
            }

            return result;
        }
    }


    public Vector3 GetPoint(float percentage) {

        percentage = Mathf.Clamp01(percentage);

        // Existing slots are overwritten and new ones appended, so the scratch list grows only
        // when control points are added.
        for (int i = 0; i < _points.Count; i++)
        {
            Transform p = _points[i];
            if (_tempPts.Count > i)
            {
                _tempPts[i] = p.position;
            }
            else
            {
                _tempPts.Add(p.position);
            }
        }
        // Points left from a longer list are dropped.
        _tempPts.RemoveRange(_points.Count, _tempPts.Count - _points.Count);

        // Each pass blends neighbours and shortens the live range by one; with two points this is
        // a plain lerp, so (0,0,0) and (2,0,0) at 0.25 give (0.5,0,0).
        for (int m = _tempPts.Count - 1; m > 0; m--) {
            for (int i = 0; i < m; i++) {
                _tempPts[i] = _tempPts[i] * (1 - percentage) + _tempPts[i + 1] * percentage;
            }
        }

        return _tempPts.Count == 0 ? Vector3.zero : _tempPts[0];
    }

    void OnDrawGizmos() {

        int count = 30;

        float step = 1.0f / (count);

        for (int i = 1; i < _points.Count; i++)
        {
            Debug.DrawLine(_points[i-1].position, _points[i].position, Color.red);
        }

        for (int i = 0; i <= count; i++)
        {
            float per = i * step;
            // Step is 1/30; the last pass asks for 1 and about 1.033, both clamped to 1, so that
            // segment has zero length.
            Debug.DrawLine(GetPoint(per), GetPoint(per + step), Color.yellow);
        }

    }
}
