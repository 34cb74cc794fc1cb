using System.Collections.Generic;
using UnityEngine;

// The game scene's board: it plays the chosen level as a run and shows each part's pieces at their cells.
public class CBoard : MonoBehaviour
{
	const float K_NOTIFICATION_TIME = 2f;

	static readonly Broadcaster s_eventBroadcaster = new Broadcaster();

	public static List<IVikingData> s_scoreboardVikings = new List<IVikingData>();

	[SerializeField]
	NotificationBox _notification;

	// Each piece gets the first of these views made for its class, else for the nearest class it derives from.
	[SerializeField]
	List<PieceView> _pieceViews = new List<PieceView>();

	readonly List<GameObject> _views = new List<GameObject>();

	readonly ViewBoardStack _viewStack = new ViewBoardStack();
	readonly GestureManager _gestureManager = new GestureManager();
	DragEffectMouseManager _drag;
	PiecePosition _dragStart;
	ICaster _item;
	float _wait;

	public static IViewBoardEventsBroadcaster EventBroadcaster
	{
		get { return s_eventBroadcaster; }
	}

	public CRun CurrentMatch { get; private set; }

	public bool IsInGame
	{
		get { return CurrentMatch != null; }
	}

	public ViewBoardStack ViewStack
	{
		get { return _viewStack; }
	}

	public GestureManager InGameGestureManager
	{
		get { return _gestureManager; }
	}

	// With no level chosen there is no match to play.
	void Start()
	{
		s_scoreboardVikings = new List<IVikingData>();
		var chosen = LevelManager.RequestChosen();
		if (chosen == null)
		{
			return;
		}
		CurrentMatch = new CRun(chosen.Level);
		CurrentMatch.Events.OnPartBegin.Register(ShowPart);
		CurrentMatch.Events.OnPartEnd.Register(HidePart);
		CurrentMatch.Events.BeforeVikingFinish.Register(s_eventBroadcaster.BeforeVikingFinishSlot.Trigger);
		CurrentMatch.Board.Events.OnPieceDestruction.Register(RemoveView);
		CurrentMatch.Events.OnLevelCompleted.Register(level => Won(chosen.Node));
		CurrentMatch.Events.OnLevelFail.Register(Lost);
		GameScenarioManager.StartMusic(CurrentMatch.Level.MusicTheme);
		QuestSystem.RegisterRun(CurrentMatch);
		CurrentMatch.Start();
		s_eventBroadcaster.Begin.Trigger(null, PiecePosition.Null);
	}

	void OnDestroy()
	{
		if (CurrentMatch != null)
		{
			s_eventBroadcaster.End.Trigger(null, PiecePosition.Null);
			QuestSystem.UnregisterRun(CurrentMatch);
			CurrentMatch.Finish();
			CurrentMatch = null;
		}
	}

	// A tick a frame once the effects of the last one have had their time; input waits for the stack.
	void Update()
	{
		if (!IsInGame || CurrentMatch.Over)
		{
			return;
		}
		CurrentMatch.IncreaseTimer(Time.deltaTime);
		_wait -= Time.deltaTime;
		if (_wait > 0f)
		{
			return;
		}
		var working = CurrentMatch.Board.GameStack.Working;
		_wait = _viewStack.Tick(working ? CurrentMatch.Tick : (System.Action)null);
		if (working)
		{
			s_eventBroadcaster.TickSlot.Trigger(null, PiecePosition.Null);
		}
		else if (!_gestureManager.GameplayInputBlocked)
		{
			Gesture(CellAt(Input.mousePosition));
		}
	}

	// A won level's node is cleared and saved; YouWin then plays the victory and shows the scoreboard.
	void Won(IWorldNode node)
	{
		if (node != null)
		{
			PartyManager.Party.Progression.Clear(node);
		}
		PartyManager.RequestSave();
		Instantiate(Resources.Load("GUI/YouWin"));
	}

	// A lost level goes back to the menu, through its fail cutscene if it has one, nothing cleared, once its last moment has been seen.
	void Lost(ILevel level)
	{
		Invoke("BackToMenu", K_NOTIFICATION_TIME);
	}

	void BackToMenu()
	{
		if (CurrentMatch.Level.FailCutscene != null)
		{
			CurrentMatch.Level.FailCutscene.Present("Menu");
		}
		else
		{
			LoadingScreenManager.LoadScene("Menu");
		}
	}

