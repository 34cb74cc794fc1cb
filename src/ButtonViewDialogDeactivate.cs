/*
 * Disables every child button while a valid dialog is open and enables them again when it closes.
 * It checks each frame but touches the buttons only when the state flips.
 */
using System.Collections.Generic;
using UnityEngine;

public class ButtonViewDialogDeactivate : MonoBehaviour
{
    private List<ButtonView> _buttons;
    private bool _lastState;

    private void Awake()
    {
        _buttons = new List<ButtonView>(GetComponentsInChildren<ButtonView>(true));
        // With no buttons the component disables itself, so OnEnable and Update never run.
        enabled = _buttons.Count > 0;
    }

    private void OnEnable()
    {
        ForceUpdateState(TestActivation);
    }

    private bool TestActivation
    {
        get { return !DialogService.HasValidDialog; }
    }

    private void ForceUpdateState(bool state)
    {
        for (var i = 0; i < _buttons.Count; ++i)
        {
            _buttons[i].enabled = state;
        }
        _lastState = state;
    }

    private void Update()
    {
        var state = TestActivation;
        if (state == _lastState)
        {
            return;
        }
        ForceUpdateState(state);
    }
}
