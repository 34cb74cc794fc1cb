/*
 * Declares add, remove, remove-at-index and contains operations on a cached collection.
 */
using UnityEngine;

public interface ICachedCollectionInteration<T> {

	void Add(T t);
	bool Remove(T t);
	void RemoveAt(int i);
	bool Contains(T t);
}
