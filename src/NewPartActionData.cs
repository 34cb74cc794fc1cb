/*
 * Describes one scripted part action as serialized data: _type picks the action, and the generic
 * slots (_string0, _int0 to _int2, _float0, _float1, _bool0, _gameObject0, _monoBehaviour0) supply
 * its arguments, with a meaning that depends on the type. The concrete ILevelAction is built
 * lazily on first use, and Start, Stop, Destroy and isPlaying forward to it. The object passes
 * itself to message, prefab, popup and piece-description actions, and as
 * ITransformPositionProvider it turns _posX, _posY or _posTag into a world position.
 */
using System;
using UnityEngine;

[Serializable]
public class NewPartActionData : ILevelAction, ITransformPositionProvider {

	[SerializeField]
	private EPartActionType _type;

	[SerializeField]
	private EPrefabPositioning _positioningType;

	[SerializeField]
	private float _posX;

	[SerializeField]
	private float _posY;

	[SerializeField]
	private TransformTag.ETransformTag _posTag;

	[SerializeField]
	private GameObject _gameObject0;

	[SerializeField]
	private string _string0;

	[SerializeField]
	private int _int0;
	[SerializeField]
	private int _int1;
	[SerializeField]
	private int _int2;

	[SerializeField]
	private MonoBehaviour _monoBehaviour0;
	[SerializeField]
	private bool _bool0;

	[SerializeField]
	private float _float0;
	[SerializeField]
	private float _float1;

	private bool _triggered;

	public bool IsInUse { get { return _action != null; } }

	public bool RepeatOnRetry { get { return true; } }

	/// <summary>
	/// Null means no position is given: DEFAULT_POSITION, a mode not handled below, or BOARD with
	/// no guide.
	/// </summary>
	Vector3? ITransformPositionProvider.Position {
		get {
			switch ( _positioningType ) {
				case EPrefabPositioning.DEFAULT_POSITION: {
						return default(Vector3?);
					}
				case EPrefabPositioning.BOARD: {
						var guide = GameScenarioManager.Current.Guide;
						if (guide == null) {
							break;
						}
						// Bilinear interpolation between the four surrounding cells: with _posX
						// 2.25 and _posY 1.5 the corners are cells (2,1), (3,1), (2,2) and (3,2),
						// the bottom and top edges are taken a quarter of the way along X, and the
						// result lies halfway between them; whole coordinates collapse all four
						// corners to one cell.
						var minX = Mathf.FloorToInt(_posX);
						var minY = Mathf.FloorToInt(_posY);
						var pos00 = guide.RealCellPosition(Mathf.FloorToInt(_posX), Mathf.FloorToInt(_posY));
						var pos10 = guide.RealCellPosition(Mathf.CeilToInt(_posX), Mathf.FloorToInt(_posY));
						var pos01 = guide.RealCellPosition(Mathf.FloorToInt(_posX), Mathf.CeilToInt(_posY));
						var pos11 = guide.RealCellPosition(Mathf.CeilToInt(_posX), Mathf.CeilToInt(_posY));
						var tPoint = _posX - minX;
						var tPointY = _posY - minY;
						var botPoint = pos00 + (pos10 - pos00) * tPoint;
						var topPoint = pos01 + (pos11 - pos01) * tPoint;
						return botPoint + (topPoint - botPoint) * tPointY;
					}
				case EPrefabPositioning.REAL: {
						return new Vector3(_posX, _posY, 0f);
					}
				case EPrefabPositioning.TAG: {
						return TransformTag.GetTransformTagged(_posTag).position;
					}
			}
			return default(Vector3?);
		}
	}

	private ILevelAction _action;

	/// <summary>
	/// A type with no case leaves _action null, so each access runs the switch again and Start,
	/// Stop and Destroy do nothing.
	/// </summary>
	private ILevelAction Action {
		get {
			if (_action == null) {
				switch ( _type ) {
					case EPartActionType.MESSAGE: {
							_action = new MessageAction(_string0, this);
							break;
						}
					case EPartActionType.SCENE_EVENT: {
							_action = new LevelExitAction(_int1, "IsPulsing");
							break;
						}
					case EPartActionType.PREFAB: {
							_action = new NewPrefabAction(_gameObject0, this);
							break;
						}
					case EPartActionType.POPUP: {
							_action = new NewPopupAction(_string0, _gameObject0, this);
							break;
						}
					case EPartActionType.DONT_USE: {
							// The as cast yields null when _monoBehaviour0 is not a DialogActor.
							_action = new DialogAction(_monoBehaviour0 as DialogActor, _string0, _int0, _float1, _bool0, _float0);
							break;
						}
					case EPartActionType.DIALOG: {
							_action = new DialogAction(_monoBehaviour0 as DialogActor, _string0, _int0, _float1, _bool0, _float0);
							break;
						}
					case EPartActionType.GIVE_XP: {
							// A negative _int0 wraps on the unchecked cast, so -1 becomes
							// 4294967295.
							_action = new GiveXpAction((uint)_int0, (EXpRewardType)_int1);
							break;
						}
					case EPartActionType.PIECE_DESCRIPTION: {
							_action = new NewPiecePopupAction((PieceUtils.EType)_int1, this);
							break;
						}
				}
			}
			return _action;
		}
	}

	public bool isPlaying {
		get {
			var action = Action;
			return action != null && action.isPlaying;
		}
	}
	
	public void Start() {
		_triggered = true;
		var action = Action;
		if (action != null) {
			action.Start();
		}
	}
	
	public void Stop() {
		_triggered = false;
		var action = Action;
		if (action != null) {
			action.Stop();
		}
	}
	
	public void Destroy() {
		_triggered = false;
		var action = Action;
		if (action != null) {
			action.Destroy();
		}
		action = null;
	}

	/// <summary>
	/// Board coordinates and the tag appear only when the positioning is not DEFAULT_POSITION, and
	/// a missing game object prints as NULL.
	/// </summary>
	public override string ToString() {
		return string.Format(
			"[{0}:{1},{2} {7} {8} {3}" + ( _positioningType == EPrefabPositioning.DEFAULT_POSITION ? "]" : "({4},{5})({6})]" )
			, _type, _int0, _int1 , _positioningType, _posX, _posY, _posTag, _string0, _gameObject0 == null ? "NULL" : _gameObject0.name
		);
	}
}
