/*
 * Adds a fixed amount of gold to the party's economy when Give is called, then asks for a save.
 */
using GameplayDataProviders;

public class GoldReward : IReward {
    private uint value;
    public GoldReward(uint value) {
        this.value = value;
    }

    public void Give() {
        PartyManager.Party.Economy.GiveGold(value);
        PartyManager.RequestSave();
    }

    public uint Gold { get { return value; } }

    public string Description {get{return "GoldReward:" + value;}}
}
