using System.Collections.Generic;
using System.Linq;
using System;

/// <summary>
/// Collection of Hat instances.
/// </summary>
[Serializable]
public class HatCollection {
	/// <summary>
	/// The hats.
	/// </summary>
	private List<Hat> _hats = new List<Hat>();

	#region Fetching

	/// <summary>
	/// Returns a Hat instance by their ID.
	/// </summary>
	/// <param name="id">Identifier.</param>
	public Hat this[int id] {
		// The indexer takes a list position, not a hat's own ID; an out-of-range value throws.
		get { return _hats[id]; }
	}

	/// <summary>
	/// Returns the hats count.
	/// </summary>
	public int Count {
		get { return _hats.Count; }
	}

	#endregion

	#region Set operations

	/// <summary>
	/// Adds a new Hat instance.
	/// </summary>
	/// <param name="hat">Hat to add.</param>
	public void Add (Hat hat) {
		_hats.Add (hat);
	}

	/// <summary>
	/// Check if the collection contains a specified hat.
	/// </summary>
	/// <param name="hat">Hat.</param>
	public bool Contains (Hat hat) {
		return _hats.Contains (hat);
	}

	/// <summary>
	/// Removes the specified hat from the collection.
	/// </summary>
	/// <param name="hat">Hat to remove.</param>
	public bool Remove (Hat hat) {
		return _hats.Remove (hat);
	}
	#endregion

	#region Serialization

	/// <summary>
	/// Serialization wrapper
	/// </summary>
	public Hat[] Serialization {
		// Returns a copy, so editing the array leaves the collection unchanged.
		get { return _hats.ToArray (); }
		// Replaces the whole list; a null value throws here.
		set { _hats = value.ToList (); }
	}

	/// <summary>
	/// Gets all hat definitions.
	/// </summary>
	public IEnumerable<Hat> All {
		// Exposes the live list, so changing the collection while enumerating this throws.
		get { return _hats; }
	}

	#endregion

}
