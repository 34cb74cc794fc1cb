// Stand-in for NGUI's button components (UIButton, UIButtonScale, UIPlaySound, UIButtonMessage): only UIButtonMessage acts headless, sending its message when clicked.
using UnityEngine;

public class UIButton : MonoBehaviour
{
}

public class UIButtonScale : MonoBehaviour
{
}

public class UIPlaySound : MonoBehaviour
{
}

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	// A click is the OnClick message sent to this object; it is dropped while disabled.
	void OnClick()
	{
		if (!enabled || string.IsNullOrEmpty(functionName))
			return;
		if (target == null)
			target = gameObject;
		target.SendMessage(functionName);
	}
}
