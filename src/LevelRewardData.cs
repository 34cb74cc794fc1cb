using System;
using UnityEngine;

/// <summary>
/// One serialized level reward: gold or fuel of _value, or the quest _quest.
/// </summary>
[Serializable]
public class LevelRewardData {
	public enum ERewardType {
		GOLD,
		FUEL,
		QUEST
	}

	[SerializeField]
	private ERewardType _type;
	[SerializeField]
	private uint _value;
	[SerializeField]
	private QuestDefinition _quest;

	public IReward Build() {
		switch (_type) {
			case ERewardType.FUEL:
				return new FuelReward(_value);
			case ERewardType.QUEST:
				return new QuestReward(_quest);
			default:
				return new GoldReward(_value);
		}
	}
}
