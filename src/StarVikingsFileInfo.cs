using UnityEngine;

/// <summary>
/// File paths.
/// Manages the access to the secure store paths.
/// </summary>
public static class StarVikingsFileInfo {
	/// <summary>
	/// The data extention.
	/// </summary>
	public const string DATA_EXTENTION = ".svd";

	/// <summary>
	/// Persistent storage path.
	/// </summary>
	public static string PERSISTENT_PATH = Application.persistentDataPath + "/Persistency/";	
}
