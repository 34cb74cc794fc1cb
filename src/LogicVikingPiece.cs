/// <summary>
/// Player piece whose max life and energy come from its data plus party bonuses. Its attack adds
/// party, kill and hat bonuses, then applies the vibro axe and salt statuses. It registers a
/// counter hit on its own OnHitTaken, so any hit that passes LogicPiece's veto, even a fully
/// shielded one, can queue a return hit. One VikingEvents object backs both the listener-facing
/// Events and the trigger-facing Slots.
/// </summary>
public class LogicVikingPiece : LogicPiece, ILogicVikingPiece
{
	/// <summary>
	/// A single object serves listeners and triggers, so both sides share the same slots.
	/// </summary>
	readonly VikingEvents _events = new VikingEvents();

	/// <summary>
	/// Life is fixed here from the data and the party bonus read at construction; later party
	/// changes do not resize it.
	/// </summary>
	public LogicVikingPiece(IVikingData data, PiecePosition pos, ILogicBoard board) : base(pos, board, data.CalculateMaxLife() + PartyManager.Party.PartyLifeBonus)
	{
		Data = data;
		// Energy gets the skill trigger bonus on top of the data's max energy.
		Energy = new EnergyComponent(data.CalculateMaxEnergy() + PartyManager.Party.SkillTriggerBonus);
		// Registered in the constructor, so the counter hit is active from the first hit taken.
		OnHitTaken.Register(HitBack);
	}

	public IVikingData Data { get; private set; }

	/// <summary>
	/// Kept apart from Life; its starting amount is set once in the constructor.
	/// </summary>
	public EnergyComponent Energy { get; private set; }

	public IVikingEvents Events
	{
		get { return _events; }
	}

	// The events' triggers, for the commands the viking takes part in.
	public VikingEvents Slots
	{
		get { return _events; }
	}

	public override bool IsViking
	{
		get { return true; }
	}

	// The monsters it has killed on this board.
	public int Kills { get; set; }

	public int AttackPower
	{
		// Recomputed on every read. For example, base 3, party bonus 1, two kills and a hat bonus
		// of 2 per kill give 3 + 1 + 2 × 2 = 8.
		get { return Data.CalculateAttackPower() + PartyManager.Party.PartyAttackBonus + Kills * HatManager.MyHat(Data).AttackBonusAfterKill; }
	}

	// A vibro axe adds one; salt doubles the attack it lasts for.
	public int CurrentAttackPower
	{
		get
		{
			// The axe is added before salt doubles the sum, so AttackPower 8 with both gives (8 +
			// 1) × 2 = 18.
			var power = AttackPower + (Has<VibroAxeStatus>() ? 1 : 0);
			return Has<SaltStatus>() ? power * 2 : power;
		}
	}

	// Nothing adds a chance bonus on top of the current attack.
	public int MaxAttackBonus
	{
		get { return 0; }
	}

	// The hat's counter hit strikes back whoever hits the viking.
	void HitBack(IPiece attacker)
	{
		// Zero or negative hat damage, or a null attacker, queues nothing.
		var damage = HatManager.MyHat(Data).CounterHitDamage;
		if (damage > 0 && attacker != null)
		{
			// Aimed at the attacker's cell as it stands when this hit lands, since the position is
			// read now.
			Board.GameStack.AddCommand(Board.CommandFactory.CreateHitCommand(this, attacker.Position, HitInfo.DefaultVikingHit(damage), -1));
		}
	}

	public void TriggerOnLifePotionUsed()
	{
		// Both potion helpers fire the shared OnPotionUsed before their kind-specific event.
		_events.OnPotionUsed.Trigger();
		_events.OnLifeHeal.Trigger();
	}

	public void TriggerOnManaPotionUsed()
	{
		_events.OnPotionUsed.Trigger();
		_events.OnEnergyReacharged.Trigger();
	}

