/// <summary>
/// Map popup kinds on an unsigned base: gather is 0, the default.
/// </summary>
public enum WordPopType : uint
{
    Gather = 0,
    AttackMonster = 1,
    AttackBarbare = 2
}
