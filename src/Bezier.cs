/*
 * Evaluates a Bezier curve of any degree over a set of control points by repeated linear
 * interpolation, and draws it into a LineRenderer or as debug lines. The points enumerable is kept
 * by reference and copied into the scratch list _tempPts on every evaluation, so changes to the
 * source show up on the next call.
 */
using System.Collections.Generic;
using UnityEngine;

public class Bezier {

    IEnumerable<Vector3> _points;
    List<Vector3> _tempPts = new List<Vector3>();

    public Bezier() {
        _points = new List<Vector3>();
    }

    public Bezier(IEnumerable<Vector3> points) {
        SetList(points);
    }

    public void SetList(IEnumerable<Vector3> positions) {
        _points = positions;
    }

    public Vector3 GetPoint(float percentage) {

        percentage = Mathf.Clamp01(percentage);

        _tempPts.Clear();
        _tempPts.AddRange(_points);

        // Each pass blends neighbours and shortens the live range by one, leaving the curve point
        // in index 0. With (0,0,0), (1,0,0), (1,1,0) at 0.5 the first pass gives (0.5,0,0),
        // (1,0.5,0) and the second gives (0.75,0.25,0).
        for (int m = _tempPts.Count - 1; m > 0; m--) {
            for (int i = 0; i < m; i++) {
                _tempPts[i] = _tempPts[i] * (1 - percentage) + _tempPts[i + 1] * percentage;
            }
        }

        return _tempPts.Count == 0 ? Vector3.zero : _tempPts[0];
    }

    public void FillLine(LineRenderer line, float start, float end, int interactions) {

        float percentageDistance = end - start;

        line.SetVertexCount(interactions);
       
        for (int i = 0; i < interactions; i++) {
            // Samples are spread evenly from start to end inclusive; with start 0, end 1 and 5
            // vertices the parameters are 0, 0.25, 0.5, 0.75 and 1.
            line.SetPosition(i, GetPoint(start + percentageDistance * i / (interactions - 1)));
        }

    }

    public void OnDrawGizmos(bool showControlLine, int interactions) {

        if (showControlLine) {

            _tempPts.Clear();
            _tempPts.AddRange(_points);

            
            for (int i = 1; i < _tempPts.Count; i++) {
                Debug.DrawLine(_tempPts[i - 1], _tempPts[i], Color.red);
            }
        }

        float step = 1.0f / (interactions);
        Vector3 currentPoint = GetPoint(0.0f);
        for (int i = 0; i <= interactions; i++)
        {
            float percentage = (i * step);
            // Each segment runs from the previous sample to one step ahead; on the final pass
            // GetPoint clamps both ends to 1, so that segment has zero length.
            Vector3 nextPoint = GetPoint(percentage+step);
            Debug.DrawLine(currentPoint, nextPoint, Color.yellow);

            Vector3 mid = nextPoint - currentPoint;
            Vector3 center = currentPoint + mid * 0.5f;
            Vector3 dir = mid.normalized;
            // A tick rotated 90 degrees about the Z axis marks each segment's midpoint, reaching
            // 0.05 to either side.
            Vector3 tang = Quaternion.Euler(0, 0, 90) * dir * 0.05f;
            Debug.DrawLine(center + tang, center - tang, Color.yellow) ;          

            currentPoint = nextPoint;
        }

        
    }
}
