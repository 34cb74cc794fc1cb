/// <summary>
/// Reports one mission's progress by code name: cleared and reached stages and open shortcuts, plus
/// debug reset and finish calls.
/// </summary>
public interface IMissionProgressionInfo
{
	string CodeName { get; }

	bool IsStageCleared (int stage);
	bool IsStageReached (int stage);
	bool IsShortcutOpen(int shortcutId);
	
	void DebugReset();
	void DebugFinish();
}
