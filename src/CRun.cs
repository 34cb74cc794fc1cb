using System;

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

	// A part is cleared when its last monster leaves the board.
	public CRun(ILevel level)
	{
		Level = level;
		_board = new CLogicBoard(level.Requirements);
		_board.Stats.AllClear.Register(NextStage);
	}

	// -1 means no item is selected.
	public int SelectedItem { get; set; } = -1;

	public bool IsInCastMode
	{
		get { throw new NotImplementedException("board play"); }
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
		VipMonsterManager.SetData(Level);
		Level.Start(this);
		BuildStage();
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
		Level.Stage = stage + 1;
		BuildStage();
	}

	public void Finish()
	{
		Level.Finish();
	}

	public void IncreaseTimer(float seconds)
	{
		_onTimerIncrease.Trigger(seconds);
	}

	void BuildStage()
	{
		_board.Build(CurrentPart, Level);
		_onPartBegin.Trigger(CurrentPart, Level.Stage);
	}
}
