/// <summary>
/// One system's slot, id, level, state and active values.
/// </summary>
public struct SystemData
{
    public uint system_pos;
    public uint system_id;
    public int system_level;
    public int system_state;
    public int system_active;
}
