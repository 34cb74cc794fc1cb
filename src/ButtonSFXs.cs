/*
 * Plays a random clip from _onClick whenever the button is clicked, falling back to a Button on
 * the same object if none is assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonSFXs : MonoBehaviour
{
    [SerializeField]
    private RandomClipFX _onClick;

    [SerializeField]
    private Button _button;

    void Awake()
    {
        if (_button == null)
        {
            _button = GetComponent<Button>();
        }

        _button.onClick.AddListener(Play);
    }

    void Play()
    {
        // Clicks arriving while this component or its object is inactive play nothing.
        if (isActiveAndEnabled == false)
        {
            return;
        }
        _onClick.PlaySomeClip();
    }
}
