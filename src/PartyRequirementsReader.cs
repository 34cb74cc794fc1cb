using System.Collections.Generic;

/// <summary>
/// Matches a level's requirements to party slots. GetRequired(i) is the slot of the viking meeting
/// the i-th requirement, GetNotRequired(i) the i-th slot left over; -1 when there is none.
/// </summary>
public class PartyRequirementsReader {
	private List<int> _required = new List<int>();
	private List<int> _notRequired = new List<int>();

	public PartyRequirementsReader(IVikingParty party, List<LevelRequirement> requirements) {
		var used = new HashSet<int>();
		foreach (var requirement in requirements) {
			var found = -1;
			for (var slot = 0; slot < party.PartySize && found < 0; slot++) {
				if (!used.Contains(slot) && requirement.IsMetBy(party.GetVikingData(slot))) {
					found = slot;
				}
			}
			if (found >= 0) {
				used.Add(found);
			}
			_required.Add(found);
		}
		for (var slot = 0; slot < party.PartySize; slot++) {
			if (!used.Contains(slot) && party.GetVikingData(slot) != null) {
				_notRequired.Add(slot);
			}
		}
	}

	public int GetRequired(int i) {
		return i < _required.Count ? _required[i] : -1;
	}

	public int GetNotRequired(int i) {
		return i < _notRequired.Count ? _notRequired[i] : -1;
	}
}
