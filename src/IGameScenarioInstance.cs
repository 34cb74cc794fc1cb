/*
 * Declares scenario state: flags requested or ignored per object, randomized from chances or
 * cleared, offset and size bounds, the board guide, and the current part.
 */
using UnityEngine;

public interface IGameScenarioInstance {

	void IgnoreFlag (string flag, object obj);
	void RequestFlag (string flag, object obj);

	/// <summary>
	/// Flags come from an IChancesCollection that looks up chances by name.
	/// </summary>
	void RandomizeFlags (IChancesCollection chances);
	void ClearFlags ();

	Vector3 MinOffset {get;}
	Vector3 MinSize {get;}
	Vector3 MaxOffset {get;}
	Vector3 MaxSize {get;}

	IBoardGuideLines Guide {get;}

	void UpdatePart (ILevelPart currentPart);
}
