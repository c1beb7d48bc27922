/// <summary>
/// Item views: Backpack 0 is the default, Shop 1.
/// </summary>
public enum OpenItemType
{
    Backpack = 0,
    Shop = 1
}
