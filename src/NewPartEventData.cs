/*
 * Describes one part trigger as serialized data: Register subscribes an ExpirableTrigger to the
 * board, logic-board or backpack broadcaster chosen by _type. The callbacks filter what that
 * broadcaster reports by piece category and index, viking type, item, or board cell. A match calls
 * Trigger, which sets _triggered and passes this object to the registered ILevelEvent. Unregister
 * expires the listener and clears the event, and a later Register subscribes again.
 */
using System;
using UnityEngine;

[Serializable]
public class NewPartEventData : IBoardEvent {

	[SerializeField]
	private EPartEventType _type;

	[SerializeField]
	private int _int0;
	[SerializeField]
	private int _int1;

	[SerializeField]
	private EPartEventBoardPositionType _posType;

	[SerializeField]
	private int _posX;
	[SerializeField]
	private int _posY;

	private bool _triggered;

	public bool IsInUse { get { return _eventListener != null; } }

	public bool Triggered { get { return _triggered; } }

	private bool IsPosition( PiecePosition pos ) {
		// ANY matches any cell. Otherwise X compares directly and Y goes through the part's
		// virtualY when a part is set, since && binds before ||.
		return _posType == EPartEventBoardPositionType.ANY || _posX == pos.X && pos.Y == ( _part != null ? _part.virtualY( _posY ) : _posY );
	}

	/// <summary>
	/// Category and idOnCategory are 1-based and 0 means any: category 2 with id 3 accepts only a
	/// piece whose type sits at index 2 in the list of the second K_PIECES_TYPES entry, in the
	/// order that collection enumerates, and a category past the last entry matches nothing.
	/// </summary>
	private bool IsPiece( IPiece piece, int category, int idOnCategory ) {
		if ( category == 0 ) {
			return true;
		}
		var type = PieceUtils.ToEnum(piece);
		var i = 1;
		foreach ( var keyValyePair in PieceUtils.K_PIECES_TYPES ) {
			if ( i == category ) {
				var currList = keyValyePair.Value;
				var indexOf = currList.IndexOf(type);
				return indexOf != -1 && ( idOnCategory == 0 || idOnCategory == ( indexOf + 1 ) );
			}
			i++;
		}
		return false;
	}

	private void Callback( IPiece p, PiecePosition pos ) {
		if ( IsPiece( p, _int0, _int1 ) && IsPosition( pos ) ) {
			Trigger();
		}
	}

	/// <summary>
	/// Non-viking pieces are ignored; _int0 is 1-based in K_VIKINGS with 0 for any, and a type
	/// missing from the list yields 0, which only _int0 0 accepts.
	/// </summary>
	private void VikingCallback(IPiece p) {
		if ( !p.IsViking ) {
			return;
		}
		var type = PieceUtils.ToEnum(p);
		var vikingsList = PieceUtils.K_VIKINGS;
		if (_int0 == 0 || _int0 == (vikingsList.IndexOf(type) + 1)) {
			Trigger();
		}
	}

	/// <summary>
	/// _int0 is the 1-based position of the item in ItemFactory.AllItems, with 0 meaning any item.
	/// </summary>
	private void ItemCallback(IItem item) {
		var itemList = ItemFactory.AllItems;
		if (_int0 == 0 || _int0 == (itemList.IndexOf(item) + 1)) {
			Trigger();
		}
	}

	private void Callback( IPiece p ) {
		if ( IsPiece( p, _int0, _int1 ) ) {
			Trigger();
		}
	}

	private void Callback(PiecePosition pos) {
		if (IsPosition(pos)) {
			Trigger();
		}
	}

	/// <summary>
	/// After Unregister _ev is null, so a direct call only marks the event as triggered.
	/// </summary>
	public void Trigger() {
		Debug.LogWarning("Trigger " + this);
		_triggered = true;
		if ( _ev != null ) {
			_ev.Trigger(this);
		}
	}

	private ExpirableTrigger<IPiece, PiecePosition> NewPiecePosTrigger() {
		return new ExpirableTrigger<IPiece, PiecePosition>(Callback);
	}

	private ExpirableTrigger<IPiece> NewVikingTrigger() {
		return new ExpirableTrigger<IPiece>(VikingCallback);
	}

	private ExpirableTrigger<IItem> NewItemTrigger() {
		return new ExpirableTrigger<IItem>(ItemCallback);
	}

