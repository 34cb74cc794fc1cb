/*
 * Pairs a quest capsule with the moment it was completed, as a Unity-serializable record. The
 * one-argument constructor stamps local time from DateTime.Now, and the two-argument constructor
 * stores the time it is given.
 */
using System;

[System.Serializable]
public class CompletedQuestCapsule
{
    [UnityEngine.SerializeField]
    QuestCapsule _quest;
    [UnityEngine.SerializeField]
    DateTime _completionDate;

    public CompletedQuestCapsule()
    {
    }

    public CompletedQuestCapsule(QuestCapsule quest)
    {
        _quest = quest;
        _completionDate = System.DateTime.Now;
    }

    public CompletedQuestCapsule(QuestCapsule quest, DateTime time)
    {
        _quest = quest;
        _completionDate = time;
    }

    public QuestCapsule Quest { get { return _quest; } }

    public DateTime CompletedDateTime { get { return _completionDate; } }
}
