using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Base for events with no tag or position filter; one broadcaster subscription serves every
/// listening level event.
/// </summary>
public abstract class GenericBaseBoardEvent: IBoardEvent {
	List<ILevelEvent>				m_events = new List<ILevelEvent>();
	protected abstract IBroadEventRegister Event { get; }

	protected GenericBaseBoardEvent(){}

	void Trigger(){
		foreach (var ev in m_events){
			ev.Trigger(this);
		}
	}

	void IBoardEvent.Register(ILevelEvent ev, ILevelPart part){
		// unsafe: must also unregister, usually in Finish() when removing the Update
		if (m_events.Count == 0) Event.Register (Trigger); // first event registered
		if (!m_events.Contains(ev)) { m_events.Add (ev);};
	}

	void IBoardEvent.Unregister(ILevelEvent ev){
		m_events.Remove(ev);
		if(m_events.Count == 0) Event.Unregister (Trigger); // last event unregistered
	}
}
