using System.Linq;

// A match of the chosen level: its parts played one after another on one board.
public class CRun : IRun, IRunEvents, IGameEvents
{
	readonly CLogicBoard _board;
	readonly EventSlot<IPiece> _onSelection = new EventSlot<IPiece>();
	readonly EventSlot _onPartyDestruction = new EventSlot();
	readonly EventSlot _onPartyRessurection = new EventSlot();
	readonly EventSlot<uint> _allPiecesCleared = new EventSlot<uint>();
	readonly EventSlot<PiecePosition> _monsterExplosion = new EventSlot<PiecePosition>();
	readonly EventSlot<IPiece> _onDescriptionRequest = new EventSlot<IPiece>();
	readonly EventSlot<ILevel> _onStageFinish = new EventSlot<ILevel>();
	readonly EventSlot<ILevel> _onLevelFail = new EventSlot<ILevel>();
	readonly EventSlot<ILevel> _onLevelCompleted = new EventSlot<ILevel>();
	readonly EventSlot<ILevelPart, int> _onPartBegin = new EventSlot<ILevelPart, int>();
	readonly EventSlot<ILevelPart, int> _onPartEnd = new EventSlot<ILevelPart, int>();
	readonly EventSlot<IPiece> _beforeVikingFinish = new EventSlot<IPiece>();
	readonly EventSlot<IPiece> _onChestOpen = new EventSlot<IPiece>();
	readonly EventSlot<IPiece> _onEnemyKilled = new EventSlot<IPiece>();
	readonly EventSlot<float> _onTimerIncrease = new EventSlot<float>();
	readonly EventSlot _onMovementExecuted = new EventSlot();
	readonly EventSlot _onTurnExecuted = new EventSlot();
	bool _monstersTurn;
	// Turns left before the next anomaly; 0 until the next interval is drawn.
	int _anomalyIn;
	// The judged end of the level, until the move that decided it is over.
	System.Action _outcome;

	// A part is cleared when its last monster leaves the board.
	public CRun(ILevel level)
	{
		Level = level;
		_board = new CLogicBoard(level.Requirements, _onMovementExecuted);
		_board.Stats.AllClear.Register(() => _allPiecesCleared.Trigger((uint)Level.Stage));
		_board.Stats.AllClear.Register(NextStage);
		_board.Events.OnPieceDestruction.Register(Destroyed);
		_board.Events.OnHeroCleared.Register(HeroCleared);
		_board.Events.OnMonsterExplosion.Register(_monsterExplosion.Trigger);
	}

	// -1 means no item is selected.
	public int SelectedItem { get; set; } = -1;

	// A viking's skill waiting for its target, while it is not null.
	public VikingCaster Caster { get; set; }

	public bool IsInCastMode
	{
		get { return Caster != null || SelectedItem != -1; }
	}

	public ILevel Level { get; private set; }
	public ILevelPart CurrentPart { get { return Level.GetPart(Level.Stage); } }
	public ILogicBoard Board { get { return _board; } }
	public IRunEvents Events { get { return this; } }
	public IGameEvents GameEventsRelay { get { return this; } }

	public IEventRegister<IPiece> OnSelection { get { return _onSelection; } }
	public IEventRegister OnPartyDestruction { get { return _onPartyDestruction; } }
	public IEventRegister OnPartyRessurection { get { return _onPartyRessurection; } }
	public IEventRegister<uint> AllPiecesCleared { get { return _allPiecesCleared; } }
	public IEventRegister<PiecePosition> MonsterExplosion { get { return _monsterExplosion; } }
	public IEventRegister<IPiece> OnDescriptionRequest { get { return _onDescriptionRequest; } }

	public IEventRegister<ILevel> OnStageFinish { get { return _onStageFinish; } }
	public IEventRegister<ILevel> OnLevelFail { get { return _onLevelFail; } }
	public IEventRegister<ILevel> OnLevelCompleted { get { return _onLevelCompleted; } }
	public IEventRegister<ILevelPart, int> OnPartBegin { get { return _onPartBegin; } }
	public IEventRegister<ILevelPart, int> OnPartEnd { get { return _onPartEnd; } }
	public IEventRegister<ILevelPart> BeforeBuildStage { get { return _board.BeforeBuildStage; } }
	public IEventRegister<ILogicBoard> AfterBuildStage { get { return _board.AfterBuildStage; } }
	public IEventRegister<IPiece> BeforeVikingFinish { get { return _beforeVikingFinish; } }

	public IEventRegister<IPiece> OnChestOpen { get { return _onChestOpen; } }
	public IEventRegister<IPiece> OnEnemyKilled { get { return _onEnemyKilled; } }
	public IEventRegister<float> OnTimerIncrease { get { return _onTimerIncrease; } }
	public IEventRegister OnMovementExecuted { get { return _onMovementExecuted; } }
	public IEventRegister OnTurnExecuted { get { return _onTurnExecuted; } }

