/// <summary>
/// Map point kinds. Build is -1, so type_terrain is 0 and the list counts up to type_Relic at 8.
/// </summary>
public enum PointType
{
    Build = -1,
    type_terrain,
    type_none,
    type_playercastle,
    type_guildcastle,
    type_tribecastle,
    type_monster,
    type_resourcepoint,
    type_march,
    type_empty,
    type_Relic
}
