/// <summary>
/// Maps report outcomes to picture name strings, one distinct value each. The outcomes cover
/// scouting, being scouted, fight and mass wins or losses, defeat, and four hero results. As const
/// members, these values are built into every caller at compile time.
/// </summary>
public static class Email_Type_Pic
{
    public const string Research_email = "Mail_Scout";
    public const string BeResearch_email = "Mail_Bescout";
    public const string War_Win_email = "Mail_Fight_Victory";
    public const string War_Fail_email = "Mail_Fight_Fail";
    public const string Mass_Win_email = "Mail_Aggregation_Victory";
    public const string Mass_Fail_email = "Mail_Aggregation_Fail";
    public const string Dead_email = "Mail_Ooverwhelmed";
    public const string Hero1_email = "Mail_Hero_Triumph";
    public const string Hero2_email = "Mail_Hero_Becaptured";
    public const string Hero3_email = "Mail_Hero_Killed";
    public const string Hero4_email = "Mail_Hero_Release";
}
