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
		var chosen = LevelManager.RequestChosen();
		if (chosen == null)
		{
			return;
		}
		CurrentMatch = new CRun(chosen.Level);
		CurrentMatch.Events.OnPartBegin.Register(ShowPart);
		CurrentMatch.Events.OnPartEnd.Register(HidePart);
		CurrentMatch.Events.BeforeVikingFinish.Register(s_eventBroadcaster.BeforeVikingFinishSlot.Trigger);
		GameScenarioManager.StartMusic(CurrentMatch.Level.MusicTheme);
		CurrentMatch.Start();
		s_eventBroadcaster.Begin.Trigger(null, PiecePosition.Null);
	}

	void OnDestroy()
	{
		if (CurrentMatch != null)
		{
			s_eventBroadcaster.End.Trigger(null, PiecePosition.Null);
			CurrentMatch.Finish();
			CurrentMatch = null;
		}
	}

	void ShowPart(ILevelPart part, int index)
	{
		var guide = GameScenarioManager.Current.Guide;
		GameScenarioManager.Current.UpdatePart(part);
		foreach (var piece in CurrentMatch.Board)
		{
			var vip = piece.Components.Get<VipMonster>();
			var prefab = (vip != null ? VipMonsterManager.GetView(vip.ID) : null) ?? ViewFor(piece).gameObject;
			var view = (GameObject)Instantiate(prefab, GetCellPosition(piece.Position), Quaternion.identity, guide.Transform);
			view.name = PieceUtils.ToEnum(piece) + " " + piece.Position;
			view.GetComponent<PieceView>().LogicPiece = piece;
			_views.Add(view);
			var beast = piece as LogicBeastSnailPiece;
			if (beast != null)
			{
				beast.OnRealDeath.Register(s_eventBroadcaster.TriggerBossDeath);
			}
		}
		s_eventBroadcaster.NewBeginSlot.Trigger();
		s_eventBroadcaster.AfterBeginSlot.Trigger();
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
		readonly CLogicBoard.BroadEvent<string, PiecePosition> _tickEvent = new CLogicBoard.BroadEvent<string, PiecePosition>();
		readonly EventSlot _onBossRealDeath = new EventSlot();

		public IBroadEventRegister BeginEvent { get { return Begin; } }
		public IBroadEventRegister EndEvent { get { return End; } }
		public IBroadEventRegister TickEvent { get { return _tickEvent; } }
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
