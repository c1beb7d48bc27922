/// <summary>
/// Treasure map item with target x, y, k and a deadline string.
/// </summary>
public struct TreasureMapData
{
    public uint itemId;
    public int targetX;
    public int targetY;
    public int targetK;
    public string deadline;
}
