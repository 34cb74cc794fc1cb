/*
 * Declares registration of Action callbacks, unkeyed or keyed by one or two values; each generic
 * form inherits the unkeyed Register(Action).
 */
using System;

public interface IBroadEventRegister
{
    void Register(Action act);
    bool Unregister(Action act);
}

public interface IBroadEventRegister<T> : IBroadEventRegister
{
	void Register(T t, Action act);
	bool Unregister(T t, Action act);
}

public interface IBroadEventRegister<T, K> : IBroadEventRegister<T>, IBroadEventRegister
{
    void Register(T t, K k, Action act);
    /// <summary>
    /// The two-key form also lets a listener register by the second key alone.
    /// </summary>
    void Register(K k, Action act);
    bool Unregister(T t, K k, Action act);
    bool Unregister(K k, Action act);
}
