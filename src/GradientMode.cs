/// <summary>
/// Gradient coordinate mode: Global is 0, Local is 1.
/// </summary>
public enum GradientMode {
	Global,
	Local
}
