/*
 * Declares a bool value state that can be set directly or through SetTrue and SetFalse.
 */
using UnityEngine;

public interface IBoolState : IValueState<bool>, IBoolStateObserver, IValueStateObserver<bool>, IValueStateSetter<bool> {

	void SetTrue ();
	void SetFalse ();
}
