/// <summary>
/// 城堡状态. Set from castle_info.state and the ATTR_TYPE_CITY_STATE attribute. UserCastleInfo
/// starts as Normal; State1 is the state of a castle the player can act from (trade, send, switch),
/// Dead a lost castle waiting for a rebuild, Move a castle being moved.
/// </summary>
public enum CastleState
{
    Normal = 0,
    State1 = 1,
    Dead = 2,
    Move = 3,
}
