/// <summary>
/// Alliance mail subtypes counted up from league_join at 1. The donation members start with
/// league_Donate_food at 10 and end with league_Donate_army at 19. league_Donate_fail comes last,
/// at 20.
/// </summary>
public enum SubMailType_League
{
    league_join = 1,
    league_quit,
    league_dissolve,
    league_declare_war,
    league_declared_war,

    league_War_Win,
    league_make_peace,

    // 被踢出联盟
    league_Quited_Other,
    league_Quited_Me,

    league_Donate_food,
    league_Donate_wood,
    league_Donate_stone,
    league_Donate_iron,
    league_Donate_sliver,
    league_Donate_gold,
    league_Donate_spice,
    league_Donate_script,
    league_Donate_reel,

    league_Donate_army,
	
	league_Donate_fail,
}
