/*
 * Singleton base that hides the Guaranteed<T> Instance and Request members, calling GetInstance
 * with true instead.
 */
using UnityEngine;

public abstract class Eternal<T>: Guaranteed<T> where T: Component {

	protected Eternal() {
	}

	public new static T Instance {
		get  { return Guaranteed<T>.GetInstance(true); }
	}

    public static new void Request() {
        Guaranteed<T>.GetInstance(true);
    }
}
