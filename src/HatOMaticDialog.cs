/*
 * Holds the hat machine menu. Start wires its three buttons to crafting, the upgrade screen and
 * recycling.
 */
using System;
using UnityEngine;
using GALLAVEL;
using GALLAVEL.GUIToolkit.Futures.Awaitable;

public class HatOMaticDialog : MessageDialog {
    
    [SerializeField] private GameObject _upgradeScreen;
    [SerializeField] private ButtonView _createButton;
    [SerializeField] private ButtonView _combineButton;
    [SerializeField] private ButtonView _recycleButton;
    private const uint CRAFT_FUEL_COST = 6;
    
    private void Start() {
        if (_createButton != null) {
            _createButton.OnClickEvent.Register(OpenCraft);
        }
        if (_combineButton != null) {
            _combineButton.OnClickEvent.Register(OpenUpgrade);
        }
        if (_recycleButton != null) {
            _recycleButton.OnClickEvent.Register(OpenRecycle);
        }
    }
    
    public static IDelayedFuture OpenNew() {
        return DialogService.Message(Resources.Load("Dialog/Hat-O-Matic") as GameObject);
    }
    
    /// <summary>
    /// Crafting needs at least 6 fuel; below that only a message is shown. The check happens before
    /// the confirmation popup, and the fuel is charged only when the player confirms. The new hat
    /// from Hat.Random(1) is shown through HatManager.Info and then added.
    /// </summary>
    private void OpenCraft() {
        var ec = PartyManager.Party.Economy;
        if (ec.Fuel >= CRAFT_FUEL_COST) {
            var popup = Instantiate(Resources.Load("Dialog/Content/CraftConfirm")) as GameObject;
            
            var future = DialogService.Confirmation(popup, 
                "HAT_O_MATIC_CRAFT_TITLE", 
                EPopupTitleColor.Purple, 
                "HAT_O_MATIC_CRAFT_BUTTON", 
                "HAT_O_MATIC_CANCEL");
            
            
            future.OnCompletionWarning = (confirm, delay) => {
            if (confirm) {
                    ec.Make(new FuelTransaction(CRAFT_FUEL_COST));
                    var hat = Hat.Random(1);
                    HatManager.Info(hat);
                    HatManager.Add(hat);
                }
            };
        } else {
            DialogService.Message("HAT_CRAFT_NOT_ENOUGHT_FUEL");
        }
    }
    
    private void OpenUpgrade() {
        DialogService.Message(_upgradeScreen);
    }
    
    private void OpenRecycle() {
        // Opens the hat selection dialog in recycle mode, where each hat card's tap goes through
        // TryRecycle.
        HatSelectionDialog.OpenNew(null, EHatSelection.RECYCLE, null);
    }
    
}
