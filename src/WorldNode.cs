using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Representa um poderoso local numa mapa do jogo.
/// </summary>
[ExecuteInEditMode]
public class WorldNode : MonoBehaviour, IWorldNode
{
	#region Inspector Serialized Fields

	[SerializeField]
	private LevelInstance _level;

	[SerializeField]
	private WorldInstance _world;

	[SerializeField]
	private ShopInstance _shop;

	[SerializeField]
	private TavernInstance _tavern;

	[SerializeField]
	private ValhallaBalance _valhalla;

	[SerializeField]
	private string _dialogMessage;

	[SerializeField]
	private bool _demoBlock;

	[SerializeField]
	private bool _isConfirmation;
	#endregion

	#region Data
	public bool DemoBlock { get { return _demoBlock; } }

	public string DialogMessageCode { get { return _dialogMessage; } }
	public bool HasDialog { get { return _dialogMessage != null && _dialogMessage != string.Empty; } }

	public bool IsConfirmation { get { return _isConfirmation; } }

	public bool HasData
	{
		get
		{
			return
				_level != null ||
				_world != null ||
				_shop != null ||
				_tavern != null ||
				_valhalla != null;
		}
	}
	public string CodeName
	{
		get
		{
			if (Data is LevelInstance)
			{
				return (Data as LevelInstance).name;
			}
			return name;
		}
	}
	public string CodeNameQuoted { get { return string.Format("<\">{0}<\">", CodeName); } }

	private WorldInstance _parentWorld;
	public WorldInstance ParentWorld
	{
		get
		{
			// The cached parent is looked up only while still null, so a node moved under a
			// different WorldInstance keeps the first one found until the field is reset.
			if (_parentWorld == null && transform != null)
			{
				for (Transform ascending = transform.parent;
					ascending != null && _parentWorld == null;
					ascending = ascending.parent)
				{
					_parentWorld = ascending.gameObject.GetComponent<WorldInstance>();
				}
			}
			return _parentWorld;
		}
	}

	// Não é serializado pois pode ser atualizado pelo método que percorre o grafo de caminhos da mapa 
	// hierarquicamente.
	private List<WorldPath> _incomingPaths;
	public List<WorldPath> IncomingPaths
	{
		get
		{
			// In play mode the incoming list is rebuilt on every read, since routes can change at
			// runtime; in edit mode it is computed once and reused.
			if (_incomingPaths == null || Application.isPlaying)
			{
				WorldInstance parent = ParentWorld;
				// A node outside any world has no incoming routes.
				_incomingPaths = parent != null ? parent.Incoming(this) : new List<WorldPath>();
				_parentWorld = GetComponentInParent<WorldInstance>();
			}
			return _incomingPaths;
		}
	}

	public bool IsLevel
	{
		get
		{
			return Data is LevelInstance;
		}
	}

	public string SaveName
	{
		get
		{
			if (Data is LevelInstance)
			{
				//retorna o nome do nó + nome do nível
				return name + "_" + (Data as LevelInstance).name;
			}
			return name;
		}
	}

	public bool IsVisible
	{
		get
		{
			// percorre os caminhos e só mostra os visíveis
			IVikingParty party = PartyManager.Party;
			List<WorldPath> incoming = IncomingPaths;
			IShip ship = party.Ship;
			bool hasDetector = ship.Contains(ShipUpgradeFactory.MysteryDetector);
			bool hasSuperDetector = ship.Contains(ShipUpgradeFactory.SuperMysteryDetector);
			// One incoming route the party can perceive is enough to show the node: hidden routes
			// need the detector, super-hidden routes need the super detector.
			for (int i = 0; i < incoming.Count; i++)
			{
				WorldPath incomingPath = incoming[i];

				if (incomingPath.PathType == EPathType.HIDDEN && !hasDetector)
				{
					continue;
				}
				if (incomingPath.PathType == EPathType.SUPER_HIDDEN && !hasSuperDetector)
				{
					continue;
				}
				return true;
			}
			// visível se não tiver caminho chegando apontando para ele
			return incoming.Count <= 0;
		}
	}

	public bool CanBuy
	{
		get
		{
			// percorre os caminhos e possui um visível então retorna verdadeiro
			IVikingParty party = PartyManager.Party;
			IWorldProgression progression = party.Progression;
			List<WorldPath> incoming = IncomingPaths;
			for (int i = 0; i < incoming.Count; i++)
			{
				WorldPath incomingPath = incoming[i];
				WorldNode origin = incomingPath.Origin;
				// Buying needs at least one origin that is both cleared and reachable; with no
				// incoming routes the answer is always false.
				if (progression.Cleared(origin) && progression.CanReach(origin))
				{
					return true;
				}
			}
			return false;
		}
	}

	[SerializeField]
	private List<WorldPath> _paths = new List<WorldPath>();

	public bool IsInitial
	{
		get
		{
			WorldInstance world = ParentWorld;
			// Without a parent world every node counts as initial.
			return world != null ? this == world.InitialNode : true;
		}
	}

