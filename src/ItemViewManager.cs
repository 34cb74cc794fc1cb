/*
 * Starts every listed item effect when this component is enabled, and disables each one when it is
 * disabled.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemViewManager : MonoBehaviour {
    [SerializeField] List<ItemFxInstance> _fxs;

    void OnEnable() {
        for(int i = 0; i < _fxs.Count; ++i) {
            _fxs[i].Start();
        }
    }

    void OnDisable() {
        for(int i = 0; i < _fxs.Count; ++i) {
            _fxs[i].Disable();
        }
    }
}
