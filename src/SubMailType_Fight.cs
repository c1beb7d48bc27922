/// <summary>
/// Battle mail subtypes counted up from spy_city at 1. From Attack_Army_Victory at 7, each Victory
/// takes an odd value and its Fail the next even one: Attack_City_Victory is 11 and its Fail 12.
/// fight_alldire ends the list at 27.
/// </summary>
public enum SubMailType_Fight
{
    spy_city = 1,
    spy_army,
    spy_rank_out,
    spy_null,

    unspy_item,
    be_spyed,

    Attack_Army_Victory,
    Attack_Army_Fail,

    Attack_Barbrain_Victory,
    Attack_Barbrain_Fail,

    Attack_City_Victory,
    Attack_City_Fail,

    Attack_League_Victory,
    Attack_League_Fail,

    Defence_City_Victory,
    Defence_City_Fail,

    Defence_Army_Victory,
    Defence_Army_Fail,

    Defence_League_Victory,
    Defence_League_Fail,

    Mass_Barbrain_Victory,
    Mass_Barbrain_Fail,

    Mass_City_Victory,
    Mass_City_Fail,

    Mass_League_Victory,
    Mass_League_Fail,

    fight_alldire
}
