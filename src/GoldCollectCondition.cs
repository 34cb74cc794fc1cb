/*
 * Counts gold gained toward a target. It listens to the party economy's gold-change event, not to
 * anything on the run, so Register and Unregister ignore their run argument. Progress can be
 * snapshotted, reverted and reset, and the count shown is clamped to the target.
 */
using System;
using GameplayDataProviders;
using UnityEngine;
using Random = System.Random;

public class GoldCollectCondition : BaseCondition {
    int _goldCount;
    int _goldToCollect;

    int _snapshot;
    
    public GoldCollectCondition(int goldToCollect) {
        _goldToCollect = goldToCollect;
    }

    public override void TakeSnapshot() {
        _snapshot = _goldCount;
    }

    protected override void InternalRevertToSnapshot() {
        _goldCount = _snapshot;
        TriggerProgressChanged();
    }
    
    protected override void InternalReset() {
        _snapshot = _goldCount = 0;
    }

    public override void Register(IRun run) {
        PartyManager.Party.Economy.OnGoldValueChanged.Register(OnGoldCollected);
    }

    public override void Unregister(IRun run) {
        PartyManager.Party.Economy.OnGoldValueChanged.Unregister(OnGoldCollected);
    }

    public override bool Completed {
        get { return _goldCount >= _goldToCollect; }
    }

    /// <summary>
    /// Changes of zero or less are ignored, and nothing is added once the target is met. One large
    /// gain can still overshoot: at 90 of 100, a gain of 25 gives 115, which is shown as 100.
    /// </summary>
    void OnGoldCollected(int gold) {
        if (gold <= 0 || _goldCount >= _goldToCollect) {
            return;
        }
        _goldCount += gold;
        TriggerProgressChanged();
    }

    public override string ExplanationCode {
        get { return "GOLD_COLLECT_SUMMARY&<" + _goldToCollect; }
    }

    public override string ProgressCode {
        get {
            var count = Mathf.Clamp(_goldCount, 0, _goldToCollect);
            return string.Format("GOLD_COLLECT_PROGRESS&<{0}>&<{1}>", count, _goldToCollect);
        }
    }
}
