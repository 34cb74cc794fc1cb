/// <summary>
/// Pairs a shop item with its price; both are set once by the constructor and are read-only
/// afterwards.
/// </summary>
public class ItemShopDetails
{
    public ItemShopDetails(IItem item, uint price)
    {
        Item = item;
        Price = price;
    }
    public IItem Item
    {
        get;
        private set;
    }
    public uint Price
    {
        get;
        private set;
    }
}
