using UnityEngine;

/// <summary>
/// Declares a listener that reacts to a changed value through Call.
/// </summary>
public interface IChangedValueEventListener 
{
	void Call();
}
