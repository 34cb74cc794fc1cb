/*
 * Counts turns from the run's turn relay toward a limit and reports how many turns remain. Its
 * handler is named OnMovement but is wired to OnTurnExecuted.
 */
using UnityEngine;

public class TurnsCondition : BaseCondition {
    int _turnsCounter;
    int _turns;
    
    int _snapshot;

    public TurnsCondition(int turns) {
        _turns = turns;
    }
    
    protected override void InternalReset() {
        _snapshot = _turnsCounter = 0;
    }

    public override void TakeSnapshot() {
        _snapshot = _turnsCounter;
    }

    protected override void InternalRevertToSnapshot() {
        _turnsCounter = _snapshot;
        TriggerProgressChanged();
    }

    public override void Register(IRun run) {
        run.GameEventsRelay.OnTurnExecuted.Register(OnMovement);
    }

    public override void Unregister(IRun run) {
        run.GameEventsRelay.OnTurnExecuted.Unregister(OnMovement);
    }

    public override bool Completed {
        get { return _turnsCounter >= _turns; }
    }

    public void OnMovement() {
        // Counting stops at the limit, so later turns trigger no progress change.
        if (_turnsCounter >= _turns) {
            return;
        }
        _turnsCounter++;
        TriggerProgressChanged();
    }

    public override string ExplanationCode {
        get { return "TURNS_CONDITION_SUMMARY&<" + _turns; }
    }

    public override string ProgressCode {
        get {
            // Turns remaining, never below zero: a limit of 5 after 2 turns gives 3.
            var count = Mathf.Clamp(_turns - _turnsCounter, 0, _turns);
            return string.Format("TURNS_CONDITION_PROGRESS&<{0}>", count);
        }
    }
}
