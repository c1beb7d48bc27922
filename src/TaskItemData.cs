/// <summary>
/// Task reward item: id, count, and the item kind from ItemMgr.
/// </summary>
public struct TaskItemData
{
    public int itemId;
    public int itemNum;
    public ItemMgr.ItemType itemType;
}
