using UnityEngine;

/// <summary>
/// Icon of a world-map node. Its animator gets the reach, cleared and selected states; SetSkin
/// takes the colours of the node's kind, and while reachable but not cleared the icon cycles
/// between the normal and bright colour.
/// </summary>
public class LevelIconController : MonoBehaviour
{
	[SerializeField]
	private SpriteRenderer _icon;
	[SerializeField]
	private Animator _animator;

	private WorldNodeIconColorDefinition _skin;
	private float _cycleTime = 1;
	private bool _canReach;
	private bool _cleared;

	public bool CanReach
	{
		set
		{
			_canReach = value;
			SetBool("CanReach", value);
		}
	}

	public bool Cleared
	{
		set
		{
			_cleared = value;
			SetBool("Cleared", value);
		}
	}

	public void Select()
	{
		SetBool("Selected", true);
	}

	public void Unselect()
	{
		SetBool("Selected", false);
	}

	public void SetSkin(WorldNode node, WorldNodeIconDefinition icons)
	{
		_skin = icons.GetSkin(IconType(node));
		_cycleTime = icons.BrightCycleTime;
	}

	private static ELevelIconType IconType(WorldNode node)
	{
		var data = node.Data;
		if (data is ShopInstance) return ELevelIconType.STORE;
		if (data is TavernInstance) return ELevelIconType.TAVERN;
		if (data is WorldInstance) return ELevelIconType.OTHER_WORLD;
		if (data is ValhallaBalance) return ELevelIconType.VALHALLA;
		var result = ELevelIconType.NORMAL;
		foreach (var path in node.IncomingPaths)
		{
			if (path.PathType == EPathType.SUPER_HIDDEN) return ELevelIconType.SUPER_HIDDEN;
			if (path.PathType == EPathType.HIDDEN) result = ELevelIconType.HIDDEN;
		}
		return result;
	}

	private void SetBool(string name, bool value)
	{
		if (_animator != null)
		{
			_animator.SetBool(name, value);
		}
	}

	private void Update()
	{
		if (_skin == null || _icon == null)
		{
			return;
		}
		_icon.color = _canReach && !_cleared
			? Color.Lerp(_skin.Color, _skin.BrightColor, Mathf.PingPong(Time.time * 2 / _cycleTime, 1))
			: _skin.Color;
	}
}
