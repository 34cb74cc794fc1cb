/*
 * Declares a transaction's gold and fuel prices as unsigned ints.
 */
using UnityEngine;

public interface IEconomyTransaction
{
	uint GoldPrice { get; }
	uint FuelPrice { get; }
}
