using UnityEngine;

/// <summary>
/// Declares a level condition with active and completed state, a progress event, text codes, Init
/// and Finish calls, and snapshot, revert and reset calls.
/// </summary>
public interface ICondition {
    
    bool IsActive { get; }
    bool Completed { get; }
    IEventRegister OnProgressChanged { get; }

    string ExplanationCode { get; }
    string ProgressCode { get; }

    void Init(IRun run);
    void Finish();

    void TakeSnapshot();
    void RevertToSnapshotAndTriggerChange();
    void ResetAndTriggerChange();
}
