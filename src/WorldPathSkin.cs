using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Line styles of the world map's paths, one list per path type indexed by path state: 0 while the
/// origin is not cleared, 1 once it is, 2 once the destination is cleared too. The state last shown
/// is kept in the party's progression, so a path opens in its saved style and blends to the new one.
/// </summary>
public class WorldPathSkin : MonoBehaviour
{
	[Serializable]
	public class Style : ILineRendererStyle
	{
		[SerializeField]
		private Material _material;
		[SerializeField]
		private float _originScale = 1;
		[SerializeField]
		private float _destinationScale = 1;
		[SerializeField]
		private Color _originColor = Color.white;
		[SerializeField]
		private Color _destinationColor = Color.white;

		public Material PathMaterial { get { return _material; } }
		public float OriginScale { get { return _originScale; } }
		public float DestinationScale { get { return _destinationScale; } }
		public Color OriginColor { get { return _originColor; } }
		public Color DestinationColor { get { return _destinationColor; } }
	}

	[SerializeField]
	private List<Style> _normal = new List<Style>();
	[SerializeField]
	private List<Style> _hidden = new List<Style>();
	[SerializeField]
	private List<Style> _superHidden = new List<Style>();

	public ILineRendererStyle GetInitialStyle(WorldNode origin, WorldNode destination, EPathType type)
	{
		return Get(type, PartyManager.Party.Progression.LastState(origin, destination));
	}

	public ILineRendererStyle GetStyleNotNull(WorldNode origin, WorldNode destination, EPathType type)
	{
		var progression = PartyManager.Party.Progression;
		int state = !progression.Cleared(origin) ? 0 : progression.Cleared(destination) ? 2 : 1;
		progression.LastSetState(origin, destination, state);
		return Get(type, state);
	}

	private Style Get(EPathType type, int state)
	{
		var styles = type == EPathType.HIDDEN ? _hidden : type == EPathType.SUPER_HIDDEN ? _superHidden : _normal;
		return styles[Mathf.Clamp(state, 0, styles.Count - 1)];
	}
}
