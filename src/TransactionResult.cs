// What came of a transaction: paid, or refused with nothing changed.
public class TransactionResult : ITransactionResult
{
	public TransactionResult(IEconomyTransaction transaction, bool successful)
	{
		Transaction = transaction;
		Successful = successful;
	}

	public IEconomyTransaction Transaction { get; private set; }
	public bool Successful { get; private set; }

	public string Name { get { return Transaction.GetType().Name; } }

	public string Description
	{
		get { return (Successful ? "Paid " : "Can't pay ") + Transaction.GoldPrice + " gold, " + Transaction.FuelPrice + " fuel"; }
	}
}
