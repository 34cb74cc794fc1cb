/*
 * Counts kills of the VIP monster with one specific ID toward a target, listening to the run's
 * enemy-killed relay. The counter can be snapshotted, reverted and reset, and the progress text
 * shows the clamped count against the target.
 */
using UnityEngine;

public class HuntVipCondition : BaseCondition {
    int _enemiesCount;
    int _enemiesToKill;
    int _id;
    
    int _snapshot;

    public HuntVipCondition(int kills, int id) {
        _enemiesToKill = kills;
        _id = id;
    }
    protected override void InternalReset() {
        _snapshot = _enemiesCount = 0;
    }

    public override void TakeSnapshot() {
        _snapshot = _enemiesCount;
    }

    protected override void InternalRevertToSnapshot() {
        _enemiesCount = _snapshot;
        TriggerProgressChanged();
    }

    public override void Register(IRun run) {
        run.GameEventsRelay.OnEnemyKilled.Register(OnPieceKilled);
    }

    public override void Unregister(IRun run) {
        run.GameEventsRelay.OnEnemyKilled.Unregister(OnPieceKilled);
    }

    public override bool Completed {
        get { return _enemiesCount >= _enemiesToKill; }
    }

    void OnPieceKilled(IPiece piece) {
        if (Completed) {
            return;
        }
        // Pieces without a VipMonster component return null and are skipped, as are VIPs whose ID
        // differs from the one given to the constructor. The Completed check above stops the
        // counting at the target.
        var vipController = piece.Components.Get<VipMonster>();
        if (vipController == null || vipController.ID != _id) {
            return;
        }
        _enemiesCount ++;
        TriggerProgressChanged();
    }
    
    public override string ExplanationCode {
        get { return "DEFEAT_VIP_SUMMARY&<" + _enemiesToKill; }
    }

    public override string ProgressCode {
        get {
            var count = Mathf.Clamp(_enemiesCount, 0, _enemiesToKill);
            return string.Format("DEFEAT_VIP_PROGRESS&<{0}>&<{1}>", count, _enemiesToKill);
        }
    }
}
