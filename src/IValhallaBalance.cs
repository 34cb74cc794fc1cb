/// <summary>
/// Looks up a level balance by rank.
/// </summary>
public interface IValhallaBalance
{
	IValhallaLevelBalance GetBalance (int rank);
}
