/*
 * Base for components that look up and cache a widget of type T on their own GameObject.
 */
using UnityEngine;


public abstract class CNGUIWidgetComponent<T> : MonoBehaviour where T : UIWidget
{
	private T m_attachedWidget;
	protected T BaseWidget
	{
		get {
			if (m_attachedWidget == null)
			{
				m_attachedWidget = GetComponent<T>();
			}
			return m_attachedWidget;
		}
	}
}
