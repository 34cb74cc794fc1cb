// Stand-in for NGUI's widgets (UIWidget, UILabel, UISprite): nothing is drawn headless; they keep their text and sprite name.
public class UIWidget : UnityEngine.MonoBehaviour
{
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName;
}
