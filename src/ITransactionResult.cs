/// <summary>
/// Outcome of an economy transaction, with a name, a description and a success flag.
/// </summary>
public interface ITransactionResult
{
	string Name { get; }
	string Description { get; }

	IEconomyTransaction Transaction { get; }
	bool Successful { get; }
}
