/// <summary>
/// Builds a confirmation dialog to sell an item, with its description, its name and its sell price
/// on the confirm button.
/// </summary>
public static class AnyItemDialog
{
	public static TwoStageFuture<bool> SellItemDialog(IItem item, OverlapToleranceRandomClipFX sellSFX)
	{
		return DialogService.Confirmation(item + "_DESCRIPTION", item.ToString(), EPopupTitleColor.Yellow,
			"ITEM_SELL_DIALOG_CONFIRM&<" + item.SellPrice, true, "ITEM_SELL_DIALOG_CANCEL", null, sellSFX);
	}
}
