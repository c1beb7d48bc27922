/// <summary>
/// Pairs a string Id with a name; both default to null.
/// </summary>
public struct Idkey
{
    public string Id;
    public string name;
}
