using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One part of a level: its layout, lanes, scenario and scripted events. The part is its own event
/// collection: Level activates its events while the part is played.
/// </summary>
[Serializable]
public class LevelPartData : ILevelPart, IGameEventsCollection {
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
	private List<PartEvent> _events = new List<PartEvent>();

	private List<ILevelEvent> _levelEvents;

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

	// The part's events: those of its data, then the script's that follow its layout.
	private List<ILevelEvent> LevelEvents {
		get {
			if ( _levelEvents == null ) {
				_levelEvents = new List<ILevelEvent>(_events);
				foreach ( var events in new LevelScriptReader(_layout != null ? _layout.Script : string.Empty).LevelEvents ) {
					_levelEvents.AddRange(events);
				}
			}
			return _levelEvents;
		}
	}

	void IGameEventsCollection.Activate(ILevelPart part) {
		foreach ( var ev in LevelEvents ) {
			ev.Activate(part);
		}
	}

	void IGameEventsCollection.Deactivate() {
		foreach ( var ev in LevelEvents ) {
			ev.Deactivate();
		}
	}
}
