using UnityEngine;

public class ActivateOnMobile : MonoBehaviour
{
	void Awake () {
#if UNITY_IPHONE
        gameObject.SetActive(true);
#endif
#if UNITY_ANDROID
        gameObject.SetActive(true);
#endif
#if !UNITY_IPHONE && !UNITY_ANDROID
        gameObject.SetActive(false);
#endif
    }
}
