/// <summary>
/// An upgrade the ship can own.
/// </summary>
public interface IShipUpgrade
{
}
