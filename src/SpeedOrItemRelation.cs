/// <summary>
/// Holds either an item (type and parameter) or bar data, and isItem tells which constructor filled
/// it and so which fields are set.
/// </summary>
public class SpeedOrItemRelation
{
    public bool isItem;
    public string itemType;
    public string itemParm;
    public BarInfo barData;
    public SpeedOrItemRelation(string iType, string iParm)
    {
        isItem = true;
        itemType = iType;
        itemParm = iParm;
    }

    public SpeedOrItemRelation(BarInfo bar)
    {
        isItem = false;
        barData = bar;
    }
}
