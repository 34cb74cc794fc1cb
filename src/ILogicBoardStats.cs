/// <summary>
/// Counts vikings, monsters and other pieces, and offers an all-clear event.
/// </summary>
public interface ILogicBoardStats
{
	int VikingsCount { get; }
	int MonstersCount { get; }
	int OthersCount { get; }

	IEventRegister AllClear { get; }
}
