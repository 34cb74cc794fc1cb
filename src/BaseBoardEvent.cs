/*
 * Adapts a broadcaster keyed by tag and board position into one shared trigger for level events.
 * The first level event to register subscribes it, converting the position to the part's virtual
 * row, and the last one to leave unsubscribes it. Subclasses only supply the broadcaster. The
 * constructor chosen decides whether tag, position, both or neither filter the subscription, and
 * each trigger is passed on to every listening level event.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public abstract class BaseBoardEvent: IBoardEvent {
	string							m_tag; // tag of the event, null meaning any tag
	PiecePosition					m_position = PiecePosition.Null; // position of the event, null meaning any position	
	PiecePosition					m_registeredPosition = PiecePosition.Null; // virtual position used at registration
	bool							m_useTag;
	bool							m_usePos;

	List<ILevelEvent>				m_events = new List<ILevelEvent>();
	protected abstract IBroadEventRegister<string, PiecePosition> Event { get; }

	public BaseBoardEvent(string tag, PiecePosition pos){
		m_tag = tag;
		m_position = pos;
		m_useTag = true;
		m_usePos = true;
	}

	public BaseBoardEvent(string tag){
		m_tag = tag;
		m_useTag = true;
	}

	public BaseBoardEvent(PiecePosition pos){
		m_position = pos;
		m_usePos = true;
	}

	public BaseBoardEvent(){}

	void Register(ILevelPart part){
		Debug.Log("Register " + this.GetType());
		if (Event == null) {
			Debug.Log("BaseBoardEvent cant register");	
			return;
		}
		// The part remaps only the Y. Only the first listener's part is used, since later Register
		// calls skip this step.
		var convertedPos = new PiecePosition(m_position.X, part.virtualY(m_position.Y));
		if (m_usePos && !object.Equals(m_position, convertedPos)){
			Debug.LogWarning("Convert pos real" + m_position + " to virtual " + convertedPos);
		}
		// Kept so Unregister removes the subscription under the same virtual key, not the real
		// position.
		m_registeredPosition = convertedPos;

		// unsafe: must also unregister, usually in Finish() when removing the Update
		if (m_useTag && m_usePos) {
			Debug.LogWarning("Registered event " + this + " " + m_tag + " at " + convertedPos);
			Event.Register (m_tag, convertedPos, Trigger);
		} else if (m_useTag) {
			Debug.LogWarning("Registered event " + this + " " + m_tag);
			Event.Register (m_tag, Trigger); 
		} else if (m_usePos){
			Debug.LogWarning("Registered event " + this + " " + convertedPos);
			Event.Register (convertedPos, Trigger);
		} else {
			Debug.LogWarning("Registered event " + this + " without tag");
			Event.Register (Trigger);
		}
	}

	void Trigger(){
		foreach (var ev in m_events){
			ev.Trigger(this);
		}
	}

	void Unregister(){
		Debug.Log("Unregister " + this.GetType());
		if (Event == null) {
			Debug.Log("BaseBoardEvent cant unregister");	
			return;
		}

		if(m_useTag && m_usePos) {
			Event.Unregister (m_tag, m_registeredPosition, Trigger);
		}else if(m_useTag) {
			Event.Unregister (m_tag, Trigger);
		} else if (m_usePos){
			Event.Unregister (m_registeredPosition, Trigger);
		} else {
			Event.Unregister (Trigger);
		}
	}

	void IBoardEvent.Register(ILevelEvent ev, ILevelPart part){
		// Subscription happens before the add, while the list is still empty. A repeated listener
		// is not added twice.
		if (m_events.Count == 0) {Register(part);} // first event registered
		if (!m_events.Contains(ev)) { m_events.Add (ev);};
	}

	void IBoardEvent.Unregister(ILevelEvent ev){
		m_events.Remove(ev);
		if(m_events.Count == 0) {Unregister();} // last event unregistered
	}
	public override string ToString (){
		// A null tag prints as Null.
		return string.Format ("[{0}:{1}]", m_tag??"Null", m_position);
	}
}
