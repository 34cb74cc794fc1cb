/*
 * Reward that unlocks another quest: giving it queues the definition in the main or side quest
 * manager whose list contains it.
 */
using System.Linq;
using UnityEngine;

public class  QuestReward : IReward
{
    QuestDefinition _questDef;
    public QuestReward(QuestDefinition quest)
    {
        _questDef = quest;
    }
    #region IReward Members
    string IReward.Description
    {
        get
        {
            return string.Format("Unlock {0} Quest", _questDef.name);
        }
    }

    void IReward.Give()
    {
        // Main is checked first; a definition found in neither list is not queued, and nothing
        // happens.
        if (QuestSystem.MainQuests.All.Contains(_questDef))
            QuestSystem.MainQuests.AddToQueue(_questDef);
        else
            if (QuestSystem.SideQuests.All.Contains(_questDef))
            QuestSystem.SideQuests.AddToQueue(_questDef);
    }

    #endregion
    public IQuest Quest { get { return _questDef.Get; } }

    public override string ToString()
    {
        return string.Format("QuestReward:" + _questDef.name);
    }
}
