using UnityEngine;

/// <summary>
/// Shows a floating message at the given position (the origin when there is none).
/// </summary>
public class MessageAction : ILevelAction
{
	private string _textCode;
	private ITransformPositionProvider _position;

	public MessageAction(string textCode, ITransformPositionProvider position)
	{
		_textCode = textCode;
		_position = position;
	}

	public bool isPlaying { get { return false; } }

	public bool RepeatOnRetry { get { return true; } }

	public void Start()
	{
		var position = _position != null ? _position.Position : null;
		NewFxEngine.FloatingText(_textCode, position ?? Vector3.zero);
	}

	public void Stop()
	{
	}

	public void Destroy()
	{
	}
}
