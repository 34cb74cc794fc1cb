public static class DurationFactory
{
	// A new instance on each read, so listeners do not pile up on a shared one.
	public static IStartableDuration Forever
	{
		get { return new ForeverInstance(); }
	}

	class ForeverInstance : IStartableDuration
	{
		readonly EventSlot _onExpiration = new EventSlot();

		public bool IsStarted { get; private set; }
		public bool IsExpired { get; private set; }

		public IEventRegister OnExpiration
		{
			get { return _onExpiration; }
		}

		public string SuccinctTextCode
		{
			get { return string.Empty; }
		}

		public void Start()
		{
			IsStarted = true;
		}

		public void ForceExpiration()
		{
			if (IsExpired)
			{
				return;
			}
			IsExpired = true;
			_onExpiration.Trigger();
		}
	}

	public class AttackCountInstance : CountTickTriggerDuration
	{
		public AttackCountInstance(int attacks, LogicVikingPiece viking) : base(null, viking.Events.OnAttack, attacks)
		{
		}
	}
}
