/// <summary>
/// Turns on an animator bool (e.g. "IsPulsing") of a board exit while playing.
/// </summary>
public class LevelExitAction : ILevelAction
{
	private int _exitId;
	private string _boolName;
	private bool _playing;

	public LevelExitAction(int exitId, string boolName)
	{
		_exitId = exitId;
		_boolName = boolName;
	}

	public bool isPlaying { get { return _playing; } }

	public bool RepeatOnRetry { get { return true; } }

	public void Start()
	{
		if (_playing) return;
		_playing = true;
		GameScenarioManager.Current.Guide.AddExitSemaphore(_exitId, _boolName, this);
	}

	public void Stop()
	{
		if (!_playing) return;
		_playing = false;
		GameScenarioManager.Current.Guide.RemoveExitSemaphore(_exitId, _boolName, this);
	}

	public void Destroy()
	{
		Stop();
	}
}
