/*
 * On awake, registers this object's ButtonView with WorldSelectionManager as the ship button.
 */
using UnityEngine;

public class ShipButton : MonoBehaviour
{
    void Awake()
    {
        WorldSelectionManager.SetShipButton(GetComponent<ButtonView>());
    }
}
