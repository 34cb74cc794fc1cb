/// <summary>
/// An executable view step that exposes a predicted event time.
/// </summary>
public interface IViewDepencency : IExecutable
{
	float EventTimePrediction{ get; }
}
