/// <summary>
/// 城市建筑类型, the city_building "buildingtype" column. The btype_* values follow
/// google_proto.zgamedefine.all_building_type (building_type_*); the names the client uses for the
/// same ids are kept where they differ (nongtian = food, mingju = silver, caimuchang = wood,
/// caishichang = stone, caitiechang = iron).
/// </summary>
public enum BuildingType
{
    btype_none = 0,
    btype_townhall = 1,
    btype_institute = 2,
    btype_school = 3,
    btype_storage = 4,
    btype_barracks = 5,
    btype_armory = 6,
    btype_hospital = 7,
    btype_mage_tower = 8,
    btype_collector = 9,
    btype_cloister = 10,
    btype_tavern = 11,
    btype_wall = 12,
    btype_embassy = 13,
    /// <summary>hardware_store: the trade building the city trade and trade orders need.</summary>
    btype_business = 14,
    /// <summary>watchtower.</summary>
    btype_observatory = 15,
    btype_prison = 16,
    btype_altar = 17,
    btype_treasury = 18,
    btype_gold_ore = 19,
    btype_nongtian = 20,
    btype_mingju = 21,
    btype_caimuchang = 22,
    btype_caishichang = 23,
    btype_caitiechang = 24,
    /// <summary>special1..3: scene-placed buildings, like the wall and the market.</summary>
    btype_tower = 25,
    btype_beacon_tower = 26,
    btype_special3 = 27,
    /// <summary>The market, kept in the scene with the wall (CitySceneMgr: "12 28 15").</summary>
    btype_market = 28,

    /// <summary>Training building of troops (GetCanTrainNum), the barracks.</summary>
    Barracks = btype_barracks,
    /// <summary>Training building of traps (GetCanTrainNum), the armory.</summary>
    Trap_Forge = btype_armory,
}
