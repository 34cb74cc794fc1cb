using UnityEngine;

// Marks a button that ButtonView turns on and off with itself.
public class K10Button : MonoBehaviour
{
}
