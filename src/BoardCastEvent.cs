/*
 * Listens for cast events from the logic board's broadcaster and relays each one to all level
 * events registered on it. Events are filtered to one caster name, or to every caster when none is
 * given. It subscribes when the first level event arrives and unsubscribes when the last one
 * leaves.
 */
using System.Collections.Generic;

public class BoardCastEvent : IBoardEvent
{
	string m_caster;
	List<ILevelEvent> m_events = new List<ILevelEvent>();

    public BoardCastEvent(string caster)
    {
        m_caster = caster;
    }

    public BoardCastEvent()
    {
    }


    IBroadEventRegister<string> Event { get { return CLogicBoard.EventBroadcaster.CastEvent; } }
	
	private void Register()
	{
		if (Event == null)
		{
			UnityEngine.Debug.Log("BaseBoardEvent cant register");
			return;
		}
		if (m_caster != null)
		{
			Event.Register(m_caster, Trigger);
		}
		else
		{
			Event.Register(Trigger);
		}
	}

	private void Trigger()
	{
		foreach (var ev in m_events)
		{
			ev.Trigger(this);
		}
	}

	private void Unregister()
	{
		if (Event == null)
		{
			UnityEngine.Debug.Log("BaseBoardEvent cant unregister");
			return;
		}

		if (m_caster != null)
		{
			Event.Unregister(m_caster, Trigger);
		}
		else
		{
			Event.Unregister(Trigger);
		}
	}

	void IBoardEvent.Register(ILevelEvent ev, ILevelPart part)
	{
		// The part is unused here, and a repeated listener is kept only once.
		if (m_events.Count == 0) { Register(); } // first event registered
		if (!m_events.Contains(ev)) { m_events.Add(ev); };
	}

	void IBoardEvent.Unregister(ILevelEvent ev)
	{
		m_events.Remove(ev);
		if (m_events.Count == 0) { Unregister(); } // last event unregistered
	}
	public override string ToString()
	{
		return string.Format("[Cast:{0}]", m_caster);
	}
}
