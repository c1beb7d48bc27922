/// <summary>
/// Holds a compound entry: its kind, an id and a count.
/// </summary>
public struct CompoundData
{
    public CompoundType Type;
    public uint Id;
    public uint count;
}
