/// <summary>
/// The saved state of one quest.
/// </summary>
[System.Serializable]
public class QuestPersistentData
{
	public bool IsCompleted;
	public int Count;
}
