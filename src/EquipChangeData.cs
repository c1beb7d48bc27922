/// <summary>
/// Unsigned equip id and state, both 0 by default.
/// </summary>
public struct EquipChangeData
{
    public uint equipId;
    public uint state;

    /// <summary>state values HeroMgr sends: 1 put on, 2 taken off.</summary>
    public enum CHANGE_AVATA_ENUM
    {
        AVATAR_IN = 1,
        AVATAR_OUT = 2,
    }
}
