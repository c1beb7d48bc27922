using proto.new_message;

/// <summary>
/// The attribute ids asked for a hero's three skill slots; the reply comes back through
/// NetUsefulTool.HandleAttiMsg as these same ATTR_MSG_TYPE ids.
/// </summary>
public enum ObjAttType
{
    team1 = (int)ATTR_MSG_TYPE.ATTR_TYPE_HERO_SKILL_ID_FIRST,
    team2 = (int)ATTR_MSG_TYPE.ATTR_TYPE_HERO_SKILL_ID_SECOND,
    team3 = (int)ATTR_MSG_TYPE.ATTR_TYPE_HERO_SKILL_ID_THIRD,
}