	// A drag right along a viking's row walks it; a touch on it starts its skill, used on the next cell touched.
	void Gesture(PiecePosition cell)
	{
		var board = CurrentMatch.Board;
		if (CurrentMatch.SelectedItem != -1)
		{
			AimItem(cell);
			return;
		}
		if (Input.GetMouseButtonDown(0) && _drag == null && cell != null && board.GetPiece(cell).IsViking && board.GetPiece(cell).CanAttack.Free)
		{
			_dragStart = cell;
			_drag = new DragEffectMouseManager(new VikingCaster(board, (LogicVikingPiece)board.GetPiece(cell)), new CHighlightCellDragEffect(board, cell));
		}
		if (_drag == null)
		{
			return;
		}
		if (cell != null)
		{
			_drag.UpdatePosition(cell);
		}
		if (!Input.GetMouseButtonUp(0))
		{
			return;
		}
		var last = _drag.GetLastPosition();
		_drag.Clear();
		_drag = null;
		var caster = CurrentMatch.Caster;
		CurrentMatch.Caster = null;
		if (caster != null)
		{
			caster.RemoveFocus();
			if (last != null)
			{
				caster.Use(last);
			}
			return;
		}
		var viking = (LogicVikingPiece)board.GetPiece(_dragStart);
		if (last != _dragStart)
		{
			board.MovementManager.RegisterVikingWalkDesire(viking, last, 1);
			return;
		}
		caster = new VikingCaster(board, viking);
		if (caster.Focus())
		{
			CurrentMatch.Caster = caster;
			_drag = new DragEffectMouseManager(caster, new CAdjacentSkillDragEffect(board, _dragStart, false));
		}
	}

	// The selected item is used on the cells a touch starts and ends on; a touch off the board puts it back.
	void AimItem(PiecePosition cell)
	{
		var slot = CurrentMatch.SelectedItem;
		var board = CurrentMatch.Board;
		if (_item == null)
		{
			_item = BlueBackpackLogic.IsActive ? new ItemCaster(BlueBackpackLogic.GetItem(slot), board, p => BlueBackpackLogic.UseItem(slot, board, p)) : Backpack.Instance.GetItemCaster(slot, board);
			_dragStart = null;
		}
		if (Input.GetMouseButtonDown(0))
		{
			_dragStart = cell;
		}
		if (!Input.GetMouseButtonUp(0))
		{
			return;
		}
		if (_dragStart == null || cell != null && _item.Use(cell == _dragStart ? new[] { cell } : new[] { _dragStart, cell }))
		{
			_item.RemoveFocus();
			_item = null;
			CurrentMatch.SelectedItem = -1;
		}
	}

	PiecePosition CellAt(Vector3 screen)
	{
		var point = Camera.main.ScreenPointToRay(screen).origin;
		var origin = GetCellPosition(new PiecePosition(0, 0));
		var size = GetCellPosition(new PiecePosition(1, 1)) - origin;
		var cell = new PiecePosition(Mathf.FloorToInt((point.x - origin.x) / size.x + 0.5f), Mathf.FloorToInt((point.y - origin.y) / size.y + 0.5f));
		return CurrentMatch.Board.Contains(cell) ? cell : null;
	}

	void ShowPart(ILevelPart part, int index)
	{
		GameScenarioManager.Current.UpdatePart(part);
		foreach (var piece in CurrentMatch.Board)
		{
			ShowView(piece);
			var beast = piece as LogicBeastSnailPiece;
			if (beast != null)
			{
				beast.OnRealDeath.Register(s_eventBroadcaster.TriggerBossDeath);
			}
		}
		s_eventBroadcaster.NewBeginSlot.Trigger();
		s_eventBroadcaster.AfterBeginSlot.Trigger();
	}

	// A view follows its piece from cell to cell.
	void ShowView(IPiece piece)
	{
		var vip = piece.Components.Get<VipMonster>();
		var prefab = (vip != null ? VipMonsterManager.GetView(vip.ID) : null) ?? ViewFor(piece).gameObject;
		var view = (GameObject)Instantiate(prefab, GetCellPosition(piece.Position), Quaternion.identity, GameScenarioManager.Current.Guide.Transform);
		view.name = PieceUtils.ToEnum(piece) + " " + piece.Position;
		view.GetComponent<PieceView>().LogicPiece = piece;
		_views.Add(view);
		piece.OnPieceSwapped.Register(() =>
		{
			view.transform.position = GetCellPosition(piece.Position);
			view.name = PieceUtils.ToEnum(piece) + " " + piece.Position;
		});
	}

