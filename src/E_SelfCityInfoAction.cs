/// <summary>Payload of the own-castle info event: the city level or resources changed (0 is a full refresh).</summary>
public enum E_SelfCityInfoAction
{
    CITYLEVEL = 1,
    RES_UPDATE = 2,
}
