using System;
using UnityEngine;

/// <summary>
/// One serialized level reward: gold or fuel of _value, the quest _quest, a hat of rank _value, the item
/// _value of ItemFactory.AllItems, or the ship upgrade _value (0 the mystery detector, else the super one).
/// </summary>
[Serializable]
public class LevelRewardData {
	public enum ERewardType {
		GOLD,
		FUEL,
		QUEST,
		HAT,
		ITEM,
		SHIP_UPGRADE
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
			case ERewardType.HAT:
				return new HatReward((int)_value);
			case ERewardType.ITEM:
				return new ItemReward(ItemFactory.AllItems[(int)_value]);
			case ERewardType.SHIP_UPGRADE:
				return new ShipUpgradeReward(_value == 0 ? ShipUpgradeFactory.MysteryDetector : ShipUpgradeFactory.SuperMysteryDetector);
			default:
				return new GoldReward(_value);
		}
	}
}
