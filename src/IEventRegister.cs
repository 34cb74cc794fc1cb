/*
 * Declares listener registration at four arities; each level inherits the ones below it, so a
 * typed register also accepts listeners with fewer arguments, down to parameterless ones. Every
 * listener can be given either as an IEventTrigger or as a plain Action delegate.
 */
using System;

public interface IEventRegister
{
	void Register (IEventTrigger listener);
	/// <summary>
	/// Unregister returns a bool, unlike Register.
	/// </summary>
	bool Unregister (IEventTrigger listener);

    void Register(Action listener);
	bool Unregister (Action listener);
}

/// <summary>
/// The single-argument form adds IEventTrigger&lt;T&gt; and Action&lt;T&gt; listeners.
/// </summary>
public interface IEventRegister<T> : IEventRegister
{
	void Register (IEventTrigger<T> listener);
	bool Unregister (IEventTrigger<T> listener);

    void Register(Action<T> listener);
    bool Unregister(Action<T> listener);
}

public interface IEventRegister<T, K> : IEventRegister<T>, IEventRegister
{
	void Register (IEventTrigger<T, K> listener);
	bool Unregister (IEventTrigger<T, K> listener);

    void Register(Action<T, K> listener);
    bool Unregister(Action<T, K> listener);
}

/// <summary>
/// The three-argument form inherits the two-argument form directly, and through it the rest.
/// </summary>
public interface IEventRegister<T, K, L> : IEventRegister<T, K>
{
	void Register (IEventTrigger<T, K, L> listener);
	bool Unregister (IEventTrigger<T, K, L> listener);

    void Register(Action<T, K, L> listener);
    bool Unregister(Action<T, K, L> listener);
}
