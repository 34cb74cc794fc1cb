/// <summary>
/// Declares named locks that record who locks and releases them, with a change event per name.
/// </summary>
public interface IFlagSemaphore {

	IEventRegister<string, bool> OnChangeState { get; }

	void Lock(string lockName, object activator);
	void Release (string lockName, object releaser);
	bool Locked (string lockName);
	void Clear ();
}
