/*
 * Lazily fetches a component of type T from one given GameObject and caches it, repeating the
 * lookup while the cache is null or destroyed.
 */
using UnityEngine;

public class CachedComponent<T> where T : Component {

    GameObject m_gameObject;
    T m_cache = null;

    public CachedComponent(GameObject go) {
        m_gameObject = go;
    }

    public T Component {
        get {
            if (m_cache == null)
                m_cache = m_gameObject.GetComponent<T>();
            return m_cache;
        }
    }
}
