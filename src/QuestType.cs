/// <summary>
/// Which list a saved quest belongs to. Stored as an int in QuestCapsule.
/// </summary>
public enum QuestType
{
	Main,
	Side,
	Daily
}
