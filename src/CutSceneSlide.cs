/// <summary>
/// One slide of a scripted cutscene, as the level script reader reads it (nothing shows the slides).
/// </summary>
public class CutSceneSlide {
	public CutSceneSlide(float duration, string text, string texture) {
	}
}
