/*
 * Plays a random clip more often the faster XP grows. Speed is normalised between the min and max
 * speeds, shaped by a power curve, and mapped to an interval running from the max down to the min.
 */
using UnityEngine;

[System.Serializable]
public class XpGrowSFX
{
    [SerializeField]
    RandomClipFX _sfx;
    float _lastPlay;
    [SerializeField]
    float _minInterval = 0.1f;
    [SerializeField]
    float _maxInterval = 1;
    [SerializeField]
    float _maxSpeed = 1;
    [SerializeField]
    float _minSpeed = .01f;
    [SerializeField]
    float _functionPower = .5f;

    public void Update(float speed)
    {
        Update(speed, Vector3.zero);
    }
    public void Update(float speed, Vector3 pos)
    {
        // Below the minimum speed, nothing plays.
        if (speed < _minSpeed) return;

        float progress = Mathf.Clamp01((speed - _minSpeed) / (_maxSpeed - _minSpeed));
        progress = Mathf.Pow(progress, _functionPower);
        // For example, progress 0.25 with power 0.5 becomes 0.5, which gives an interval of 0.55.
        float interval = _maxInterval + progress * (_minInterval - _maxInterval);

        // Unscaled time keeps the spacing the same when timeScale changes.
        if (_lastPlay + interval < Time.unscaledTime)
        {
            _sfx.PlaySomeClip(pos);
            _lastPlay = Time.unscaledTime;
        }
    }
}