	// A destroyed piece's view goes, and the cell shows what is left on it.
	void RemoveView(IPiece piece)
	{
		var view = _views.Find(v => v.GetComponent<PieceView>().LogicPiece == piece);
		_views.Remove(view);
		Destroy(view);
		ShowView(CurrentMatch.Board.GetPiece(piece.Position));
	}

	void HidePart(ILevelPart part, int index)
	{
		s_eventBroadcaster.NewEndSlot.Trigger();
		foreach (var view in _views)
		{
			Destroy(view);
		}
		_views.Clear();
	}

	PieceView ViewFor(IPiece piece)
	{
		for (var type = piece.GetType(); ; type = type.BaseType)
		{
			var view = _pieceViews.Find(v => v.Compatible(type));
			if (view != null)
			{
				return view;
			}
		}
	}

	public Vector3 GetCellPosition(PiecePosition pos)
	{
		return GameScenarioManager.Current.Guide.CellPosition(pos);
	}

	public void TemporaryNotification(string textCode)
	{
		_notification.AddContent(textCode, K_NOTIFICATION_TIME);
	}

	public class ViewBoardStack
	{
		readonly List<StackEvent> _preTick = new List<StackEvent>();
		readonly List<StackEvent> _posTick = new List<StackEvent>();

		public void AddToPreTick(StackEvent ev)
		{
			_preTick.Add(ev);
		}

		public void AddToPosTick(StackEvent ev)
		{
			_posTick.Add(ev);
		}

		// Runs the events queued before the tick, the tick, then those queued after it; returns the longest time
		// they said they take.
		public float Tick(System.Action tick)
		{
			var wait = Run(_preTick);
			if (tick != null)
			{
				tick();
			}
			return Mathf.Max(wait, Run(_posTick));
		}

		static float Run(List<StackEvent> events)
		{
			var wait = 0f;
			foreach (var ev in events.ToArray())
			{
				events.Remove(ev);
				ev.Exec();
				wait = Mathf.Max(wait, ev.EventTimePrediction);
			}
			return wait;
		}
	}

	public class GestureManager
	{
		public bool GameplayInputBlocked { get; private set; }

		public void SetGameplayInputBlock(bool block)
		{
			GameplayInputBlocked = block;
		}
	}

	// Begin and End are the level's, NewBegin, AfterBegin and NewEnd each part's.
	class Broadcaster : IViewBoardEventsBroadcaster
	{
		public readonly CLogicBoard.BroadEvent<string, PiecePosition> Begin = new CLogicBoard.BroadEvent<string, PiecePosition>();
		public readonly CLogicBoard.BroadEvent<string, PiecePosition> End = new CLogicBoard.BroadEvent<string, PiecePosition>();
		public readonly EventSlot AfterBeginSlot = new EventSlot();
		public readonly EventSlot NewBeginSlot = new EventSlot();
		public readonly EventSlot NewEndSlot = new EventSlot();
		public readonly EventSlot<IPiece> BeforeVikingFinishSlot = new EventSlot<IPiece>();
		public readonly CLogicBoard.BroadEvent<string, PiecePosition> TickSlot = new CLogicBoard.BroadEvent<string, PiecePosition>();
		readonly EventSlot _onBossRealDeath = new EventSlot();

		public IBroadEventRegister BeginEvent { get { return Begin; } }
		public IBroadEventRegister EndEvent { get { return End; } }
		public IBroadEventRegister TickEvent { get { return TickSlot; } }
		public IEventRegister AfterBegin { get { return AfterBeginSlot; } }
		public IEventRegister NewBegin { get { return NewBeginSlot; } }
		public IEventRegister NewEnd { get { return NewEndSlot; } }
		public IEventRegister<IPiece> BeforeVikingFinish { get { return BeforeVikingFinishSlot; } }
		public IEventRegister OnBossRealDeath { get { return _onBossRealDeath; } }

		public void TriggerBossDeath()
		{
			_onBossRealDeath.Trigger();
		}
	}
}
