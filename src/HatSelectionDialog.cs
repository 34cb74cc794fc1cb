/*
 * Builds the dialog from a resource path and fills it with one card per hat the party owns. A hat
 * chosen from a card goes to the callback given at opening.
 */
using System;
using System.Collections.Generic;
using GALLAVEL.GUIToolkit.Futures.Awaitable;
using GALLAVEL.Utils.Unity;
using UnityEngine;

// Lists a card per hat (Hat1, Hat2...) above the background; what a tap on a card does depends on Type
// (see HatButton.OpenAction).
public class HatSelectionDialog : MessageDialog
{
	private const string PATH = "Dialog/HatSelection";

	[SerializeField] private HatButton _cardPrefab;
	[SerializeField] private Transform _cardsParent;
	[SerializeField] private Renderer _background;

	private List<HatButton> _cards = new List<HatButton>();
	private IVikingData _viking;
	private EHatSelection _type;
	private Action<Hat> _onSelection;

	public EHatSelection Type
	{
		get { return _type; }
	}

	public static HatSelectionDialog OpenNew(IVikingData viking, EHatSelection type, Action<Hat> onSelection)
	{
		var instance = ResourcesUtils.Instantiate(PATH);
		var dialog = instance.GetComponentInChildren<HatSelectionDialog>(true);
		dialog._viking = viking;
		dialog._type = type;
		dialog._onSelection = onSelection;
		// The list is built only after viking, type and callback are set, since each card is given
		// this dialog and the viking.
		DialogService.SetTopOrder(instance, dialog.Future);
		dialog.UpdateList();
		return dialog;
	}

	public void UpdateList()
	{
		for (int i = 0; i < _cards.Count; i++)
		{
			// Old cards are hidden before Destroy. Destroy takes effect only at the end of the
			// frame, so without this they would show beside the new ones.
			_cards[i].gameObject.SetActive(false);
			Destroy(_cards[i].gameObject);
		}
		_cards.Clear();
		foreach (var hat in HatManager.All)
		{
			var card = Instantiate(_cardPrefab, _cardsParent);
			card.name = "Hat" + (_cards.Count + 1);
			card.gameObject.ChangeSortLayers(ESortLayers.Popup);
			// Cards draw in the popup layer, using the background's sorting order as their base.
			card.SetInitialData(this, _viking, _background.sortingOrder);
			card.SetHat(hat);
			_cards.Add(card);
		}
		Algorithm.UpdateChildrenOrganizers(gameObject);
	}

	public void TriggerSelection(Hat hat)
	{
		// With no callback, a selection does nothing.
		if (_onSelection != null)
		{
			_onSelection(hat);
		}
	}
}
