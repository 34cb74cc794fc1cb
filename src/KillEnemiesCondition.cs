/*
 * Counts every enemy kill reported by the run's enemy-killed relay toward a target, with no filter
 * on the piece. The counter supports snapshot, revert and reset, and the progress text shows the
 * count clamped to the target.
 */
using System;
using GameplayDataProviders;
using UnityEngine;
using Random = System.Random;


public class KillEnemiesCondition : BaseCondition {
    int _enemiesCount;
    int _enemiesToKill;

    int _snapshot;
    
    public KillEnemiesCondition(int kills) {
        _enemiesToKill = kills;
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
        // Once the target is met, later kills are ignored, so this handler stops the count at the
        // target and fires no further progress changes.
        if (Completed) {
            return;
        }
        _enemiesCount ++;
        TriggerProgressChanged();
    }

    public override string ExplanationCode {
        get { return "DEFEAT_ENEMIES_SUMMARY&<" + _enemiesToKill; }
    }

    public override string ProgressCode {
        get {
            var count = Mathf.Clamp(_enemiesCount, 0, _enemiesToKill);
            return string.Format("DEFEAT_ENEMIES_PROGRESS&<{0}>&<{1}>", count, _enemiesToKill);
        }
    }
}
