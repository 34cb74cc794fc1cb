/*
 * Counts kills of one piece type toward a target, using the run's enemy-killed relay, and compares
 * each kill's type through PieceUtils.ToEnum. Snapshot, revert and reset move the counter, and the
 * progress text carries the type name next to the clamped count.
 */
using UnityEngine;

public class HuntCondition : BaseCondition {
    int _enemiesCount;
    int _enemiesToKill;
    PieceUtils.EType _pieceType;
    
    int _snapshot;

    public HuntCondition(int kills, PieceUtils.EType pieceType) {
        _enemiesToKill = kills;
        _pieceType = pieceType;
    }
    
    public override void TakeSnapshot() {
        _snapshot = _enemiesCount;
    }

    protected override void InternalRevertToSnapshot() {
        _enemiesCount = _snapshot;
        TriggerProgressChanged();
    }
    
    protected override void InternalReset() {
        _snapshot = _enemiesCount = 0;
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
        // Completion is checked first, so once the target is met, further matching kills are not
        // counted and trigger no progress change.
        if (Completed || PieceUtils.ToEnum(piece) != _pieceType) {
            return;
        }
        _enemiesCount++;
        TriggerProgressChanged();
    }

    public override string ExplanationCode {
        // The piece type name is appended after a separating ampersand.
        get { return "DEFEAT_SPECIFIC_SUMMARY&<" + _enemiesToKill + "&" + _pieceType.ToString(); }
    }

    public override string ProgressCode {
        get {
            var count = Mathf.Clamp(_enemiesCount, 0, _enemiesToKill);
            return string.Format("DEFEAT_SPECIFIC_PROGRESS&{0}&<{1}>&<{2}>",_pieceType.ToString(), count, _enemiesToKill);
        }
    }
}
