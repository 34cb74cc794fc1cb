using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A world map: the nodes under it (those whose nearest parent world is this one), its initial
/// node, the node icon colours and the path styles.
/// </summary>
public class WorldInstance : MonoBehaviour, IWorldInstance
{
	[SerializeField]
	private WorldNode _initialNode;
	[SerializeField]
	private WorldNodeIconDefinition _worldNodeIcons;
	[SerializeField]
	private WorldPathSkin _pathSkin;

	private List<WorldNode> _nodes;

	public WorldNode InitialNode { get { return _initialNode; } }

	public WorldNodeIconDefinition WorldNodeIcons { get { return _worldNodeIcons; } }

	public WorldPathSkin PathSkin { get { return _pathSkin; } }

	private List<WorldNode> Nodes
	{
		get
		{
			if (_nodes == null)
			{
				_nodes = new List<WorldNode>(GetComponentsInChildren<WorldNode>(true));
				_nodes.RemoveAll(node => node.ParentWorld != this);
			}
			return _nodes;
		}
	}

	public int NodeCount { get { return Nodes.Count; } }

	public WorldNode Node(int i)
	{
		return Nodes[i];
	}

	public bool Contains(WorldNode node)
	{
		return Nodes.Contains(node);
	}

	/// <summary>
	/// The paths of this world's nodes that lead to the given node.
	/// </summary>
	public List<WorldPath> Incoming(WorldNode node)
	{
		var result = new List<WorldPath>();
		foreach (var origin in Nodes)
		{
			for (int i = 0; i < origin.PathCount; i++)
			{
				if (origin.Path(i).Destination == node)
				{
					result.Add(origin.Path(i));
				}
			}
		}
		return result;
	}
}
