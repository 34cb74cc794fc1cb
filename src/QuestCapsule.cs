/*
 * Holds a serializable reference to a quest. The reference is either a named QuestDefinition with
 * its main or side type, or an index into DynamicQuest when the name is null. Get, IsValid, Name
 * and Type each branch first on whether the name is set. Named lookups go through GetDef, which
 * returns a NullQuestProvider for any name the managers cannot resolve, so callers still get a
 * quest object.
 */
using UnityEngine;
using System;

[System.Serializable]
public class QuestCapsule : IQuestProvider, IEquatable<QuestCapsule>
{
    [SerializeField]
    int _dynamicID;
    [SerializeField]
    int _questType;
    [SerializeField]
    string _questDefinitionName;

    public QuestCapsule()
    {

    }

    public QuestCapsule(QuestDefinition quest)
    {
        // Main is checked before Side, so a definition present in both lists is stored as Main.
        if (QuestSystem.MainQuests.All.Contains(quest)) _questType = (int)QuestType.Main;
        else if (QuestSystem.SideQuests.All.Contains(quest)) _questType = (int)QuestType.Side;
        _questDefinitionName = quest.name;
    }

    /// <summary>
    /// Leaves the name null, which marks the capsule as dynamic; the parameterless constructor does
    /// the same with index 0.
    /// </summary>
    public QuestCapsule(int dynamicID) { _dynamicID = dynamicID; }

    public bool IsValid
    {
        get
        {
            // For a named capsule this calls GetDef, so an unresolvable one also logs an error
            // each time it is checked.
            if (_questDefinitionName != null)
                return !(GetDef() is NullQuestProvider);
            // A dynamic capsule is valid for 0 <= index < DynamicQuest.Count; with 3 dynamic
            // quests, index 3 is invalid.
            return DynamicQuest.Count > _dynamicID && _dynamicID >= 0;
        }
    }

    /// <summary>
    /// Never returns null: a failed lookup logs an error and yields a NullQuestProvider, so callers
    /// and IsValid detect the failure by its type.
    /// </summary>
    IQuestProvider GetDef()
    {
        IQuestProvider provider = null;
        // Only the Main and Side types are looked up; any other type, including Daily, leaves
        // provider null.
        if (_questType == (int)QuestType.Main)
            provider = QuestSystem.MainQuests.Get(_questDefinitionName);
        else
            if (_questType == (int)QuestType.Side)
            provider = QuestSystem.SideQuests.Get(_questDefinitionName);
        if (provider != null)
            return provider;
        Debug.LogError("Quest saved is invalid = " + Type + " " + Name);

        // The label joins type and name, e.g. type "NULL_TYPE" and name "Foo" give "NULL_TYPE
        // Foo".
        return new NullQuestProvider((Type != string.Empty ? Type + " " : string.Empty) + Name);
    }

    /// <summary>
    /// Null-object provider. Its quest reports completed, not started and progress 0 of 1, and its
    /// Start, Stop and run registration do nothing, so callers can keep treating it as a quest.
    /// </summary>
    public class NullQuestProvider : IQuestProvider
    {
        class NullQuest : IQuest
        {
            string _name;

            public NullQuest(string name) { _name = name; }
            #region IQuest Members

            string IQuest.CodeName
            {
                get { return "<INVALID_QUEST " + _name ?? (string.Empty); }
            }

            string IQuest.Description
            {
                get { return "<INVALID_QUEST_DESCRIPTION " + _name ?? (string.Empty); }
            }

            bool IQuest.IsCompleted
            {
                get { return true; }
            }

            RewardsCollection _rewards = new RewardsCollection();
            IRewardCollection IQuest.Rewards
            {
                get { return _rewards; }
            }

            void IQuest.RegisterRun(IRun run)
            {
            }

            void IQuest.Start()
            {

            }

            void IQuest.Stop()
            {

            }

            void IQuest.UnregisterRun(IRun run)
            {
            }

            bool IQuest.Started
            {
                get { return false; }
            }

            int IQuest.Progress
            {
                get { return 0; }
            }

            int IQuest.Total
            {
                get { return 1; }
            }
            #endregion

        }
        NullQuest _quest;
        public NullQuestProvider(string name)
        {
            _quest = new NullQuest(name);
        }
        #region IQuestProvider Members

        IQuest IQuestProvider.Get
        {
            get { return _quest; }
        }

        #endregion
    }

    public IQuest Get
    {
        get
        {
            if (_questDefinitionName != null)
                return GetDef().Get;
            return DynamicQuest.Get(_dynamicID);
        }
    }

    public string Name
    {
        get
        {
            if (_questDefinitionName != null)
                return _questDefinitionName;
            // An unnamed capsule gets a name built from its index, e.g. index 3 gives
            // "DynamicQuest3".
            return "DynamicQuest" + _dynamicID;
        }
    }

    public string Type
    {
        get
        {
            if (_questDefinitionName != null)
            {
                if (_questType == (int)QuestType.Main)
                    return "Main";
                if (_questType == (int)QuestType.Side)
                    return "Side";
                if (_questType == (int)QuestType.Daily)
                    return "Daily";
                return "NULL_TYPE";
            }
            return string.Empty;
        }
    }

    bool IEquatable<QuestCapsule>.Equals(QuestCapsule other)
    {
        // Named capsules match on definition name alone, whatever their stored type. Unnamed
        // capsules match only another unnamed capsule with the same index. As an explicit
        // implementation, this is reached through IEquatable<QuestCapsule>, as the default
        // equality comparer in generic collections does.
        if (_questDefinitionName != null && other._questDefinitionName == _questDefinitionName) return true;
        return other._questDefinitionName == null && _questDefinitionName == null && other._dynamicID == _dynamicID;
    }

    public override string ToString()
    {
        return Name;
    }
}