	private ExpirableTrigger NewTrigger() {
		Debug.LogWarning("NewTrigger " + this);
		return new ExpirableTrigger(Trigger);
	}


	/// <summary>
	/// SET and DESTROY filter on both piece and cell, CAST and BEFORE_VIKING_FINISH on viking type,
	/// USE_ITEM on the item, and the other types fire on any broadcast; a type not listed leaves
	/// _eventListener null, so IsInUse reports false.
	/// </summary>
	private void RegisterCallback() {
		switch ( _type ) {
			case EPartEventType.BEGIN: {
					var newTrigger = NewTrigger();
					CBoard.EventBroadcaster.NewBegin.Register(newTrigger);
					_eventListener = newTrigger;
					break;
				}
			case EPartEventType.AFTER_BEGIN:
				{
					var newTrigger = NewTrigger();
					CBoard.EventBroadcaster.AfterBegin.Register(newTrigger);
					_eventListener = newTrigger;
					break;
				}
			case EPartEventType.EXIT:
				{
					var newTrigger = NewTrigger();
					CBoard.EventBroadcaster.NewEnd.Register(newTrigger);
					_eventListener = newTrigger;
					break;
				}
			case EPartEventType.SET: {
					var newPosTrigger = NewPiecePosTrigger();
					CLogicBoard.EventBroadcaster.NewSetEvent.Register(newPosTrigger);
					_eventListener = newPosTrigger;
					break;
				}
			case EPartEventType.DESTROY: {
					var newPosTrigger = NewPiecePosTrigger();
					CLogicBoard.EventBroadcaster.NewDestroyEvent.Register(newPosTrigger);
					_eventListener = newPosTrigger;
					break;
				}
			case EPartEventType.CAST: {
					var newVikingTrigger = NewVikingTrigger();
					CLogicBoard.EventBroadcaster.PieceCastEvent.Register(newVikingTrigger);
					_eventListener = newVikingTrigger;
					break;
				}
			case EPartEventType.OPEN_BACKPACK:
				{
					var newTrigger = NewTrigger();
					BackPackOpenView.OnOpen.Register(newTrigger);
					_eventListener = newTrigger;
					break;
				}
			case EPartEventType.CLOSE_BACKPACK:
				{
					var newTrigger = NewTrigger();
					BackPackOpenView.OnClose.Register(newTrigger);
					_eventListener = newTrigger;
					break;
				}
			case EPartEventType.USE_ITEM:
				{
					var newItemTrigger = NewItemTrigger();
					CLogicBoard.EventBroadcaster.ItemUse.Register(newItemTrigger);
					_eventListener = newItemTrigger;
					break;
				}
			case EPartEventType.BEFORE_VIKING_FINISH: {
					var newVikingTrigger = NewVikingTrigger();
					CBoard.EventBroadcaster.BeforeVikingFinish.Register(newVikingTrigger);
					_eventListener = newVikingTrigger;
					break;
				}
			case EPartEventType.ON_BOSS_REAL_DEATH: {
					var newTrigger = NewTrigger();
					CBoard.EventBroadcaster.OnBossRealDeath.Register(newTrigger);
					_eventListener = newTrigger;
					break;
				}
		}
	}

	/// <summary>
	/// Expires the listener and drops the reference, which turns IsInUse false.
	/// </summary>
	private void KillCallback() {
		Debug.LogWarning("Kill Callback " + this);
		if (_eventListener != null) {
			_eventListener.Expire();
		}
		_eventListener = null;
	}

	private ILevelPart _part;
	private ILevelEvent _ev;

	/// <summary>
	/// Kills any listener left from an earlier Register before subscribing, so repeated calls keep
	/// one subscription, and resets _triggered afterwards; part is kept for the virtualY lookup in
	/// IsPosition.
	/// </summary>
	public void Register(ILevelEvent ev, ILevelPart part) {
		_ev = ev;
		_part = part;
		KillCallback();
		RegisterCallback();
		_triggered = false;
	}

	private IExpirableTrigger _eventListener;

	/// <summary>
	/// The ev argument is not compared with the registered one, so any call clears the registered
	/// event.
	/// </summary>
	public void Unregister(ILevelEvent ev) {
		KillCallback();
		_ev = null;
	}

	public override string ToString() {
		return string.Format(
			"[{0}:{1},{2} {3}" + ( _posType == EPartEventBoardPositionType.ANY ? "]" : "({4},{5})]" )
			, _type, _int0, _int1, _posType, _posX, _posY
		);
	}
}
