using System.Collections.Generic;

/// <summary>
/// Generated quests, by id: id n asks a party viking to reach level n + 2. The same id always
/// gives the same quest object.
/// </summary>
public static class DynamicQuest
{
	private const int FIRST_LEVEL = 2;

	private static Dictionary<int, IQuest> _quests = new Dictionary<int, IQuest>();

	public static int Count { get { return 9; } }

	public static IQuest Get(int id)
	{
		IQuest quest;
		if (!_quests.TryGetValue(id, out quest))
		{
			quest = new VikingLevelUpDailyQuestLogic(id + FIRST_LEVEL);
			_quests[id] = quest;
		}
		return quest;
	}
}
