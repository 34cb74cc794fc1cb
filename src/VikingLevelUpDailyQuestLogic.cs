/*
 * Daily-quest logic that completes when any viking in the party levels up past a target level.
 * Start subscribes to party hires and to each pooled viking's level changes, and tracks those
 * vikings in _registers. Stop removes every subscription and clears the list, so the logic can be
 * started again.
 */
using System.Collections.Generic;

public class VikingLevelUpDailyQuestLogic : BasicQuestLogic
{
    int _desiredLevel;
    List<IVikingData> _registers = new List<IVikingData>();


    public VikingLevelUpDailyQuestLogic(int level)
    {
        _desiredLevel = level;
    }

    int CloserLevel()
    {
        var party = PartyManager.Party;
        var pool = party.Pool;
        int current = 0;
        for (int i = 0; i < pool.Count; i++)
        {
            var viking = pool[i];
            var lvl = viking.CalculateLevel();
            // Progress is the highest level still below the target. With target 10 and levels 4, 7
            // and 12 this returns 7; it returns 0 when no level is below the target.
            if (current < lvl && lvl < _desiredLevel)
                current = lvl;
        }
        return current;
    }

    public override int Progress
    {
        get { return IsCompleted ? _desiredLevel : CloserLevel(); }
    }

    public override int Total
    {
        get { return _desiredLevel; }
    }

    void HireViking(IVikingData data)
    {
        Register(data);
    }

    void LevelUp(int newlevel, int oldLevel)
    {
        // Completes only on a crossing: with target 5, a change from 4 to 6 completes, but 5 to 6
        // does not, because the viking had already reached it.
        if (_desiredLevel > oldLevel && _desiredLevel <= newlevel)
            _persistentData.IsCompleted = true;
    }

    bool Register(IVikingData data)
    {
        // Prevents a double subscription when a viking is both in the pool and reported as hired.
        if (_registers.Contains(data))
            return false;
        _registers.Add(data);
        data.OnLevelChanged.Register(LevelUp);
        return true;
    }

    public override void Start()
    {
        base.Start();
        var party = PartyManager.Party;
        party.OnVikingHire.Register(HireViking);
        var pool = party.Pool;
        for (int i = 0; i < pool.Count; i++)
        {
            var viking = pool[i];
            Register(viking);
        }
    }

    public override void Stop()
    {
        base.Stop();

        PartyManager.Party.OnVikingHire.Unregister(HireViking);
        for (int i = 0; i < _registers.Count; i++)
        {
            var viking = _registers[i];
            viking.OnLevelChanged.Unregister(LevelUp);
        }
        _registers.Clear();
    }

    public override string ToString()
    {
        return string.Format("Reach Level {0}", _desiredLevel);
    }

    public override string Description
    {
        get
        {
            return base.Description + "&<" + _desiredLevel;
        }
    }
}
