/*
 * Base for board pieces: it holds the position, board, life, components, status list and attack
 * semaphore, and raises events when the piece is hit, damaged, moved or given a status. Hit first
 * lets the hit info and an IgnoreDamage component veto the hit. It then clamps the damage to the
 * remaining life, or to zero under a live ShieldStatus, and passes it to the nested life
 * component, which fires death when life reaches zero. AddStatus applies a status, records it and
 * takes it off again when its duration expires, and Has sees only statuses that have not expired.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class LogicPiece : IPiece
{
	readonly EventSlot<IPiece> _onHitTaken = new EventSlot<IPiece>();
	readonly EventSlot<int> _onDamageTaken = new EventSlot<int>();
	readonly EventSlot _onPieceSwapped = new EventSlot();
	readonly EventSlot<IPieceStatusInstance> _onAddStatus = new EventSlot<IPieceStatusInstance>();
	readonly StatusList _status = new StatusList();
	readonly Semaphore _canAttack = new Semaphore();

	/// <summary>
	/// Pieces built without a life get one point, so a single point of damage empties it.
	/// </summary>
	protected LogicPiece(PiecePosition pos, ILogicBoard board) : this(pos, board, 1)
	{
	}

	protected LogicPiece(PiecePosition pos, ILogicBoard board, int life)
	{
		Position = pos;
		Board = board;
		// Max and current life start equal; AddLife later raises both together.
		Life = new LifeComponent(life);
		Components = new PieceComponentContainer(this);
	}

	protected ILogicBoard Board { get; private set; }

	public PiecePosition Position { get; private set; }

	public ILife Life { get; private set; }

	/// <summary>
	/// The same LifeComponent object as Life, seen through the logic-side interface.
	/// </summary>
	ILifeComponent ILogicLifePiece.Life
	{
		get { return Life; }
	}

	public IPieceComponentContainer Components { get; private set; }

	public IPieceStatusContainer Status
	{
		get { return _status; }
	}

	public ISemaphore CanAttack
	{
		get { return _canAttack; }
	}

	public virtual bool IsEmpty { get { return false; } }
	/// <summary>
	/// Anything but an empty cell can be destroyed unless a subclass says otherwise.
	/// </summary>
	public virtual bool IsDestructable { get { return !IsEmpty; } }
	public virtual bool IsViking { get { return false; } }
	public virtual bool IsGold { get { return false; } }
	public virtual bool IsChest { get { return false; } }
	public virtual bool IsTrap { get { return false; } }
	public virtual bool IsMonster { get { return false; } }
	public virtual bool IsBoss { get { return false; } }

	public IEventRegister<IPiece> OnHitTaken { get { return _onHitTaken; } }
	public IEventRegister<int> OnDamageTaken { get { return _onDamageTaken; } }
	public IEventRegister OnPieceSwapped { get { return _onPieceSwapped; } }
	public IEventRegister<IPieceStatusInstance> OnAddStatus { get { return _onAddStatus; } }

	/// <summary>
	/// Only the stored position changes before OnPieceSwapped fires; the board itself is not
	/// touched here.
	/// </summary>
	public void SetPosition(PiecePosition pos)
	{
		Position = pos;
		_onPieceSwapped.Trigger();
	}

	/// <summary>
	/// Pieces do not react to aggressors unless a subclass overrides this, as the beast snail does.
	/// </summary>
	public virtual bool WillReact(IPiece aggressor)
	{
		return false;
	}

	public virtual void React(IPiece aggressor)
	{
	}

	/// <summary>
	/// Empty hook; gold flowers override it to leave a drop.
	/// </summary>
	public virtual void SayGoodbye()
	{
	}

	// Damage is worked out before OnHitTaken fires, so a shield that expires on this hit still absorbs it.
	public virtual IHitResult Hit(IPiece source, IHitInfo hit)
	{
		// A vetoed hit, or a hit on a piece with IgnoreDamage, returns zero power and fires no
		// events. This is how doors and levers are hit without losing life.
		if (!hit.CanHit(this) || Components.Contains<IgnoreDamage>())
		{
			return new HitResult(this, hit.Intensity, 0);
		}
		// Damage never exceeds the remaining life: a 5-intensity hit on 2 life accounts 2, and
		// under a live shield it accounts 0.
		int power = Has<ShieldStatus>() ? 0 : Mathf.Min(hit.Intensity, Life.CurrentLife);
		// Fires for every hit past the veto, even a shielded or zero one, so a viking's counter
		// hit also answers shielded hits.
		_onHitTaken.Trigger(source);
		if (power > 0)
		{
			Life.TakeDamage(power);
			_onDamageTaken.Trigger(power);
		}
		// The result carries both the requested intensity and the damage actually taken.
		return new HitResult(this, hit.Intensity, power);
	}

	public bool AddStatus(IPieceStatus status, IStartableDuration duration)
	{
		// A status that refuses to apply is not recorded, and its duration is not started.
		if (!status.Apply(this))
		{
			return false;
		}
		var instance = new StatusInstance(this, status, duration);
		_status.Add(instance);
		// On expiry the instance leaves the list and the status is undone on this piece.
		duration.OnExpiration.Register(() =>
		{
			_status.Remove(instance);
			status.Remove(this);
		});
		// A duration that is already running is left as it is, not restarted.
		if (!duration.IsStarted)
		{
			duration.Start();
		}
		// Fires after the duration is started, so listeners see it already running.
		_onAddStatus.Trigger(instance);
		return true;
	}

	protected bool Has<T>() where T : IPieceStatus
	{
		// Expired instances still in the list are skipped, so the check holds even before the
		// expiration callback has removed them.
		return _status.Exists(s => s.Valid && s.Status is T);
	}

	/// <summary>
	/// A list that also serves as the public status container.
	/// </summary>
	class StatusList : List<IPieceStatusInstance>, IPieceStatusContainer
	{
	}

	class StatusInstance : IPieceStatusInstance
	{
		readonly IStartableDuration _duration;

		public StatusInstance(IPiece piece, IPieceStatus status, IStartableDuration duration)
		{
			Piece = piece;
			Status = status;
			_duration = duration;
		}

		public IPiece Piece { get; private set; }
		public IPieceStatus Status { get; private set; }

		/// <summary>
		/// Valid for as long as its duration has not expired.
		/// </summary>
		public bool Valid
		{
			get { return !_duration.IsExpired; }
		}

		public IEventRegister OnExpiration
		{
			get { return _duration.OnExpiration; }
		}
	}

	// A level's Vigor: more life for its monsters when the stage is built.
	public void AddLife(int life)
	{
		((LifeComponent)Life).Add(life);
	}

	/// <summary>
	/// Life pool with a cap: Heal and TakeDamage keep current life between 0 and MaxLife, while Add
	/// raises both values.
	/// </summary>
	class LifeComponent : ILife
	{
		readonly EventSlot<int> _onHitTaken = new EventSlot<int>();
		readonly EventSlot<int> _onHeal = new EventSlot<int>();
		readonly EventSlot _onDeath = new EventSlot();

		public LifeComponent(int maxLife)
		{
			MaxLife = maxLife;
			CurrentLife = maxLife;
		}

		public bool IsAlive { get { return CurrentLife > 0; } }
		public int CurrentLife { get; private set; }
		public int MaxLife { get; private set; }

		public IEventRegister<int> OnHitTaken { get { return _onHitTaken; } }
		public IEventRegister<int> OnHeal { get { return _onHeal; } }
		public IEventRegister OnDeath { get { return _onDeath; } }

		/// <summary>
		/// Raises the cap and current life together, so a monster at 3/3 given 2 Vigor becomes 5/5.
		/// </summary>
		public void Add(int life)
		{
			MaxLife += life;
			CurrentLife += life;
		}

		public void Heal(int heal)
		{
			// Clamps to the missing life, so at 4 of 6 a heal of 5 becomes 2. A dead or full piece
			// gets nothing and no OnHeal.
			heal = Mathf.Min(heal, MaxLife - CurrentLife);
			if (!IsAlive || heal <= 0)
			{
				return;
			}
			CurrentLife += heal;
			_onHeal.Trigger(heal);
		}

		public void TakeDamage(int hitPower)
		{
			// Dead pieces and non-positive hits change nothing, so OnDeath fires once, on the hit
			// that empties life.
			if (!IsAlive || hitPower <= 0)
			{
				return;
			}
			// Floored at zero: 3 life hit for 5 ends at 0, but OnHitTaken still reports the full
			// 5.
			CurrentLife = Mathf.Max(0, CurrentLife - hitPower);
			_onHitTaken.Trigger(hitPower);
			if (!IsAlive)
			{
				_onDeath.Trigger();
			}
		}
	}

	// Absorbs every hit while it lasts (see Hit).
	public class ShieldStatus : BaseStatus<LogicPiece>
	{
	}

	/// <summary>
	/// Marker status; LogicVikingPiece doubles its attack while it lasts.
	/// </summary>
	public class SaltStatus : BaseStatus<LogicPiece>
	{
	}

	/// <summary>
	/// Marker status; LogicVikingPiece adds one to its attack while it lasts.
	/// </summary>
	public class VibroAxeStatus : BaseStatus<LogicPiece>
	{
	}
}
