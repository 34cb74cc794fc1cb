/*
 * Level modifier settings stored by Unity serialization: fury and vigor numbers plus three nested
 * blocks (blue backpack, anomaly and fog), each with its own active flag. Has is true when any of
 * them is set. The getters expose the stored values through interfaces without changing them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ModifiersDefinition : IModifiersDefinition
{
	[Serializable]
	public class BlueBackpackModifier : IBlueBackpackModifier, IBlueBackpackBalance
	{
		[SerializeField]
		private bool _active;
		[SerializeField]
		private int _moviments;
		// Indices in ItemFactory.AllItems of the items the backpack can give.
		[SerializeField]
		private List<int> _items = new List<int>();

		public bool IsActive { get { return _active; } }
		public IBlueBackpackBalance Balance { get { return this; } }
		public int Moviments { get { return _moviments; } }

		public IItem Random
		{
			get
			{
				// An empty list gives null rather than throwing.
				if (_items.Count == 0)
				{
					return null;
				}
				// With int bounds Range excludes the maximum, so with 3 items the pick is index 0,
				// 1 or 2. The stored value is then used as an index into ItemFactory.AllItems.
				return ItemFactory.AllItems[_items[UnityEngine.Random.Range(0, _items.Count)]];
			}
		}
	}

	[Serializable]
	public class AnomalyModifier : IAnomalyModifier
	{
		[SerializeField]
		private bool _active;
		[SerializeField]
		private int _minimalInterval;
		[SerializeField]
		private int _maximumInterval;
		[SerializeField]
		private int _damage;

		public bool IsActive { get { return _active; } }
		public int MinimalInterval { get { return _minimalInterval; } }
		public int MaximumInterval { get { return _maximumInterval; } }
		public int Damage { get { return _damage; } }
	}

	[Serializable]
	public class FogModifier : IFogModifier
	{
		[SerializeField]
		private bool _active;
		[SerializeField]
		private int _minimalGroups;
		[SerializeField]
		private int _maximumGroups;
		[SerializeField]
		private int _minimalCount;
		[SerializeField]
		private int _maximumCount;
		[SerializeField]
		private int _viewDistance;

		public bool IsActive { get { return _active; } }
		public int MinimalGroups { get { return _minimalGroups; } }
		public int MaximumGroups { get { return _maximumGroups; } }
		public int MinimalCount { get { return _minimalCount; } }
		public int MaximumCount { get { return _maximumCount; } }
		public int ViewDistance { get { return _viewDistance; } }
	}

	/// <summary>
	/// Zero means off for both fury and vigor; any non-zero value, negative included, counts in
	/// Has.
	/// </summary>
	[SerializeField]
	private int _fury;
	[SerializeField]
	private int _vigor;
	/// <summary>
	/// Initialized so a freshly created definition has inactive blocks rather than null ones.
	/// </summary>
	[SerializeField]
	private BlueBackpackModifier _blueBackpack = new BlueBackpackModifier();
	[SerializeField]
	private AnomalyModifier _anomaly = new AnomalyModifier();
	[SerializeField]
	private FogModifier _fog = new FogModifier();

	public bool Has
	{
		// Fog and anomaly count only through their active flags; their numbers alone do not make
		// Has true.
		get { return _fury != 0 || _vigor != 0 || _blueBackpack.IsActive || _anomaly.IsActive || _fog.IsActive; }
	}

	public int Fury { get { return _fury; } }
	public int Vigor { get { return _vigor; } }
	public IBlueBackpackModifier BlueBackpack { get { return _blueBackpack; } }
	public IAnomalyModifier Anomaly { get { return _anomaly; } }
	public IFogModifier Fog { get { return _fog; } }
}
