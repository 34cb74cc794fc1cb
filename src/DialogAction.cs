/// <summary>
/// A dialog line spoken by an actor: typed at CharsPerSecond, pausing PeriodDelay at periods, and
/// shown ExhibitionTime seconds when timed.
/// </summary>
public class DialogAction : ILevelAction, IDialogLine
{
	private DialogActor _actor;

	public DialogAction(DialogActor actor, string textCode, int charsPerSecond, float periodDelay, bool isTimed, float exhibitionTime)
	{
		_actor = actor;
		TextCode = textCode;
		CharsPerSecond = charsPerSecond;
		PeriodDelay = periodDelay;
		IsTimed = isTimed;
		ExhibitionTime = exhibitionTime;
	}

	public string TextCode { get; private set; }
	public int CharsPerSecond { get; private set; }
	public float PeriodDelay { get; private set; }
	public bool IsTimed { get; private set; }
	public float ExhibitionTime { get; private set; }

	public bool isPlaying { get { return false; } }

	public bool RepeatOnRetry { get { return true; } }

	public void Start()
	{
		throw new System.NotImplementedException("dialogs");
	}

	public void Stop()
	{
	}

	public void Destroy()
	{
	}
}
