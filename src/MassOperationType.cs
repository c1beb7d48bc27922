/// <summary>
/// Mass operations on an unsigned base: use item 1, dissolve 2.
/// </summary>
public enum MassOperationType : uint
{
    UserItem = 1,
    DissolveMass = 2,
}
