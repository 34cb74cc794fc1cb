using UnityEngine;

/// <summary>
/// Marks the stage hologram prefab that LevelProgressionBezier lays out.
/// </summary>
public class StageHoloController : MonoBehaviour
{
}
