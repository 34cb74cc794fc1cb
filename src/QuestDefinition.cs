using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A designed quest, loaded from the quest resource folders. Get builds its quest logic once, from
/// _type and _value, with the rewards listed here.
/// </summary>
public class QuestDefinition : MonoBehaviour, IQuestProvider
{
	[SerializeField]
	private EQuestType _type;
	[SerializeField]
	private int _value;
	[SerializeField]
	private List<LevelRewardData> _rewards = new List<LevelRewardData>();

	private BasicQuestLogic _quest;

	public IQuest Get
	{
		get
		{
			if (_quest == null)
			{
				_quest = BuildLogic();
				foreach (var reward in _rewards)
				{
					_quest.AddReward(reward.Build());
				}
			}
			return _quest;
		}
	}

	private BasicQuestLogic BuildLogic()
	{
		switch (_type)
		{
			case EQuestType.VIKING_LEVEL_UP:
				return new VikingLevelUpDailyQuestLogic(_value);
			case EQuestType.COMPLETE_LEVEL:
				return new CompleteLevelQuestLogic(_value);
			case EQuestType.DEFEAT_MONSTERS:
				return new DefeatMonstersQuestLogic(_value);
			case EQuestType.OPEN_CHESTS:
				return new OpenChestsQuestLogic(_value);
			default:
				throw new System.NotImplementedException(_type.ToString());
		}
	}
}
