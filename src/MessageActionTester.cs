/*
 * Inspector test harness: ticking m_createOne starts one MessageAction with m_message, and setting
 * an m_stop entry stops and drops the matching action.
 */
using UnityEngine;
using System.Collections.Generic;

public class MessageActionTester : MonoBehaviour {
	List<ILevelAction>		m_action = new List<ILevelAction>();
	public string			m_message = "DragToExitAdvice";
	public bool 			m_createOne;
	public List<bool>		m_stop = new List<bool>(); // flags for actions to stop

	void Update(){
		if (m_createOne) {
			m_createOne = false;

			ILevelAction one = new MessageAction (m_message, null);
			one.Start ();
			m_action.Add (one);
		}
		// Flags are padded and removed alongside the actions, so each flag stays at its action's
		// index.
		for(int i = (m_action.Count - 1); i >= 0; --i) { // reverse: stop remove items
			while (m_stop.Count <= i) {
				m_stop.Add(false);	// reset falgs
			}
			if(m_stop[i]) {
				m_action [i].Stop ();
				m_action.RemoveAt (i);
				m_stop.RemoveAt (i);
			}
		}
	}
}
