using System.Collections.Generic;
using GALLAVEL.GUIToolkit.Futures.Awaitable;
using UnityEngine;

// The Hat-O-Matic's combine screen: three hats picked from the selection dialog, their combination shown
// by _info (with the combine button) and made for its fuel.
public class HatCombineDialog : MessageDialog
{
	[SerializeField] private List<HatButton> _slots;
	[SerializeField] private HatCombineInfo _info;
	[SerializeField] private ButtonView _selectButton;
	[SerializeField] private ButtonView _combineButton;

	private List<Hat> _hats = new List<Hat>();

	private void Start()
	{
		_selectButton.OnClickEvent.Register(Select);
		_combineButton.OnClickEvent.Register(Combine);
	}

	private void Select()
	{
		HatSelectionDialog.OpenNew(null, EHatSelection.SELECT, Pick);
	}

	// A hat already picked is not picked again.
	private void Pick(Hat hat)
	{
		if (_hats.Count == _slots.Count || _hats.Contains(hat))
		{
			return;
		}
		_slots[_hats.Count].SetHat(hat);
		_hats.Add(hat);
		if (_hats.Count == _slots.Count)
		{
			_info.gameObject.SetActive(true);
			_info.SetHatCombination(_hats[0], _hats[1], _hats[2]);
		}
	}

	private void Combine()
	{
		var hat = HatManager.Combine(_hats[0], _hats[1], _hats[2]);
		if (hat == null)
		{
			DialogService.Message("HAT_CRAFT_NOT_ENOUGHT_FUEL");
			return;
		}
		HatManager.Info(hat);
		Close();
	}
}
