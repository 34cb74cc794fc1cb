/// <summary>
/// A price of fuel alone; its gold price is always zero.
/// </summary>
public class FuelTransaction : IEconomyTransaction
{
	private uint _fuel;

	public FuelTransaction(uint fuel)
	{
		_fuel = fuel;
	}

	public uint GoldPrice { get { return 0; } }
	public uint FuelPrice { get { return _fuel; } }
}
