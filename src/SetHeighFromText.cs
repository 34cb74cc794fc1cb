using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class SetHeighFromText : MonoBehaviour
{
    [SerializeField]
    Text _text;
    [SerializeField]
    float _margin = 50;

    void Awake()
    {
        // Falls back to the first Text among the children.
        if (_text == null)
        {
            _text = GetComponentInChildren<Text>();
        }

        UpdateSize();
    }

    void Update()
    {

        UpdateSize();
    }

    public void UpdateSize()
    {
        RectTransform rectTransform = transform as RectTransform;

        if (_text == null)
        {
            // With no text the rect collapses to zero size.
            rectTransform.sizeDelta = Vector2.zero;
            return;
        }

        float height = _text.preferredHeight + _margin;

        if (!Mathf.Approximately(height, rectTransform.sizeDelta.y))
        {
            // A width delta of 0 leaves the width to the anchors. With a preferred height of 100
            // and margin 50, the height becomes 150.
            rectTransform.sizeDelta = new Vector2(0, height);
        }
    }
}
