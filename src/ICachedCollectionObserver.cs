using UnityEngine;

/// <summary>
/// Declares read access by index and count, plus events for added and removed elements.
/// </summary>
public interface ICachedCollectionObserver<T> {
	int Count{get;}
	T this[int id] {get;}

	IEventRegister<T> OnElementAdded {get;}
	IEventRegister<T> OnElementRemoved {get;}
	IEventRegister<T> OnNotNullElementRemoved {get;}
}
