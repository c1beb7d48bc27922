/// <summary>
/// Tracked event kinds numbered 0 to 21 with no gaps. Tile clearing, building upgrade and building
/// destroy each have a second member, whose value is one higher than the first.
/// </summary>
public enum FenvebexEventType
{
    RoleCreate = 0,
    RoleLevelUp = 1,
    VipLevelUp = 2,
    Purchase = 3,
    RoleLogin = 4,
    StoryStep = 5,
    NewBieGuideStep = 6,
    CityTileClar = 7,
    CityTileClar2 = 8,
    CityBuildingUpgrade = 9,
    CityBuildingUpgrade2 = 10,
    CityBuildingDestroy = 11,
    CityBuildingDestroy2 = 12,
    TrainTroops = 13,
    OccupyRespoint = 14,
    AttackMonster = 15,
    AttackBarbarian = 16,
    AttackPlayer = 17,
    AttackUnionCity = 18,
    UIOpenPanel = 19,
    OnLineGift = 20,
    LoadingTime = 21,
}
