/*
 * Once at start, sets local X from the screen aspect through a curve that maps aspect 1 to 0 and
 * 16:9 to -0.77.
 */
using UnityEngine;

public class SellerBalloonPositionFix : MonoBehaviour
{
    [SerializeField]
    AnimationCurve _desiredX = AnimationCurve.EaseInOut(1, 0, 16/9f, -.77f);

    void Start()
    {
        Vector3 position = transform.localPosition;
        position.x = _desiredX.Evaluate((float)Screen.width / Screen.height);
        transform.localPosition = position;
    }
}
