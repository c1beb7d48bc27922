/// <summary>
/// Opening source: System 0 is the default, Research 1.
/// </summary>
public enum OpenSystemType
{
    System = 0,
    Research = 1
}
