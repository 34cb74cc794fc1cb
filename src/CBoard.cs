using System.Collections.Generic;
using UnityEngine;

public class CBoard : MonoBehaviour
{
	const float K_NOTIFICATION_TIME = 2f;

	static readonly Broadcaster s_eventBroadcaster = new Broadcaster();

	public static List<IVikingData> s_scoreboardVikings = new List<IVikingData>();

	[SerializeField]
	NotificationBox _notification;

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

	class Broadcaster : IViewBoardEventsBroadcaster
	{
		readonly CLogicBoard.BroadEvent<string, PiecePosition> _beginEvent = new CLogicBoard.BroadEvent<string, PiecePosition>();
		readonly CLogicBoard.BroadEvent<string, PiecePosition> _endEvent = new CLogicBoard.BroadEvent<string, PiecePosition>();
		readonly CLogicBoard.BroadEvent<string, PiecePosition> _tickEvent = new CLogicBoard.BroadEvent<string, PiecePosition>();
		readonly EventSlot _afterBegin = new EventSlot();
		readonly EventSlot _newBegin = new EventSlot();
		readonly EventSlot _newEnd = new EventSlot();
		readonly EventSlot<IPiece> _beforeVikingFinish = new EventSlot<IPiece>();
		readonly EventSlot _onBossRealDeath = new EventSlot();

		public IBroadEventRegister BeginEvent { get { return _beginEvent; } }
		public IBroadEventRegister EndEvent { get { return _endEvent; } }
		public IBroadEventRegister TickEvent { get { return _tickEvent; } }
		public IEventRegister AfterBegin { get { return _afterBegin; } }
		public IEventRegister NewBegin { get { return _newBegin; } }
		public IEventRegister NewEnd { get { return _newEnd; } }
		public IEventRegister<IPiece> BeforeVikingFinish { get { return _beforeVikingFinish; } }
		public IEventRegister OnBossRealDeath { get { return _onBossRealDeath; } }

		public void TriggerBossDeath()
		{
			_onBossRealDeath.Trigger();
		}
	}
}
