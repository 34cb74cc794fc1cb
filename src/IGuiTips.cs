using UnityEngine;

/// <summary>
/// Declares GUI tips queried by name and marked learned by name.
/// </summary>
public interface IGuiTips
{
	bool Tip(string name);
	void NotifyLearn (string name);
}
