/// <summary>
/// City buff attribute ids that CityBuffAttribute.UpdataValue switches on (the ids its comments
/// give: 200 to 213, 542, 575).
/// </summary>
public enum life_value
{
    armycreatescale = 200,
    trapcreatescale = 201,
    spcaiasuccessrati = 203,
    monsterenergydown = 204,
    weight_added = 205,
    army_train = 206,
    trap_build = 207,
    hero_energy_down = 208,
    tribe_energy_down = 209,
    tribecostdown = 210,
    relic_attr_add = 211,
    relicaddgold = 212,
    relicaddpeople = 213,
    trapmakedown = 542,
    power_rewin = 575,
}
