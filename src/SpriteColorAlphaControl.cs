using UnityEngine;

// Moves the alpha of the sprites under it towards the value last Set, at _speed per second.
public class SpriteColorAlphaControl : MonoBehaviour
{
	[SerializeField] private float _speed = 2f;

	private float _current = 1f;
	private float _target = 1f;

	public void StartValue(float alpha)
	{
		_current = _target = alpha;
		Apply();
	}

	public void Set(float alpha)
	{
		_target = alpha;
	}

	private void Update()
	{
		if (_current != _target)
		{
			_current = _current < _target ? Mathf.Min(_current + _speed * Time.deltaTime, _target) : Mathf.Max(_current - _speed * Time.deltaTime, _target);
			Apply();
		}
	}

	private void Apply()
	{
		foreach (var sprite in GetComponentsInChildren<SpriteRenderer>(true))
		{
			var color = sprite.color;
			color.a = _current;
			sprite.color = color;
		}
	}
}