	[SerializeField]
	private List<WorldNodeCost> _costs = new List<WorldNodeCost>();
	public bool IsFree
	{
		get
		{
			for (int i = 0; i<_costs.Count; i++)
			{
				WorldNodeCost cost = _costs[i];
				// Only a positive value makes the node paid, so an empty list or all-zero entries
				// count as free.
				if (cost.Value > 0)
				{
					return false;
				}
			}
			return true;
		}
	}

	/// <summary>
	/// Sums every FUEL entry, so two entries of 3 and 2 give 5; the uint sum wraps silently on
	/// overflow.
	/// </summary>
	public uint FuelCost
	{
		get
		{
			uint result = 0;
			for (int i = 0; i < _costs.Count; i++)
			{
				WorldNodeCost cost = _costs[i];
				if (cost.Type == WorldNodeCost.EWorldCost.FUEL)
				{
					result += cost.Value;
				}
			}
			return result;
		}
	}

	public uint GoldCost
	{
		get
		{
			uint result = 0;
			for (int i = 0; i < _costs.Count; i++)
			{
				WorldNodeCost cost = _costs[i];
				if (cost.Type == WorldNodeCost.EWorldCost.GOLD)
				{
					result += cost.Value;
				}
			}
			return result;
		}
	}

	/// <summary>
	/// Only one content slot is used, chosen by priority level, world, shop, tavern, hall, so extra
	/// assigned slots are ignored.
	/// </summary>
	public object Data
	{
		get
		{
			if (_level != null)
			{
				return _level;
			}
			if (_world != null)
			{
				return _world;
			}
			if (_shop != null)
			{
				return _shop;
			}
			if (_tavern != null)
			{
				return _tavern;
			}
			if (_valhalla != null)
			{
				return _valhalla;
			}
			return null;
		}
	}
	#endregion
	#region Reach

	private bool _reachCache = false;
	/// <summary>
	/// Define se o nodo está alcançável via caminhos pelo jogador.
	/// </summary>
	public bool CanReach
	{
		set
		{
			// Icons are touched only when the value changes; the cache starts false, so a first
			// assignment of false reaches no icon.
			if (_reachCache == value)
			{
				return;
			}
			_reachCache = value;

			// Inactive children are included so hidden icons are already in sync when they are
			// shown.
			LevelIconController[] icons = GetComponentsInChildren<LevelIconController>(true);
			for (int i = 0; i < icons.Length; i++)
			{
				icons[i].CanReach = value;
			}
		}
	}
	#endregion
	#region Cleared
	private bool _clearedCache = false;
	/// <summary>
	/// Define se a fase está conquistada pelo jogador.
	/// </summary>
	public bool Cleared
	{
		set
		{
			if (_clearedCache == value)
			{
				return;
			}
			_clearedCache = value;

			LevelIconController[] icons = GetComponentsInChildren<LevelIconController>(true);
			for (int i = 0; i < icons.Length; i++)
			{
				icons[i].Cleared = value;
			}
		}
	}
	#endregion
	#region Graphic State
	public void Select()
	{
		LevelIconController[] icons = GetComponentsInChildren<LevelIconController>(true);
		for (int i = 0; i < icons.Length; i++)
		{
			icons[i].Select();
		}
	}

	public void Unselect()
	{
		LevelIconController[] icons = GetComponentsInChildren<LevelIconController>(true);
		for (int i = 0; i < icons.Length; i++)
		{
			icons[i].Unselect();
		}
	}
	#endregion
	private void Start()
	{
		WorldInstance world = ParentWorld;
		if (world != null && world.WorldNodeIcons != null)
		{
			LevelIconController[] icons = GetComponentsInChildren<LevelIconController>(true);
			for (int i = 0; i < icons.Length; i++)
			{
				icons[i].SetSkin(this, world.WorldNodeIcons);
			}
		}
	}

	/// <summary>
	/// Obtm relação de caminhos que ela possui.
	/// </summary>
	public int PathCount { get { return _paths.Count; } }

	/// <summary>
	/// Obtm dado de caminho de ouro.
	/// </summary>
	public WorldPath Path(int i)
	{
		return _paths[i];
	}

	public bool IsCleared {  get { return PartyManager.Party.Progression.Cleared(this); } }

	/// <summary>
	/// Retorna se o nó em questão é conectado diretamente ao outro através de seus caminhos.
	/// </summary>
	public bool IsConnected(WorldNode node)
	{
		// Caso o nó alvo não esteja corretamente selecionado ele não está conectado com os demais.
		if (node == null)
		{
			return false;
		}

		// Caso o próprio nó esteja sendo alvo de verificação ele é conectado com o mesmo.
		if (node == this)
		{
			return true;
		}

		// Percorre os nós que ele pode chegar; se algum for o selecionado então ele é conectado com o selecionado.
		for (int i = 0; i < _paths.Count; i++)
		{
			if (node == _paths[i].Destination)
			{
				return true;
			}
		}

		return false;
	}
}
