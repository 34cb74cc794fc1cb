/*
 * Fills a fixed list of UI slots from a modifiers definition. SetLevel resets the counter, each
 * Show call fills the next free slot and advances the counter, and the slots left over are
 * deactivated.
 */
using System.Collections.Generic;
using UnityEngine;

// Shows a level's active modifiers in ModifierInfoDialog's id order, one per slot; unused slots are
// hidden.
public class ModifiersList : MonoBehaviour
{
	[SerializeField]
	private List<ModifierInfoDialog> _slots = new List<ModifierInfoDialog>();

	private int _shown;

	public void SetLevel(IModifiersDefinition modifiers)
	{
		_shown = 0;
		if (modifiers.Fury != 0)
		{
			Show("FuryModifier", modifiers.Fury);
		}
		if (modifiers.Vigor != 0)
		{
			Show("VigorModifier", modifiers.Vigor);
		}
		if (modifiers.BlueBackpack.IsActive)
		{
			Show("BlueBackpackModifier", modifiers.BlueBackpack.Balance.Moviments);
		}
		if (modifiers.Fog.IsActive)
		{
			// Fog has no number to show, so 0 is passed.
			Show("FogModifier", 0);
		}
		if (modifiers.Anomaly.IsActive)
		{
			Show("AnomalyModifier", modifiers.Anomaly.Damage);
		}
		for (int i = _shown; i < _slots.Count; i++)
		{
			_slots[i].gameObject.SetActive(false);
		}
	}

	private void Show(string name, int value)
	{
		// Active modifiers beyond the slot count are dropped without notice: with 2 slots and
		// fury, vigor and fog all set, fog is not shown.
		if (_shown < _slots.Count)
		{
			_slots[_shown].gameObject.SetActive(true);
			_slots[_shown].SetModifier(name, value);
			_shown++;
		}
	}
}
