/// <summary>
/// One slide of a scripted cutscene: its text and picture, shown for a duration in seconds.
/// </summary>
public class CutSceneSlide {
	public CutSceneSlide(float duration, string text, string texture) {
		Duration = duration;
		Text = text;
		Texture = texture;
	}

	public float Duration { get; private set; }
	public string Text { get; private set; }
	public string Texture { get; private set; }
}
