using System;
using UnityEngine;

/// <summary>
/// A route of the world map from one node to another, of a visibility type.
/// </summary>
[Serializable]
public class WorldPath
{
	[SerializeField]
	private WorldNode _origin;
	[SerializeField]
	private WorldNode _destination;
	[SerializeField]
	private EPathType _pathType;

	public WorldNode Origin { get { return _origin; } }
	public WorldNode Destination { get { return _destination; } }
	public EPathType PathType { get { return _pathType; } }
}
