using System.Collections.Generic;

// The board's durations: game ticks and player moves counted on the events it is given; Forever for statuses.
public class DurationFactory : IDurationFactory
{
	readonly IEventRegister _ticks;
	readonly IEventRegister _moves;
	readonly List<CountTickTriggerDuration> _running = new List<CountTickTriggerDuration>();

	public DurationFactory(IEventRegister ticks, IEventRegister moves)
	{
		_ticks = ticks;
		_moves = moves;
	}

	// A new instance on each read, so listeners do not pile up on a shared one.
	public static IStartableDuration Forever
	{
		get { return new ForeverInstance(); }
	}

	public ICountableDuration GameTicks(int ticks)
	{
		return Count(_ticks, ticks);
	}

	public ICountableDuration PlayerMoves(int moves)
	{
		return Count(_moves, moves);
	}

	// Every running duration ends now.
	public void TimeMachineFoward()
	{
		foreach (var duration in _running.ToArray())
		{
			duration.ForceExpiration();
		}
	}

	// Every running duration lasts times as long from now.
	public void TimeMachineSlow(int times)
	{
		foreach (var duration in _running)
		{
			duration.Stretch(times);
		}
	}

	ICountableDuration Count(IEventRegister tick, int count)
	{
		var duration = new CountTickTriggerDuration(null, tick, count);
		_running.Add(duration);
		duration.OnExpiration.Register(() => _running.Remove(duration));
		duration.Start();
		return duration;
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
