/*
 * Gives static access to an object of type T found by FindObjectOfType, caching it until it is
 * null or destroyed.
 */
using UnityEngine;

public abstract class Singleton<T> where T: Object {

    static T _instance;

    protected Singleton() {
    }

    public static T Instance {
        get {
            if (_instance == null) {
                _instance = (T)Object.FindObjectOfType(typeof(T));
            }
            return _instance;

        }
    }

}
