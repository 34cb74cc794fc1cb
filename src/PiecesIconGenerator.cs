using UnityEngine;

/// <summary>
/// Auxiliar script for obtaining pieces icons. Generates a collection of pieces icons 
/// for UI toasts, inventory, etc.
/// </summary>
public class PiecesIconGenerator : MonoBehaviour {

	/// <summary>
	/// Assigned in the inspector but not read by this script.
	/// </summary>
	[SerializeField]
	private CBoard _board;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
