/// <summary>
/// Item tab categories numbered 1 to 5, from functional to box items.
/// </summary>
public enum UIItemMain_ItemType
{
    Func_Item = 1,
    Resource_Item = 2,
    Speed_Item = 3,
    War_Item = 4,
    Box_Item = 5
}