	/// <summary>
	/// The public fields are the triggers. The interfaces expose the same slots as registers only,
	/// so code holding IVikingEvents can listen but not trigger.
	/// </summary>
	public class VikingEvents : IVikingEvents, IVikingTraitEvents, IVikingHatEvents
	{
		/// <summary>
		/// Commands trigger these directly; listeners reach the same objects through IVikingEvents.
		/// </summary>
		public readonly EventSlot BeforeAttackPowerAcquire = new EventSlot();
		public readonly EventSlot AfterAttackPowerAcquire = new EventSlot();
		public readonly EventSlot OnTouch = new EventSlot();
		public readonly EventSlot OnOutOfManaWarning = new EventSlot();
		public readonly EventSlot OnAttack = new EventSlot();
		public readonly EventSlot OnCriticalHit = new EventSlot();
		public readonly EventSlot OnLevelFinished = new EventSlot();
		public readonly EventSlot OnPotionUsed = new EventSlot();
		public readonly EventSlot OnLifeHeal = new EventSlot();
		public readonly EventSlot OnEnergyReacharged = new EventSlot();
		public readonly EventSlot OnHitEscape = new EventSlot();
		public readonly EventSlot OnSkillDeploy = new EventSlot();
		public readonly EventSlot OnSkillModeStart = new EventSlot();
		public readonly EventSlot OnSkillModeStop = new EventSlot();
		public readonly EventSlot OnWalkStart = new EventSlot();
		public readonly EventSlot OnWalkStop = new EventSlot();
		public readonly EventSlot OnWalkStep = new EventSlot();
		public readonly EventSlot OnBasicSkillUsed = new EventSlot();
		public readonly EventSlot OnEnhancedSkillUsed = new EventSlot();
		public readonly EventSlot OnReplacementSkillUsed = new EventSlot();
		public readonly EventSlot BeforeLevelFinished = new EventSlot();
		/// <summary>
		/// The trait and hat slots are private and reachable only through the Traits and Hats
		/// views.
		/// </summary>
		readonly EventSlot _lucky = new EventSlot();
		readonly EventSlot _violent = new EventSlot();
		readonly EventSlot _vampire = new EventSlot();
		readonly EventSlot _destined = new EventSlot();
		readonly EventSlot _aegirHerald = new EventSlot();
		readonly EventSlot _ironDevil = new EventSlot();
		readonly EventSlot _masterChef = new EventSlot();

		/// <summary>
		/// Both return this object, seen through the trait or hat interface.
		/// </summary>
		public IVikingTraitEvents Traits { get { return this; } }
		public IVikingHatEvents Hats { get { return this; } }
		IEventRegister IVikingEvents.BeforeAttackPowerAcquire { get { return BeforeAttackPowerAcquire; } }
		IEventRegister IVikingEvents.AfterAttackPowerAcquire { get { return AfterAttackPowerAcquire; } }
		IEventRegister IVikingEvents.OnTouch { get { return OnTouch; } }
		IEventRegister IVikingEvents.OnOutOfManaWarning { get { return OnOutOfManaWarning; } }
		IEventRegister IVikingEvents.OnAttack { get { return OnAttack; } }
		IEventRegister IVikingEvents.OnCriticalHit { get { return OnCriticalHit; } }
		IEventRegister IVikingEvents.OnLevelFinished { get { return OnLevelFinished; } }
		IEventRegister IVikingEvents.OnPotionUsed { get { return OnPotionUsed; } }
		IEventRegister IVikingEvents.OnLifeHeal { get { return OnLifeHeal; } }
		IEventRegister IVikingEvents.OnEnergyReacharged { get { return OnEnergyReacharged; } }
		IEventRegister IVikingEvents.OnHitEscape { get { return OnHitEscape; } }
		IEventRegister IVikingEvents.OnSkillDeploy { get { return OnSkillDeploy; } }
		IEventRegister IVikingEvents.OnSkillModeStart { get { return OnSkillModeStart; } }
		IEventRegister IVikingEvents.OnSkillModeStop { get { return OnSkillModeStop; } }
		IEventRegister IVikingEvents.OnWalkStart { get { return OnWalkStart; } }
		IEventRegister IVikingEvents.OnWalkStop { get { return OnWalkStop; } }
		IEventRegister IVikingEvents.OnWalkStep { get { return OnWalkStep; } }
		IEventRegister IVikingEvents.OnBasicSkillUsed { get { return OnBasicSkillUsed; } }
		IEventRegister IVikingEvents.OnEnhancedSkillUsed { get { return OnEnhancedSkillUsed; } }
		IEventRegister IVikingEvents.OnReplacementSkillUsed { get { return OnReplacementSkillUsed; } }
		IEventRegister IVikingEvents.BeforeLevelFinished { get { return BeforeLevelFinished; } }
		IEventRegister IVikingTraitEvents.Lucky { get { return _lucky; } }
		IEventRegister IVikingTraitEvents.Violent { get { return _violent; } }
		IEventRegister IVikingTraitEvents.Vampire { get { return _vampire; } }
		IEventRegister IVikingTraitEvents.Destined { get { return _destined; } }
		IEventRegister IVikingHatEvents.AegirHerald { get { return _aegirHerald; } }
		IEventRegister IVikingHatEvents.IronDevil { get { return _ironDevil; } }
		IEventRegister IVikingHatEvents.MasterChef { get { return _masterChef; } }
	}
}
