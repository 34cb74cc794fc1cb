// Moves the object along _bezier.
public class TweenBezierPosition : UITweener
{
	public Bezier _bezier;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		transform.position = _bezier.GetPoint(factor);
	}
}
