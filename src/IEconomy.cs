/*
 * Declares an economy combining gold and fuel vaults, transactions and value change events.
 */
using UnityEngine;

public interface IEconomy : IGoldVault, IFuelVault
{
	ITransactionResult Make (IEconomyTransaction t);
	IEventRegister<int> OnGoldValueChanged { get; }
	IEventRegister<int> OnFuelValueChanged { get; }
}
