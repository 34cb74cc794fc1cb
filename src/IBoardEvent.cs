using UnityEngine;


/// <summary>
/// Declares registration of a level event together with its level part.
/// </summary>
public interface IBoardEvent {
	void Register(ILevelEvent ev, ILevelPart part);
	void Unregister(ILevelEvent ev);
}
