/*
 * MonoBehaviour base that lazily fetches the component of type T from its own GameObject and
 * caches it for subclasses.
 */
using UnityEngine;

public class AttachedComponent<T> : MonoBehaviour where T : Component {

    T m_attachedWidget = null;
    protected T Attached {
        get {
            if (m_attachedWidget == null) {
                m_attachedWidget = GetComponent<T>();
            }
            return m_attachedWidget;
        }
    }

}
