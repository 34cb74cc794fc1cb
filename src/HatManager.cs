/*
 * Every member reads and writes the HatCollection of the current party, cast to CVikingParty.
 * Adding, wearing, recycling and combining a hat each end in PartyManager.RequestSave. The dialog
 * helpers all build the same hat card and differ only in their button labels.
 */
using System;
using System.Collections.Generic;

// The player's hats, kept and saved with the party. A hat is worn by the viking whose GUID is its Onwner.
public static class HatManager
{
	private const string CARD_PATH = "Dialog/Content/HatCard";
	private const uint COMBINE_FUEL_PER_RANK = 6;

	private static HatCollection Hats
	{
		get { return ((CVikingParty)PartyManager.Party).Hats; }
	}

	public static IEnumerable<Hat> All
	{
		get { return Hats.All; }
	}

	public static void Add(Hat hat)
	{
		Hats.Add(hat);
		PartyManager.RequestSave();
	}

	// A viking without a hat wears its class hat.
	public static Hat MyHat(IVikingData viking)
	{
		foreach (var hat in Hats.All)
		{
			if (hat.Onwner == viking.GUID)
			{
				return hat;
			}
		}
		// The class hat made here is new on each call and is never added to the collection, so it
		// is not saved.
		return new Hat(Hat.Types.CLASS_TEST_HAT, 0) { Onwner = viking.GUID };
	}

	public static void Set(Hat hat, IVikingData viking)
	{
		foreach (var worn in Hats.All)
		{
			if (worn.Onwner == viking.GUID)
			{
				// Every hat the viking wore is taken off first, so afterwards the viking wears
				// only the given hat.
				worn.Onwner = Guid.Empty;
			}
		}
		hat.Onwner = viking.GUID;
		PartyManager.RequestSave();
	}

	public static void Recycle(Hat hat)
	{
		Hats.Remove(hat);
		PartyManager.Party.Economy.GiveFuel(hat.RecycleFuelValue);
		PartyManager.RequestSave();
	}

	public static uint CombineFuelPrice(Hat h1, Hat h2, Hat h3)
	{
		// Only the highest rank counts: ranks 1, 3 and 2 cost 6 * 3 = 18 fuel.
		return COMBINE_FUEL_PER_RANK * (uint)Math.Max(h1.Rank, Math.Max(h2.Rank, h3.Rank));
	}

	// The three hats make Hat.Combination's for CombineFuelPrice; null when the fuel is short.
	public static Hat Combine(Hat h1, Hat h2, Hat h3)
	{
		// The fuel is paid before anything else, so on failure the three hats stay in the
		// collection.
		if (!PartyManager.Party.Economy.Make(new FuelTransaction(CombineFuelPrice(h1, h2, h3))).Successful)
		{
			return null;
		}
		// The combination is built from the three hats before they are removed.
		var hat = Hat.Combination(h1, h2, h3);
		Hats.Remove(h1);
		Hats.Remove(h2);
		Hats.Remove(h3);
		Add(hat);
		return hat;
	}

	public static TwoStageFuture<bool> Info(Hat hat, IVikingData viking = null)
	{
		return HatDialog(hat, viking, "HAT_INFO_CLOSE", null);
	}

	public static TwoStageFuture<bool> EquipDialog(Hat hat, IVikingData viking)
	{
		return HatDialog(hat, viking, "HAT_EQUIP", "HAT_CANCEL");
	}

	public static TwoStageFuture<bool> RecycleDialog(Hat hat, IVikingData viking)
	{
		return HatDialog(hat, viking, "HAT_RECYCLE&<" + hat.RecycleFuelValue, "HAT_CANCEL");
	}

	public static TwoStageFuture<bool> SelectDialog(Hat hat, IVikingData viking)
	{
		return HatDialog(hat, viking, "HAT_SELECT", "HAT_CANCEL");
	}

	private static TwoStageFuture<bool> HatDialog(Hat hat, IVikingData viking, string confirm, string cancel)
	{
		var content = ResourcesUtils.Instantiate(CARD_PATH);
		var card = content.GetComponentInChildren<HatButton>(true);
		card.SetInitialData(null, viking, 0);
		card.SetHat(hat);
		return DialogService.Confirmation(content, hat.Name, EPopupTitleColor.Purple, confirm, cancel);
	}
}
