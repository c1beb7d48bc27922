/// <summary>What a castle info request asks for besides the base info (0): troops or gold.</summary>
public enum event_type
{
    TYPE_ARMY = 1,
    TYPE_GOLD = 2,
}
