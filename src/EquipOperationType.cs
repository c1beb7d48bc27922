/// <summary>
/// Equipment actions on an unsigned base: create 1, upgrade 2, quenching 3.
/// </summary>
public enum EquipOperationType : uint
{
    CreateEquip = 1,
    EquipUpgrade = 2,
    EquipQuenching = 3,
}
