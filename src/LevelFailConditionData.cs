using System;
using UnityEngine;

/// <summary>
/// One serialized fail condition: the level is lost once the limit of _type reaches _value.
/// </summary>
[Serializable]
public class LevelFailConditionData {
	public enum EFailType {
		TURNS,
		SECONDS,
		MOVEMENTS
	}

	[SerializeField]
	private EFailType _type;
	[SerializeField]
	private int _value;

	public ICondition Build() {
		switch (_type) {
			case EFailType.SECONDS:
				return new SecondsCondition(_value);
			case EFailType.MOVEMENTS:
				return new MovementsCondition(_value);
			default:
				return new TurnsCondition(_value);
		}
	}
}
