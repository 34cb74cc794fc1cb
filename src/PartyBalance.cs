/*
 * A PartyBalance component is loaded from Resources. It supplies the starting economy and roster
 * through ConstructParty, looks classes up by name, and makes random recruits. Instance calls
 * Resources.Load on each access and keeps no reference.
 */
using System.Collections.Generic;
using UnityEngine;

// The party's data (Resources PATH): a new game's vikings, gold and fuel, the XP of each level, the levels
// that open each upgrade tier, the classes, and the names and looks of vikings for sale.
public class PartyBalance : MonoBehaviour, IVikingPartyFactory
{
	private const string PATH = "Party/Party";

	[SerializeField]
	private uint _gold;
	[SerializeField]
	private uint _fuel;
	[SerializeField]
	private ulong _maxGold;
	[SerializeField]
	private ulong _maxFuel;
	[SerializeField]
	private uint _vikingPrice;
	[SerializeField]
	private List<int> _levelXp = new List<int>();
	[SerializeField]
	private List<int> _attributeTierLevels = new List<int>();
	[SerializeField]
	private List<int> _skillTierLevels = new List<int>();
	[SerializeField]
	private List<VikingData> _startingParty = new List<VikingData>();
	[SerializeField]
	private List<VikingClassData> _classes = new List<VikingClassData>();
	[SerializeField]
	private List<string> _names = new List<string>();
	[SerializeField]
	private List<VikingColors> _looks = new List<VikingColors>();

	public static PartyBalance Instance
	{
		get { return Resources.Load<PartyBalance>(PATH); }
	}

	public uint VikingPrice { get { return _vikingPrice; } }
	public List<int> LevelXp { get { return _levelXp; } }
	public List<int> AttributeTierLevels { get { return _attributeTierLevels; } }
	public List<int> SkillTierLevels { get { return _skillTierLevels; } }

	public IVikingParty ConstructParty()
	{
		// The four serialized limits go straight into the new party's Economy: gold and fuel as
		// uint, their maxima as ulong.
		var party = new CVikingParty(new Economy(_gold, _fuel, _maxGold, _maxFuel));
		// Each serialized entry is passed to a new VikingData, so the party holds new objects
		// rather than the list's own instances.
		party.AddStartingParty(_startingParty.ConvertAll(viking => (IVikingData)new VikingData(viking)).ToArray());
		return party;
	}

	public VikingClassData Class(string name)
	{
		// List.Find returns the type's default value when no class has this name, and the first
		// match when several do.
		return _classes.Find(data => data.Class == name);
	}

	public IVikingData RandomViking(IVikingClass vikingClass)
	{
		// Name and look are drawn independently. Random.Range with int bounds excludes the upper
		// bound, so indexes run from 0 to Count-1, and an empty _names or _looks list makes the
		// indexing throw.
		return new VikingData(_names[Random.Range(0, _names.Count)], vikingClass, _looks[Random.Range(0, _looks.Count)]);
	}
}