	public void Start()
	{
		PartyManager.Party.ResetLifeData();
		VipMonsterManager.SetData(Level);
		Level.Start(this);
		foreach (var condition in Level.Objectives.Concat(Level.FailConditions))
		{
			condition.OnProgressChanged.Register(Judge);
		}
		_onPartyDestruction.Register(Fail);
		BlueBackpackLogic.Start(Level.Modifiers.BlueBackpack, this);
		((CommandFactory)_board.CommandFactory).Fury = Level.Modifiers.Fury;
		_onTurnExecuted.Register(Anomaly);
		BuildStage();
	}

	// Won or lost: the level is over and the board plays no more.
	public bool Over { get; private set; }

	// Lost when a fail condition is met, else won when every objective is. The level is finished once the move
	// that decided it is over, so that the move's part events and its part's end fire first.
	void Judge()
	{
		if (Level.FailConditions.Any)
		{
			Fail();
		}
		else if (Level.Objectives.All && !Over)
		{
			Over = true;
			_outcome = Won;
		}
	}

	void Won()
	{
		Level.Complete();
		Level.Rewards.GiveAll();
		_onLevelCompleted.Trigger(Level);
	}

	void Fail()
	{
		if (!Over)
		{
			Over = true;
			_outcome = Lost;
		}
	}

	void Lost()
	{
		Level.Finish();
		_onLevelFail.Trigger(Level);
	}

	void Conclude()
	{
		var outcome = _outcome;
		_outcome = null;
		if (outcome != null)
		{
			outcome();
		}
	}

	// The vikings leave the part, the level moves to its next part and the board is built from it.
	public void NextStage()
	{
		var stage = Level.Stage;
		foreach (var piece in _board)
		{
			if (piece.IsViking)
			{
				_beforeVikingFinish.Trigger(piece);
			}
		}
		_onPartEnd.Trigger(CurrentPart, stage);
		_onStageFinish.Trigger(Level);
		if (Over)
		{
			Conclude();
			return;
		}
		Level.Stage = stage + 1;
		BuildStage();
	}

	// The board is left: the level is finished and its part's events, which heard the level's end, are off.
	public void Finish()
	{
		Level.Finish();
		CurrentPart.Events.Deactivate();
	}

	public void IncreaseTimer(float seconds)
	{
		_onTimerIncrease.Trigger(seconds);
	}

	// A tick of the stack. When the vikings' commands are resolved the move is over and each piece that will
	// answers; when theirs are, the turn is over. A new part starts with the vikings' turn.
	public void Tick()
	{
		Step();
		Conclude();
	}

	void Step()
	{
		var stack = (GameStack)_board.GameStack;
		var stage = Level.Stage;
		stack.HasPlayerMoves = !_monstersTurn;
		stack.Tick();
		if (stack.Working)
		{
			return;
		}
		if (!_monstersTurn)
		{
			_onMovementExecuted.Trigger();
			_monstersTurn = true;
			foreach (var piece in _board.ToList())
			{
				if (stage == Level.Stage && _board.GetPiece(piece.Position) == piece && piece.WillReact(null))
				{
					piece.React(null);
				}
			}
			if (stack.Working)
			{
				return;
			}
		}
		_monstersTurn = false;
		stack.EndTurn();
		_onTurnExecuted.Trigger();
	}

	// A killed monster, an opened chest.
	void Destroyed(IPiece piece)
	{
		if (piece.IsMonster && !piece.Life.IsAlive)
		{
			_onEnemyKilled.Trigger(piece);
		}
		if (piece.IsChest && !piece.Life.IsAlive)
		{
			_onChestOpen.Trigger(piece);
		}
	}

	void HeroCleared(IPiece viking)
	{
		if (_board.VikingsCount == 0)
		{
			_onPartyDestruction.Trigger();
		}
	}

	// Every few turns, between the modifier's intervals, an anomaly hits a random cell for a tick.
	void Anomaly()
	{
		var anomaly = Level.Modifiers.Anomaly;
		if (!anomaly.IsActive)
		{
			return;
		}
		if (_anomalyIn == 0)
		{
			_anomalyIn = UnityEngine.Random.Range(anomaly.MinimalInterval, anomaly.MaximumInterval + 1);
		}
		if (--_anomalyIn > 0)
		{
			return;
		}
		var pos = new PiecePosition(UnityEngine.Random.Range(0, _board.Columns), UnityEngine.Random.Range(0, _board.Rows));
		_board.Status.AddAnomaly(pos, anomaly.Damage, _board.Duration.GameTicks(1));
	}

	void BuildStage()
	{
		_board.Build(CurrentPart, Level);
		foreach (var monster in _board.OfType<LogicBaseEnemy>())
		{
			monster.AddLife(Level.Modifiers.Vigor);
		}
		_onPartBegin.Trigger(CurrentPart, Level.Stage);
	}
}
