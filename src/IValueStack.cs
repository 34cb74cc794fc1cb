using System;

/// <summary>
/// Collection that can sum all values inserted
/// </summary>
public interface IValueStack<T> where T : IComparable
{
	/// <summary>
	/// Each value is added with an owner object; Max needs T to be comparable.
	/// </summary>
	void Add(object o, T t);

	void Remove(object o, T t);

	T Sum { get; }
	T Max { get; }
}
