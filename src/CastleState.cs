/// <summary>
/// 城堡状态. Set from castle_info.state and the ATTR_TYPE_CITY_STATE attribute. UserCastleInfo
/// starts as Normal, the live castle the player can act from (switch, trade, send); State1 is the
/// name the city overview uses for that same state. Dead is a lost castle waiting for a rebuild,
/// Move a castle being moved.
/// </summary>
public enum CastleState
{
    Normal = 0,
    State1 = Normal,
    Dead = 2,
    Move = 3,
}
