/*
 * Declares bool state observation with separate events for true and false.
 */
using UnityEngine;

public interface IBoolStateObserver : IValueStateObserver<bool> {

	IEventRegister OnTrueState {get;}
	IEventRegister OnFalseState {get;}
}
