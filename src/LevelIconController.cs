using UnityEngine;

/// <summary>
/// Icon of a world-map node, clicked to choose the node. It shows the reach, cleared and selected
/// states and, until the node is reachable, its price; SetSkin takes the colours of the node's kind,
/// and while reachable but not cleared the icon cycles between the normal and bright colour.
/// </summary>
public class LevelIconController : MonoBehaviour
{
	[SerializeField]
	private SpriteRenderer _icon;
	[SerializeField]
	private GameObject _open;
	[SerializeField]
	private GameObject _clearedMark;
	[SerializeField]
	private GameObject _selected;
	[SerializeField]
	private GameObject _price;
	[SerializeField]
	private tk2dTextMesh _gold;
	[SerializeField]
	private tk2dTextMesh _fuel;

	private WorldNodeIconColorDefinition _skin;
	private float _cycleTime = 1;
	private bool _canReach;
	private bool _cleared;

	public bool CanReach
	{
		set
		{
			_canReach = value;
			Show(_open, value);
			Show(_price, !value);
		}
	}

	public bool Cleared
	{
		set
		{
			_cleared = value;
			Show(_clearedMark, value);
		}
	}

	public void Select()
	{
		Show(_selected, true);
	}

	public void Unselect()
	{
		Show(_selected, false);
	}

	public void SetSkin(WorldNode node, WorldNodeIconDefinition icons)
	{
		_skin = icons.GetSkin(IconType(node));
		_cycleTime = icons.BrightCycleTime;
		if (_price != null)
		{
			_gold.text = string.Empty + node.GoldCost;
			_fuel.text = string.Empty + node.FuelCost;
		}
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

	private static void Show(GameObject mark, bool value)
	{
		if (mark != null)
		{
			mark.SetActive(value);
		}
	}

	private void OnClick()
	{
		GetComponentInParent<WorldSelectionManager>().Choose(GetComponentInParent<WorldNode>());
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
