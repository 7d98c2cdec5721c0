/*
 * One in-app product read from ItemsConfig.xml.
 */
public class ItemUnit
{
    public string itemID;
    public string displayName;
    public int currencyNumber;
    public double price;
    public string description;

    /// <summary>
    /// Stores each argument in the field of the same name without checking it, so null text or a
    /// negative price or count is kept as given.
    /// </summary>
    public ItemUnit(string itemID, string displayName, int currencyNumber, double price, string description)
    {
        this.itemID = itemID;
        this.displayName = displayName;
        this.currencyNumber = currencyNumber;
        this.price = price;
        this.description = description;
    }
}
