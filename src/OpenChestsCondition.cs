/*
 * Counts chests opened, through the run's chest-open relay, toward a target. Snapshot, revert and
 * reset manage the counter, and the progress text pairs the clamped count with the target.
 */
using System;
using GameplayDataProviders;
using UnityEngine;
using Random = System.Random;


public class OpenChestsCondition : BaseCondition {
    int _chestCount;
    int _chestsToOpen;

    int _snapshot;
    
    public OpenChestsCondition(int chestsToCollect) {
        // A target of zero or less makes Completed true from the start.
        _chestsToOpen = chestsToCollect;
    }
    protected override void InternalReset() {
        _snapshot = _chestCount = 0;
    }

    public override void TakeSnapshot() {
        _snapshot = _chestCount;
    }

    protected override void InternalRevertToSnapshot() {
        _chestCount = _snapshot;
        TriggerProgressChanged();
    }

    public override void Register(IRun run) {
        run.GameEventsRelay.OnChestOpen.Register(OnChestOpened);
    }

    public override void Unregister(IRun run) {
        run.GameEventsRelay.OnChestOpen.Unregister(OnChestOpened);
    }

    public override bool Completed {
        get { return _chestCount >= _chestsToOpen; }
    }

    void OnChestOpened(IPiece piece) {
        // The opened piece is not inspected. Every chest-open event counts once until the target
        // is reached; after that, events are ignored and trigger no progress change.
        if (_chestCount >= _chestsToOpen) {
            return;
        }
        _chestCount ++;
        TriggerProgressChanged();
    }

    public override string ExplanationCode {
        get { return "OPEN_CHEST_SUMMARY&<" + _chestsToOpen; }
    }

    public override string ProgressCode {
        get {
            var count = Mathf.Clamp(_chestCount, 0, _chestsToOpen);
            return string.Format("OPEN_CHEST_PROGRESS&<{0}>&<{1}>", count, _chestsToOpen);
        }
    }
}
