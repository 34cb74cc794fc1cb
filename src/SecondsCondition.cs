/*
 * Adds up elapsed seconds from the run's timer-increase relay toward a whole-second target. It
 * keeps a float total so fractional ticks add up, and the progress text shows the time left as
 * minutes and seconds.
 */
using System;
using GameplayDataProviders;
using UnityEngine;
using Random = System.Random;


public class SecondsCondition : BaseCondition {
    float _secondsCounter;
    int _seconds;

    float _snapshot;

    public SecondsCondition(int seconds) {
        _seconds = seconds;
    }

    protected override void InternalReset() {
        _snapshot = _secondsCounter = 0f;
    }

    public override void TakeSnapshot() {
        _snapshot = _secondsCounter;
    }

    protected override void InternalRevertToSnapshot() {
        _secondsCounter = _snapshot;
        TriggerProgressChanged();
    }

    public override void Register(IRun run) {
        run.GameEventsRelay.OnTimerIncrease.Register(OnTimerUpdated);
    }

    public override void Unregister(IRun run) {
        run.GameEventsRelay.OnTimerIncrease.Unregister(OnTimerUpdated);
    }

    public override bool Completed {
        get { return _secondsCounter >= _seconds; }
    }

    public void OnTimerUpdated(float increaseSeconds) {
        // Additions stop once the target is reached, but the last tick may overshoot it; the clamp
        // in ProgressCode keeps the time left at zero.
        if (_secondsCounter >= _seconds) {
            return;
        }
        _secondsCounter += increaseSeconds;
        TriggerProgressChanged();
    }

    public override string ExplanationCode {
        get { return "SECONDS_CONDITION_SUMMARY&<" + _seconds; }
    }

    public override string ProgressCode {
        get {
            // With a 90-second target and 15.5 seconds counted, 74.5 remain; the int cast
            // truncates this to 74, giving 1 and 14.
            var count = Mathf.Clamp(_seconds - _secondsCounter, 0, _seconds);
            return string.Format("SECONDS_CONDITION_PROGRESS&<{0}:{1}", (int)count / 60, (int)count % 60);
        }
    }
}
