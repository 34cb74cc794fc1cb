/*
 * A base view for one board piece. Assigning LogicPiece subscribes a damage popup and calls
 * InitPieceLogic, and Update drains the popups at the view's position each frame.
 */
using System;
using System.Collections;
using UnityEngine;

public abstract class PieceView : MonoBehaviour
{
	IPiece _logicPiece;
	readonly PieceNotificationQueue _notifications = new PieceNotificationQueue();

	public IPiece LogicPiece
	{
		get { return _logicPiece; }
		set
		{
			_logicPiece = value;
			// A damage of 5 queues the text "-5".
			value.OnDamageTaken.Register(damage => _notifications.EnqueueTextMessage("-" + damage));
			InitPieceLogic();
		}
	}

	public abstract bool Compatible(Type t);

	void Update()
	{
		_notifications.Update(transform.position);
	}

	protected virtual void InitPieceLogic()
	{
	}

	protected virtual IEnumerator PieceDemonstration()
	{
		yield break;
	}
}
