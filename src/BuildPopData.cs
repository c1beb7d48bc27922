//建筑弹出界面 从那边打开 操作建筑 特定ID
public class BuildPopData
{
    public TimeQueueType OpenType;
    public int ObjID;
    public bool IsCreat;
    public tItemInfo TechData;

    /// <summary>
    /// Use for a building: sets ObjID and leaves TechData null.
    /// </summary>
    public BuildPopData(TimeQueueType openType, int buildID, bool isCreat = false)
    {
        OpenType = openType;
        ObjID = buildID;
        IsCreat = isCreat;
    }

    /// <summary>
    /// Use for a tItemInfo entry: sets TechData, and ObjID stays 0.
    /// </summary>
    public BuildPopData(TimeQueueType openType, tItemInfo tech, bool isCreat)
    {
        OpenType = openType;
        TechData = tech;
        IsCreat = isCreat;
    }
}
