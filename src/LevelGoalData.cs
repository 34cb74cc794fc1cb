/*
 * Turns a serialized objective into a condition, making a new one on each Build call.
 */
using System;
using UnityEngine;

/// <summary>
/// One serialized level objective; _type picks the condition that _value (and _piece or _id for
/// hunts) configures.
/// </summary>
[Serializable]
public class LevelGoalData {
	/// <summary>
	/// KILL_ENEMIES has no case of its own: Build reaches it, and any value not listed, through
	/// default.
	/// </summary>
	public enum EGoalType {
		KILL_ENEMIES,
		HUNT,
		HUNT_VIP,
		COLLECT_GOLD,
		OPEN_CHESTS,
		ADVANCE_PARTS,
		TURNS,
		SECONDS,
		MOVEMENTS
	}

	[SerializeField]
	private EGoalType _type;
	[SerializeField]
	private int _value;
	/// <summary>
	/// _piece is read only for HUNT and _id only for HUNT_VIP; the other types ignore them.
	/// </summary>
	[SerializeField]
	private PieceUtils.EType _piece;
	[SerializeField]
	private int _id;

	public ICondition Build() {
		switch (_type) {
			case EGoalType.HUNT:
				return new HuntCondition(_value, _piece);
			case EGoalType.HUNT_VIP:
				return new HuntVipCondition(_value, _id);
			case EGoalType.COLLECT_GOLD:
				return new GoldCollectCondition(_value);
			case EGoalType.OPEN_CHESTS:
				return new OpenChestsCondition(_value);
			case EGoalType.ADVANCE_PARTS:
				return new AdvancePartsCondition(_value);
			case EGoalType.TURNS:
				return new TurnsCondition(_value);
			case EGoalType.SECONDS:
				return new SecondsCondition(_value);
			case EGoalType.MOVEMENTS:
				return new MovementsCondition(_value);
			default:
				return new KillEnemiesCondition(_value);
		}
	}
}
