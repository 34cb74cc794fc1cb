/// <summary>
/// Builds the data for a level on request.
/// </summary>
public interface ILevelProvider
{
	ILevelData BuildLevelData();
}
