/// <summary>
/// Unsigned equip id and state, both 0 by default.
/// </summary>
public struct EquipChangeData
{
    public uint equipId;
    public uint state;
}
