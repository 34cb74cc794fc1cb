using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One part of a level: its layout, lanes, scenario and scripted events. The part is its own event
/// collection: while active it listens to its board events and, once every one has triggered (or
/// at once when it has none), starts its actions.
/// </summary>
[Serializable]
public class LevelPartData : ILevelPart, IGameEventsCollection, ILevelEvent {
	private const int MAX_LANES = 5;

	[SerializeField]
	private int _index;

	[SerializeField]
	private BalanceAndCap _layout;

	[SerializeField]
	private int _lanes = MAX_LANES;

	[SerializeField]
	private GameScenarioDefinition _scenario;

	[SerializeField]
	private List<ScenarioFlagWeight> _flagsChances = new List<ScenarioFlagWeight>();

	[SerializeField]
	private List<NewPartEventData> _events = new List<NewPartEventData>();

	[SerializeField]
	private List<NewPartActionData> _actions = new List<NewPartActionData>();

	private bool _active;
	private bool _actionsStarted;

	public LevelPartData() {}

	public LevelPartData(BalanceAndCap layout, GameScenarioDefinition scenario) {
		_layout = layout;
		_scenario = scenario;
	}

	public int Index { get { return _index; } }

	public ILevelLayout Layout { get { return _layout; } }

	public int Lanes { get { return _lanes; } }

	/// <summary>
	/// A part with fewer lanes than the board uses the middle rows, so script row 0 of a 3-lane
	/// part is board row 1.
	/// </summary>
	public int realY(int y) {
		return y - ( MAX_LANES - _lanes ) / 2;
	}

	public int virtualY(int y) {
		return y + ( MAX_LANES - _lanes ) / 2;
	}

	public GameScenarioDefinition Scenario { get { return _scenario; } }

	public IChancesCollection ScenarioFlags { get { return new FlagChances(_flagsChances); } }

	public IGameEventsCollection Events { get { return this; } }

	void IGameEventsCollection.Activate(ILevelPart part) {
		( this as ILevelEvent ).Activate(part);
	}

	void IGameEventsCollection.Deactivate() {
		( this as ILevelEvent ).Deactivate();
	}

	bool ILevelEvent.Activate(ILevelPart part) {
		if ( _active ) {
			return false;
		}
		_active = true;
		_actionsStarted = false;
		for ( var i = 0; i < _events.Count; ++i ) {
			_events[i].Register(this, part);
		}
		if ( _events.Count == 0 ) {
			StartActions();
		}
		return true;
	}

	bool ILevelEvent.Deactivate() {
		if ( !_active ) {
			return false;
		}
		_active = false;
		for ( var i = 0; i < _events.Count; ++i ) {
			_events[i].Unregister(this);
		}
		if ( _actionsStarted ) {
			for ( var i = 0; i < _actions.Count; ++i ) {
				_actions[i].Destroy();
			}
		}
		return true;
	}

	void ILevelEvent.Trigger(IBoardEvent ev) {
		if ( !_active || _actionsStarted ) {
			return;
		}
		for ( var i = 0; i < _events.Count; ++i ) {
			if ( !_events[i].Triggered ) {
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
