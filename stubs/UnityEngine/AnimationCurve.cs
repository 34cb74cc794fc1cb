// Stand-in for Unity's UnityEngine.AnimationCurve: a two-key curve with flat tangents, clamped outside its keys.
namespace UnityEngine
{
	public class AnimationCurve
	{
		private readonly float _timeStart, _valueStart, _timeEnd, _valueEnd;

		private AnimationCurve(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			_timeStart = timeStart;
			_valueStart = valueStart;
			_timeEnd = timeEnd;
			_valueEnd = valueEnd;
		}

		public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			return new AnimationCurve(timeStart, valueStart, timeEnd, valueEnd);
		}

		public float Evaluate(float time)
		{
			if (_timeEnd == _timeStart)
				return time < _timeStart ? _valueStart : _valueEnd;
			float t = Mathf.Clamp01((time - _timeStart) / (_timeEnd - _timeStart));
			// Hermite with zero tangents at both keys.
			return _valueStart + (_valueEnd - _valueStart) * t * t * (3f - 2f * t);
		}
	}
}
