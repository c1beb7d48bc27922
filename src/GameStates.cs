/// <summary>
/// Enums for land, loading, march and castle-move effect states. landState starts at 1, so
/// default(landState), which is 0, matches no member.
/// </summary>
public enum landState
{
    locked = 1,
    unlocking = 2,
    wait = 3,
    normal = 4
}

public enum lodingState
{
    /// <summary>
    /// Stages rise by one in listed order, from Loading at 0 to AllDone at 10.
    /// </summary>
    Loading = 0,
    ConnectServier = 1,
    UILoadDone = 2,
    UI_SceneTagLoadDone = 3,
    SDKLoadDone = 4,
    ConfigLoadDone = 5,
    CityLoadDone = 6,
    KingdomLoadDone = 7,
    WorldLoadDone = 8,
    DataLoadDone = 9,
    AllDone = 10
}

public enum march_Type
{
    /// <summary>
    /// Values run from 0 to 38 without gaps, and 0, no_station, is also the default.
    /// </summary>
    no_station = 0,
    resource_go = 1,
    resource_back = 2,
    resource_stay = 3,
    station_go = 4,
    station_back = 5,
    station_stay = 6,
    attack_go = 7,
    attack_back = 8,
    trade_go = 9,
    trade_back = 10,
    mass_prepare = 11,
    mass_go = 12,
    mass_back = 13,
    march_massing_go = 14,
    march_massing_stay = 15,
    hero_go = 16,
    hero_back = 17,
    tribeCastle_go = 18,
    tribeCastle_back = 19,
    transport_res_go = 20,
    transport_res_back = 21,
    transport_army_go = 22,
    transport_army_back = 23,
    hire_tribe_back = 24,
    spy_go = 25,
    spy_back = 26,
    league_army_go = 27,
    league_army_hire = 28,
    league_donation_go = 29,
    league_donation_back = 30,
    aid_army_go = 31,
    aid_army_stay = 32,
    aid_army_back = 33,
    attack_league_go = 34,
    attack_league_back = 35,
    excavate_relic_go = 36,
    excavate_relic_stay = 37,
    excavate_relic_back = 38
}

public enum moveCastle_effect_Type
{
    /// <summary>
    /// no_effect at 0 is the value an unset field of this type holds.
    /// </summary>
    no_effect = 0,
    show_Effect = 1
}
