/// <summary>
/// Target city system: id, protocol system type, reform time, level.
/// </summary>
public struct TargetSystemData
{
    public uint cityId;
    public proto.new_message.SystemType type;
    public uint systemId;
    public int reformLeftTime;
    public int systemLv;
    public uint selectSystem;
}
