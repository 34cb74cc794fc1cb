/*
 * Lazily finds a component of type T on a GameObject or its children and caches it.
 */
using UnityEngine;

public class CachedChildComponent<T> where T:Component {

    GameObject m_gameObject;
    T m_cache = null;

    public CachedChildComponent(GameObject go) {
        m_gameObject = go;
    }

    public T Component {
        get {
            // A missing or destroyed component compares equal to null, so the search repeats on
            // each access until one is found.
            if (m_cache == null)
                m_cache = m_gameObject.GetComponentInChildren<T>();
            return m_cache;
        }
    }
}
