/// <summary>
/// Activity mail subtypes numbered 1 to 5, from activity_common.
/// </summary>
public enum SubMailType_activity
{
    activity_common = 1,
    activity_time,
    monster_Top,
    monster_Bottom,
    monster_Other,
}
