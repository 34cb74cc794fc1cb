using UnityEngine;

// A tavern on the world map.
public class TavernInstance : MonoBehaviour
{
}
