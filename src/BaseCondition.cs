/// <summary>
/// Base for level conditions that binds to one run at a time and announces progress through two
/// event slots. Subclasses subscribe in Register and call TriggerProgressChanged as their state
/// moves, which also fires the completion slot whenever Completed is then true. Snapshot revert and
/// reset go through wrappers that notify listeners afterwards.
/// </summary>
public abstract class BaseCondition : ICondition
{
    IRun _run;

    abstract protected void InternalReset();
    public abstract void TakeSnapshot();
    abstract protected void InternalRevertToSnapshot();
    public abstract void Register(IRun run);
    public abstract void Unregister(IRun run);
    public abstract bool Completed { get; }
    public abstract string ExplanationCode { get; }
    public abstract string ProgressCode { get; }

    CEventSlot _onProgressChanged = new CEventSlot();
    CEventSlot _onCompletion = new CEventSlot();

    protected BaseCondition()
    {
    }

    public IEventRegister OnProgressChanged => _onProgressChanged;
    public IEventRegister OnCompletion => _onCompletion;

    protected void TriggerProgressChanged()
    {
        _onProgressChanged.Trigger();
        if (Completed)
        {
            _onCompletion.Trigger();
        }
    }

    // ICondition
    void ICondition.Init(IRun run)
    {
        // Re-initialising while a run is bound unregisters from the old run first, so the
        // condition is never bound to two runs.
        if (_run != null)
        {
            ((ICondition)this).Finish();
        }
        _run = run;
        Register(_run);
    }

    /// <summary>
    /// _run is cleared, so IsActive is false after Finish and a second Finish does nothing.
    /// </summary>
    void ICondition.Finish()
    {
        if (_run != null)
        {
            Unregister(_run);
            _run = null;
        }
    }

    public void RevertToSnapshotAndTriggerChange(){
        InternalRevertToSnapshot();
        TriggerProgressChanged();
    }

    public void ResetAndTriggerChange(){
        InternalReset();
        TriggerProgressChanged();
    }

    public bool IsActive => _run != null;
}
