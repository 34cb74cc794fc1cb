using UnityEngine;

// Opens the hats for the viking of a party slot: its own hat shows its info, another is offered to it.
public class VikingHatsButton : MonoBehaviour
{
	[SerializeField] private int _partyPosition;

	private void OnClick()
	{
		HatSelectionDialog.OpenNew(PartyManager.Party.GetVikingData(_partyPosition), EHatSelection.INFO, null);
	}
}
