/// <summary>
/// Action queued on the board's view stack, with the time it is expected to take.
/// </summary>
public class StackEvent : IViewDepencency
{
	private float _eventTimePrediction;
	private System.Action _action;

	public StackEvent(float eventTimePrediction, System.Action action)
	{
		_eventTimePrediction = eventTimePrediction;
		_action = action;
	}

	public float EventTimePrediction { get { return _eventTimePrediction; } }

	public void Exec()
	{
		_action();
	}
}
