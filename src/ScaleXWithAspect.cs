/*
 * Each frame, in the editor too, sets the X scale to the screen aspect times the multiplier,
 * floored at 16:9: a 16:9 or narrower screen gives 1, and a 2:1 screen gives 1.125.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ScaleXWithAspect : MonoBehaviour
{
    public float _minAspect = 1.777777777f; // 16/9

    public float _aspectMultiplier = 9f / 16f; // 9/16 = .5625f

    void Update()
    {
        float aspect = (float)Screen.width / Screen.height;
        aspect = Mathf.Max(aspect, _minAspect);

        Vector3 scale = transform.localScale;
        scale.x = aspect * _aspectMultiplier;
        transform.localScale = scale;
    }
}
