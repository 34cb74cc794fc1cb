/*
 * Runs one level at play time from an ILevelData: objective, reward and fail-condition collections
 * are built once at construction, the current part is tracked through the Stage setter, and a
 * piece factory is rebuilt for each part. The _started flag turns repeated Start, Finish or
 * Complete calls into no-ops. Part switches deactivate the old part's game events, activate the
 * new part's, and raise PartCleared and PartChanged through LevelEvents. Generated layouts are
 * cached per part index, so a revisited part reuses its generation.
 */
using System.Collections.Generic;
using UnityEngine;

public class Level : ILevel, IOldPieceFactory {
	/// <summary>
	/// Each slot is exposed twice: as a register interface for listeners through ILevelEvents and
	/// as a trigger interface that Level uses to fire it.
	/// </summary>
	public class LevelEvents : ILevelEvents {
		private CEventSlot _start = new CEventSlot ();
		private CEventSlot _finish = new CEventSlot ();
		private CEventSlot _complete = new CEventSlot ();
		private CEventSlot<ILevelPart, int> _partCleared = new CEventSlot<ILevelPart, int> ();
		private CEventSlot<ILevelPart, int> _partChanged = new CEventSlot<ILevelPart, int> ();

		public IEventRegister OnStart { get { return _start; } }

		public IEventRegister OnFinish { get { return _finish; } }

		public IEventRegister OnComplete { get { return _complete; } }

		public IEventRegister<ILevelPart, int> OnPartCleared { get { return _partCleared; } }

		public IEventRegister<ILevelPart, int> OnPartChanged { get { return _partChanged; } }

		public IEventTrigger Start { get { return _start; } }

		public IEventTrigger Finish { get { return _finish; } }

		public IEventTrigger Complete { get { return _complete; } }

		public IEventTrigger<ILevelPart, int> PartCleared { get { return _partCleared; } }

		public IEventTrigger<ILevelPart, int> PartChanged { get { return _partChanged; } }

	}
	
	private ILevelData _data;
	
	private RewardsCollection _rewards = new RewardsCollection();
	private ConditionsCollection _objectives = new ConditionsCollection();
	private ConditionsCollection _failConditions = new ConditionsCollection();
	private LevelEvents _events = new LevelEvents();
	private int _currentPart;
	
	private INewPieceFactory _pieceFactory;

	private List<ILevelEvent> _partEvents;
	
	private IGameEventsCollection _gameEvents;

	private bool _started;

	private Dictionary<int, Dictionary<PiecePosition, PieceUtils.EType>> _cache =
		new Dictionary<int, Dictionary<PiecePosition, PieceUtils.EType>>();

	public Level( ILevelData data ) {
		_data = data;
		RebuildPieceFactory();
		RebuildObjectives();
		RebuildRewards();
		RebuildFailConditions();
	}

	public void Start( IRun run ) {
		if ( _started ) {
			return;
		}
		_started = true;
		// A start after a finish on a later part must not keep that part's events or layout.
		UnregisterGameEvents();
		_currentPart = 0;
		RebuildPieceFactory();
		var currentPartDefinition = _data.GetPart( _currentPart );

		Debug.LogWarning("Cutscenes.SKIP = " + Cutscenes.SKIP);

		// When cutscenes are skipped, _gameEvents stays null because it was just cleared, so the
		// part's game events never activate.
		if ( !Cutscenes.SKIP ) {
			_gameEvents = currentPartDefinition.Events;
		}
		if ( _gameEvents != null ) {
			_gameEvents.Activate( currentPartDefinition );
		}
		// PartChanged for part 0 fires before Start, and the objectives and fail conditions are
		// initialised only after both events.
		_events.PartChanged.Trigger( currentPartDefinition, _currentPart );
		_events.Start.Trigger();
		Objectives.Init( run );
		FailConditions.Init( run );
	}

	/// <summary>
	/// Setting Stage to 0 goes through the setter, so unless the level is already on part 0 this
	/// raises PartCleared and PartChanged, swaps the game events and rebuilds the factory.
	/// </summary>
	public void Reset() {
		_objectives.Reset();
		_failConditions.Reset();
		( this as IOldPieceFactory ).Stage = 0;
	}
	
	public void Finish() {
		if ( _started == false ) {
			return;
		}
		_started = false;
		_events.Finish.Trigger();
		FailConditions.Finish();
		Objectives.Finish();
	}

	public void Complete() {
		if ( _started == false ) {
			return;
		}
		// Complete fires before Finish, and _started is still true here, which lets Finish run and
		// then clear it.
		_events.Complete.Trigger();
		Finish();
	}

	public string Name { get { return _data.Name; } }

	public GameScenarioDefinition Scenario { get { return _data.Scenario; } }

