/// <summary>
/// Resource ids: basics 1 to 6, then 7 to 9. A separate group sits at 14001–14003.
/// </summary>
public enum Res_Type
{
    food = 1,
    wood = 2,
    stone = 3,
    iron = 4,
    sliver = 5,
    gold = 6,

    magic = 7,
    OutputGold = 8,
    OutputPopulation = 9,

    A_contract = 14001,
    A_draft = 14002,
    A_spice = 14003,
}
