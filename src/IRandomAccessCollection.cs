/*
 * A collection that adds read-only indexing and index lookup of items.
 */
using System.Collections.Generic;

public interface IRandomAccessCollection<T> : ICollection<T> {
	T this[int index]{ get; }
	
	int IndexOf(T item);
}
