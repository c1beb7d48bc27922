/// <summary>
/// Resource owners on an unsigned base: alliance 0, city 1.
/// </summary>
public enum ResourceType : uint
{
    ResourceAlliance = 0,
    ResourceCity = 1
}
