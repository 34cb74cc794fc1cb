/*
 * Keeps gold and fuel each clamped to its own cap. A transaction spends both prices only when both
 * are covered, and each actual change fires the matching event with the signed difference. The
 * event slots are not serialized and are created on first use, so a deserialized economy starts
 * with fresh, empty slots.
 */
using System;

// The party's gold and fuel, each up to its maximum; a change event carries the signed change.
[Serializable]
public class Economy : IEconomy
{
	private ulong _gold;
	private ulong _fuel;
	private ulong _maxGold;
	private ulong _maxFuel;
	[NonSerialized]
	private EventSlot<int> _onGoldValueChanged;
	[NonSerialized]
	private EventSlot<int> _onFuelValueChanged;

	public Economy(ulong gold, ulong fuel, ulong maxGold, ulong maxFuel)
	{
		_gold = gold;
		_fuel = fuel;
		_maxGold = maxGold;
		_maxFuel = maxFuel;
	}

	public ulong Gold { get { return _gold; } }
	public ulong Fuel { get { return _fuel; } }
	public ulong MaxGold { get { return _maxGold; } }
	public ulong MaxFuel { get { return _maxFuel; } }

	public IEventRegister<int> OnGoldValueChanged { get { return GoldChanged; } }
	public IEventRegister<int> OnFuelValueChanged { get { return FuelChanged; } }

	private EventSlot<int> GoldChanged { get { return _onGoldValueChanged ?? (_onGoldValueChanged = new EventSlot<int>()); } }
	private EventSlot<int> FuelChanged { get { return _onFuelValueChanged ?? (_onFuelValueChanged = new EventSlot<int>()); } }

	public void GiveGold(uint gold)
	{
		// The sum is taken in ulong before clamping: gold 90, a gift of 20 and a maximum of 100
		// set gold to 100, and the event reports +10.
		SetGold(Math.Min(_gold + gold, _maxGold));
	}

	public void GiveFuel(uint fuel)
	{
		SetFuel(Math.Min(_fuel + fuel, _maxFuel));
	}

	public ITransactionResult Make(IEconomyTransaction t)
	{
		// Both prices are checked before either is taken, so a failed transaction changes neither
		// amount and fires no event.
		bool successful = t.GoldPrice <= _gold && t.FuelPrice <= _fuel;
		if (successful)
		{
			SetGold(_gold - t.GoldPrice);
			SetFuel(_fuel - t.FuelPrice);
		}
		return new TransactionResult(t, successful);
	}

	private void SetGold(ulong gold)
	{
		// The change is signed: going from 100 to 70 gives -30. Nothing fires when the value is
		// unchanged.
		long change = (long)gold - (long)_gold;
		_gold = gold;
		if (change != 0)
		{
			GoldChanged.Trigger((int)change);
		}
	}

	private void SetFuel(ulong fuel)
	{
		long change = (long)fuel - (long)_fuel;
		_fuel = fuel;
		if (change != 0)
		{
			FuelChanged.Trigger((int)change);
		}
	}
}
