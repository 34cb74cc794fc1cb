/*
 * Lazily finds a GameObject by name and caches its component of type T, returning null until both
 * exist.
 */
using UnityEngine;

public class NamedSingletonComponent<T> where T : Component
{
    T _instance;
    GameObject _cachedObject;
    string _name;

    public NamedSingletonComponent(string objectAttachedName)
    {
        _name = objectAttachedName;
    }

    public T Instance
    {
        get
        {
            if (_instance == null)
            {
                if (_cachedObject == null)
                {
                    // GameObject.Find sees only active objects; a found object stays cached even
                    // if it lacks T, so later accesses retry only GetComponent.
                    _cachedObject = GameObject.Find(_name);
                }

                if (_cachedObject != null)
                {
                    _instance = _cachedObject.GetComponent<T>();
                }
            }

            return _instance;

        }
    }

}
