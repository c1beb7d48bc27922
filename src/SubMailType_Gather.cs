/// <summary>
/// Gathering mail subtypes numbered 1 to 6, from food through gold.
/// </summary>
public enum SubMailType_Gather
{
    gather_food = 1,
    gather_wood,
    gather_stone,
    gather_iron,
    gather_sliver,
    gather_gold
}
