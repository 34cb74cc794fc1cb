/// <summary>
/// A duration that counts down once per tick event after Start and expires at zero, firing
/// OnExpiration a single time. Start and ForceExpiration ignore repeated calls. Stretch multiplies
/// what is left, so 3 ticks stretched by 2 become 6. A count of zero or less expires on the first
/// tick.
/// </summary>
public class CountTickTriggerDuration : IStartableDuration, ICountableDuration
{
	readonly IEventRegister _tick;
	readonly EventSlot _onExpiration = new EventSlot();
	int _count;

	public CountTickTriggerDuration(ILogicBoard board, IEventRegister tick, int count)
	{
		_tick = tick;
		_count = count;
	}

	public int Count
	{
		get { return _count; }
	}

	public bool IsStarted { get; private set; }
	public bool IsExpired { get; private set; }

	public IEventRegister OnExpiration
	{
		get { return _onExpiration; }
	}

	public string SuccinctTextCode
	{
		get { return "<" + _count; }
	}

	public void Start()
	{
		if (IsStarted)
		{
			return;
		}
		IsStarted = true;
		_tick.Register(Tick);
	}

	public void Stretch(int times)
	{
		_count *= times;
	}

	void Tick()
	{
		if (--_count <= 0)
		{
			ForceExpiration();
		}
	}

	public void ForceExpiration()
	{
		if (IsExpired)
		{
			return;
		}
		IsExpired = true;
		_tick.Unregister(Tick);
		_onExpiration.Trigger();
	}
}
