/// <summary>Alliance castle zone state; occupied is LeagueCastle_State 1 (the castle stands).</summary>
public enum m_eZone_Status
{
    eZoneStatus_Occupy = 1,
}
