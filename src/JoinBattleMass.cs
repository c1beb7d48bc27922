/// <summary>
/// Pairs an item id with the number of that item used.
/// </summary>
public struct JoinBattleMass
{
    public int itemId;
    public int userItemNum;
}
