/// <summary>Payload of the alliance state event: the player's own alliance data, or someone else's.</summary>
public enum E_AllianceStateChangeTyp
{
    E_SELFINFO = 1,
    E_OTHER = 2,
}
