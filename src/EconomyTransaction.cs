// A price in gold and fuel.
public class EconomyTransaction : IEconomyTransaction
{
	private uint _gold;
	private uint _fuel;

	public EconomyTransaction(uint gold, uint fuel)
	{
		_gold = gold;
		_fuel = fuel;
	}

	public uint GoldPrice { get { return _gold; } }
	public uint FuelPrice { get { return _fuel; } }
}
