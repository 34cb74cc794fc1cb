using UnityEngine;

/// <summary>
/// A character that speaks the lines of dialog actions.
/// </summary>
public class DialogActor : MonoBehaviour
{
}
