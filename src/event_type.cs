/// <summary>
/// Which castle-list reply Send_GetCastleInfo_Request raises for another player: TYPE_GOLD the
/// resource-aid city picker (event 252), TYPE_ARMY the troop-aid one (398).
/// </summary>
public enum event_type
{
    TYPE_ARMY = 5,
    TYPE_GOLD = 4,
}
