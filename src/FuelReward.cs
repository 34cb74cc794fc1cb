/*
 * Adds a fixed amount of fuel to the party's economy when Give is called, then asks PartyManager
 * to save.
 */
using System.CodeDom.Compiler;
using GameplayDataProviders;

public class FuelReward:IReward{
    private uint value;
    public FuelReward(uint value) {
        this.value = value;
    }

    public void Give() {
        PartyManager.Party.Economy.GiveFuel(value);
        PartyManager.RequestSave();
    }

    public uint Fuel { get { return value; } }
    
    public string Description { get { return "FuelReward:" + value; } }
}
