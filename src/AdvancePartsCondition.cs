/*
 * Counts finished stages toward a goal: each OnStageFinish event from the registered run adds one,
 * and Completed holds once the count reaches the goal. The count can be saved and rolled back
 * through _snapshot.
 */
using UnityEngine;

public class AdvancePartsCondition : BaseCondition {
    int _advancesGoal;
    int _advances;

    int _snapshot;
    
    public AdvancePartsCondition(int advances) {
        _advancesGoal = advances;
    }

    public override void TakeSnapshot() {
        _snapshot = _advances;
    }

    protected override void InternalRevertToSnapshot() {
        _advances = _snapshot;
        TriggerProgressChanged();
    }

    protected override void InternalReset() {
        _snapshot = _advances = 0;
    }
    

    public override bool Completed {get{return _advances >= _advancesGoal;}}

    public override string ExplanationCode {
        get { return "ADVANCE_OBJECTIVE_SUMMARY&<" + _advancesGoal; }
    }

    public override string ProgressCode {
        get {
            var count = Mathf.Clamp(_advances, 0, _advancesGoal);
            return string.Format("ADVANCE_OBJECTIVE_PROGRESS&<{0}>&<{1}>", count, _advancesGoal);
        }
    }

    public override void Register(IRun run) {
        // Registering clears the count but leaves _snapshot as it was.
        _advances = 0;
        run.Events.OnStageFinish.Register(StageFinish);
    }
    
    public override void Unregister(IRun run) {
        run.Events.OnStageFinish.Unregister(StageFinish);
    }
    
    /// <summary>
    /// There is no completion guard here, so the count can pass the goal; ProgressCode clamps it,
    /// so 5 advances against a goal of 3 shows 3 of 3.
    /// </summary>
    public void StageFinish(ILevel level) {
        _advances++;
        TriggerProgressChanged();
    }
}
