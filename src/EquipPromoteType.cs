/// <summary>
/// Equipment promotion kinds: Refine is 0, the default, and Enchantmen 1.
/// </summary>
public enum EquipPromoteType : uint
{
    Refine = 0,
    Enchantmen = 1,
}
