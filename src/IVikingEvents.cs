/// <summary>
/// Groups a viking's events: trait and hat sub-events, attack power acquisition, touch and
/// out-of-mana warnings, attacks and critical hits, potion use, heals, energy recharge, hit
/// escapes, skill deploy and skill mode, walking, skill use by kind, and level finish.
/// </summary>
public interface IVikingEvents {
	IVikingTraitEvents Traits { get; }
	IVikingHatEvents Hats { get; }

	/// <summary>
	/// These two events come before and after attack power is acquired, so listeners can act on
	/// either side.
	/// </summary>
	IEventRegister BeforeAttackPowerAcquire { get; }

	IEventRegister AfterAttackPowerAcquire { get; }
	IEventRegister OnTouch { get; }
	IEventRegister OnOutOfManaWarning { get; }

	IEventRegister OnAttack { get; }
	IEventRegister OnCriticalHit { get; }
	IEventRegister OnLevelFinished{ get; }

	IEventRegister OnPotionUsed { get; }
	IEventRegister OnLifeHeal { get; }
	IEventRegister OnEnergyReacharged { get; }

	IEventRegister OnHitEscape { get; }

	IEventRegister OnSkillDeploy { get;}
	IEventRegister OnSkillModeStart { get; }
	IEventRegister OnSkillModeStop { get; }

	IEventRegister OnWalkStart { get; }
	IEventRegister OnWalkStop { get; }
	IEventRegister OnWalkStep { get; }

	/// <summary>
	/// Skill use is split into basic, enhanced and replacement events, matching the enhancement and
	/// replacement flags on viking data.
	/// </summary>
	IEventRegister OnBasicSkillUsed { get; }
	IEventRegister OnEnhancedSkillUsed { get; }
	IEventRegister OnReplacementSkillUsed { get; }

	IEventRegister BeforeLevelFinished { get; }
}
