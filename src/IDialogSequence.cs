/// <summary>
/// Declares a sequence of dialog lines read by index with their actor.
/// </summary>
public interface IDialogSequence {
	int Count { get; }

	IDialogLine this[int id] { get; }

	IDialogActor Actor { get; }
}
