/// <summary>
/// Rule popup kinds: alliance donation 0, weekly alliance rank 1.
/// </summary>
public enum RulePopType
{
    AllianceDonate = 0,
    AllianceWeekRank = 1
}
