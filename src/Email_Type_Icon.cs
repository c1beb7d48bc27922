/// <summary>
/// Maps mail kinds to icon name strings. Six of the constants share a single value: system,
/// private, league, campaign, leagueNotify and Trans mail. The other thirteen each get their own
/// Mail_Type_N name, numbered 1 to 13 from Research through gather. So the icon alone cannot tell
/// those six mail kinds apart. Being const, each value is compiled into the code that uses it.
/// </summary>
public static class Email_Type_Icon
{
    public const string system_email = "Mail_system_1";
    public const string private_email = "Mail_system_1";
    public const string league_email = "Mail_system_1";
    public const string Research_email = "Mail_Type_1";
    public const string Attack1_email = "Mail_Type_2";
    public const string Attack2_email = "Mail_Type_3";
    public const string Defence1_email = "Mail_Type_4";
    public const string Defence2_email = "Mail_Type_5";
    public const string War1_email = "Mail_Type_6";
    public const string War2_email = "Mail_Type_7";
    public const string Dead_email = "Mail_Type_8";
    public const string Hero1_email = "Mail_Type_9";
    public const string Hero2_email = "Mail_Type_10";
    public const string Hero3_email = "Mail_Type_11";
    public const string Hero4_email = "Mail_Type_12";
    public const string gather_email = "Mail_Type_13";
    public const string campaign_email = "Mail_system_1";
    public const string leagueNotify_email = "Mail_system_1";
    public const string Trans_email = "Mail_system_1";
}
