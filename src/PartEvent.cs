/*
 * Activate and Deactivate bracket the event's life. Activate registers the event with each
 * trigger, and the triggers call back into Trigger, which starts the actions only once every
 * trigger reports Triggered. Both methods return false when the state would not change, and
 * Deactivate destroys the actions only if they were started.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// One scripted event of a level part: once each of its triggers has fired (at once when it has none), it starts its actions.
[Serializable]
public class PartEvent : ILevelEvent {
	[SerializeField]
	private List<NewPartEventData> _triggers = new List<NewPartEventData>();

	[SerializeField]
	private List<NewPartActionData> _actions = new List<NewPartActionData>();

	private bool _active;
	private bool _actionsStarted;

	public bool Activate(ILevelPart part) {
		if ( _active ) {
			return false;
		}
		_active = true;
		// Reset on every activation, so the actions can start again after the event is deactivated
		// and reactivated.
		_actionsStarted = false;
		for ( var i = 0; i < _triggers.Count; ++i ) {
			_triggers[i].Register(this, part);
		}
		if ( _triggers.Count == 0 ) {
			StartActions();
		}
		return true;
	}

	public bool Deactivate() {
		if ( !_active ) {
			return false;
		}
		_active = false;
		for ( var i = 0; i < _triggers.Count; ++i ) {
			_triggers[i].Unregister(this);
		}
		if ( _actionsStarted ) {
			for ( var i = 0; i < _actions.Count; ++i ) {
				_actions[i].Destroy();
			}
		}
		return true;
	}

	/// <summary>
	/// The event argument is not read; only the triggers' Triggered flags decide.
	/// </summary>
	public void Trigger(IBoardEvent ev) {
		if ( !_active || _actionsStarted ) {
			return;
		}
		for ( var i = 0; i < _triggers.Count; ++i ) {
			if ( !_triggers[i].Triggered ) {
				return;
			}
		}
		StartActions();
	}

	private void StartActions() {
		_actionsStarted = true;
		for ( var i = 0; i < _actions.Count; ++i ) {
			_actions[i].Start();
		}
	}
}
