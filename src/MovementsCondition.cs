/*
 * Counts movements reported by the run's movement relay toward a limit, and shows how many remain
 * rather than how many were made. The counter can be snapshotted, reverted and reset like the
 * other conditions.
 */
using System;
using GameplayDataProviders;
using UnityEngine;
using Random = System.Random;


public class MovementsCondition : BaseCondition {
    
    int _movementsCounter;
    int _movements;
    
    int _snapshot;

    public MovementsCondition(int movements) {
        _movements = movements;
    }
    
    protected override void InternalReset() {
        _snapshot = _movementsCounter = 0;
    }

    public override void TakeSnapshot() {
        _snapshot = _movementsCounter;
    }

    protected override void InternalRevertToSnapshot() {
        _movementsCounter = _snapshot;
        TriggerProgressChanged();
    }

    public override void Register(IRun run) {
        run.GameEventsRelay.OnMovementExecuted.Register(OnMovement);
    }

    public override void Unregister(IRun run) {
        run.GameEventsRelay.OnMovementExecuted.Unregister(OnMovement);
    }

    public override bool Completed {
        get { return _movementsCounter >= _movements; }
    }

    public void OnMovement() {
        // Counting stops at the limit, so extra movements trigger no progress change.
        if (_movementsCounter >= _movements) {
            return;
        }
        _movementsCounter++;
        TriggerProgressChanged();
    }

    public override string ExplanationCode {
        get { return "MOVIMENTS_CONDITION_SUMMARY&<" + _movements; }
    }

    public override string ProgressCode {
        get {
            // Shows the movements remaining, clamped at zero: a limit of 10 after 3 movements
            // gives 7, and because the counter stops at the limit, the figure bottoms out at 0.
            var count = Mathf.Clamp(_movements - _movementsCounter, 0, _movements);
            return string.Format("MOVIMENTS_CONDITION_PROGRESS&<{0}>", count);
        }
    }
}
