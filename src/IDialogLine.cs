/// <summary>
/// Declares one dialog line's text code, typing speed, period delay and timing.
/// </summary>
public interface IDialogLine {

	string TextCode { get; }
	int CharsPerSecond { get; }
	float PeriodDelay { get; }

	bool IsTimed { get; }
	float ExhibitionTime { get; }
}
