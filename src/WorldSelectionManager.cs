using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The world map's driver, beside its WorldInstance: draws a view of each path, shows each node's
/// state every frame, and takes the node clicked: a reachable level is chosen for the play button,
/// a node with a price is bought, a shop, tavern or Valhalla node opens its screen.
/// </summary>
public class WorldSelectionManager : MonoBehaviour
{
	public static ButtonView ShipButton { get; private set; }

	[SerializeField]
	private GameObject _playButton;

	private WorldInstance _world;
	private readonly Dictionary<WorldPathView, WorldNode> _paths = new Dictionary<WorldPathView, WorldNode>();
	private WorldNode _selected;
	private bool _animating;

	public static void SetShipButton(ButtonView button)
	{
		ShipButton = button;
	}

	private void Start()
	{
		_world = GetComponent<WorldInstance>();
		for (int i = 0; i < _world.NodeCount; i++)
		{
			WorldNode node = _world.Node(i);
			for (int p = 0; p < node.PathCount; p++)
			{
				WorldPath path = node.Path(p);
				var view = new GameObject(node.name + "-" + path.Destination.name).AddComponent<WorldPathView>();
				view.transform.parent = transform;
				view.DataSource = path;
				_paths.Add(view, path.Destination);
			}
		}
	}

	private void LateUpdate()
	{
		IWorldProgression progression = PartyManager.Party.Progression;
		for (int i = 0; i < _world.NodeCount; i++)
		{
			WorldNode node = _world.Node(i);
			node.gameObject.SetActive(node.IsVisible);
			node.CanReach = progression.CanReach(node);
			node.Cleared = progression.Cleared(node);
		}
		foreach (var path in _paths)
		{
			path.Key.gameObject.SetActive(path.Value.gameObject.activeSelf);
			if (path.Value.gameObject.activeSelf)
			{
				path.Key.LateUpdateLogic();
			}
		}
		// The paths' new states are kept once they are shown, so each opening animates once.
		if (_animating && !WorldPathView.IsAnimating)
		{
			PartyManager.RequestSave();
		}
		_animating = WorldPathView.IsAnimating;
	}

	// A node with a dialog is taken once its message is closed or, for a confirmation, confirmed; a
	// demo-blocked node opens the demo screen instead when that screen is to be shown.
	public void Choose(WorldNode node)
	{
		if (node.DemoBlock && DemoScreenController.NeedToShow)
		{
			MenuStateMachine.ShowDemoScreen();
		}
		else if (!node.HasDialog)
		{
			Take(node);
		}
		else if (node.IsConfirmation)
		{
			DialogService.Confirmation(node.DialogMessageCode).OnCompletionWarning = (confirmed, delay) =>
			{
				if (confirmed)
				{
					Take(node);
				}
			};
		}
		else
		{
			DialogService.Message(node.DialogMessageCode).OnCompletionWarning = delay => Take(node);
		}
	}

	private void Take(WorldNode node)
	{
		IVikingParty party = PartyManager.Party;
		if (!party.Progression.CanReach(node))
		{
			if (node.CanBuy && party.Economy.Make(new EconomyTransaction(node.GoldCost, node.FuelCost)).Successful)
			{
				party.Progression.Acquire(node);
				PartyManager.RequestSave();
			}
			return;
		}
		if (_selected != null)
		{
			_selected.Unselect();
		}
		_selected = node;
		node.Select();
		_playButton.SetActive(node.IsLevel);
		if (node.IsLevel)
		{
			LevelManager.Choose(node, (LevelInstance)node.Data);
		}
		else if (node.Data is TavernInstance)
		{
			FindObjectOfType<MenuStateMachine>().GoToShip();
		}
		else if (node.Data is ValhallaBalance)
		{
			ValhallaDialog.OpenValhallaDialog((ValhallaBalance)node.Data);
		}
		else if (node.Data is ShopInstance)
		{
			Instantiate(Resources.Load<GameObject>("Menu/Shop"), transform.root);
		}
	}
}
