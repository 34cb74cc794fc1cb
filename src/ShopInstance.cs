using UnityEngine;

// A shop on the world map.
public class ShopInstance : MonoBehaviour
{
}
