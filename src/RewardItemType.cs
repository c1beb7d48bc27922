/// <summary>
/// Reward categories; CityAttr is implicitly 2, after UserAttr 1.
/// </summary>
public enum RewardItemType
{
    UserAttr = 1,
    CityAttr,
    Item = 3,
    Word = 4,
}