	public EMusicTheme MusicTheme { get { return _data.MusicTheme; } }

	public IChancesCollection ScenarioFlags { get { return _data.ScenarioFlags; } }

	private void RebuildObjectives() {
		_objectives = new ConditionsCollection();
		for ( var i = 0; i < _data.ObjectivesCount; ++i ) {
			_objectives.Add(_data.GetObjective(i));
		}
	}

	private void RebuildRewards() {
		_rewards = new RewardsCollection();
		for ( var i = 0; i < _data.RewardsCount; ++i ) {
			_rewards.Add(_data.GetReward(i));
		}
	}

	private void RebuildFailConditions() {
		_failConditions = new ConditionsCollection();
		for ( var i = 0; i < _data.FailConditionsCount; ++i ) {
			_failConditions.Add(_data.GetFailCondition(i));
		}
	}

	public ILevelPart GetPart( int part ) {
		return _data.GetPart(part);
	}

	public IConditionsCollection Objectives { get { return _objectives; } }

	public IConditionsCollection FailConditions { get { return _failConditions; } }

	public IRewardCollection Rewards { get { return _rewards; } }

	public FungusCutscene StartCutscene { get { return _data.StartCutscene; } }
	
	public FungusCutscene EndingCutscene { get { return _data.EndingCutscene; } }

	public FungusCutscene FailCutscene { get { return _data.FailCutscene; } }

	public IModifiersDefinition Modifiers { get { return _data.Modifiers; } }

	public List<LevelRequirement> Requirements { get { return _data.Requirements; } }

	public List<VipMonsterDefinition> Vips { get { return _data.Vips; } }

	public IPiece CreateBoss( PiecePosition pos, ILogicBoard board ) {
		return _pieceFactory.CreateBoss(pos, board);
	}

	public IPiece CreatePiece( PiecePosition pos, ILogicBoard board ) {
		return _pieceFactory.CreatePiece(pos, board);
	}

	public IPiece CreateEmptyPiece( PiecePosition pos, ILogicBoard board ) {
		return _pieceFactory.CreateEmptyPiece(pos, board);
	}

	private void UnregisterGameEvents() {
		if ( _gameEvents == null ) {
			return;
		}
		_gameEvents.Deactivate();
		_gameEvents = null;
	}

	/// <summary>
	/// The setter does nothing when the value matches the current part; otherwise it tears down the
	/// old part's events before switching, so no listener of the old part stays active into the new
	/// one.
	/// </summary>
	int IOldPieceFactory.Stage {
		get {
			return _currentPart;
		}
		set {
			if ( _currentPart == value ) {
				return;
			}
			var currentPartDef = _data.GetPart(_currentPart);
			_events.PartCleared.Trigger(currentPartDef, _currentPart);
			UnregisterGameEvents();
			if ( _partEvents != null ) {
				for ( var i = 0; i < _partEvents.Count; ++i ) {
					_partEvents[i].Deactivate();
				}
				_partEvents = null;
			}
			_currentPart = value;
			var nextPartDef = _data.GetPart(_currentPart);

			Debug.Log("Cutscenes.SKIP = " + Cutscenes.SKIP);

			// As in Start, skipping cutscenes leaves _gameEvents null, so the new part activates
			// no game events.
			if ( !Cutscenes.SKIP ) {
				_gameEvents = nextPartDef.Events;
			}
			if ( _gameEvents != null ) {
				_gameEvents.Activate(nextPartDef);
			}
			_events.PartChanged.Trigger(nextPartDef, _currentPart);
			// _currentPart already holds the new part here, so the rebuilt factory takes the new
			// part's layout and cached generation.
			RebuildPieceFactory();
		}
	}

	public void ClearCache() {
		_cache = new Dictionary<int, Dictionary<PiecePosition, PieceUtils.EType>>();
	}

	public bool IsTutorial { get { return _data.IsTutorial; } }

	/// <summary>
	/// Builds a factory from the current part's layout; a cached generation is handed to it, and
	/// otherwise a callback stores a copy of each generation it reports.
	/// </summary>
	private void RebuildPieceFactory() {
		var part = _currentPart;
		Dictionary<PiecePosition, PieceUtils.EType> generation;
		var factory = new NewPieceFactory(_data.GetPart(part).Layout);
		
		if ( _cache.TryGetValue(_currentPart, out generation) ) {
			factory.Generation = generation;
		} else {
			// The lambda captures the local part rather than _currentPart, so a generation
			// reported after a stage change is still stored under the part this factory was built
			// for.
			factory.OnGeneration.Register(g => _cache[part] = new Dictionary<PiecePosition, PieceUtils.EType>(g));
		}
		
		_pieceFactory = factory;
	}

	public ILevelEvents Events { get { return _events; } }
}
