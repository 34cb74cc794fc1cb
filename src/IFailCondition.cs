/*
 * Declares a fail condition with active and fail state, a progress event, text codes, and Init and
 * Finish calls.
 */
using UnityEngine;

public interface IFailCondition {

    bool IsActive { get; }
    bool Fail { get; }
    IEventRegister OnProgressChanged { get; }

    string ExplanationCode { get; }
    string ProgressCode { get; }

    void Init(IRun run);
    void Finish();
}
