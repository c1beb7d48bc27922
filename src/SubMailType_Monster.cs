/// <summary>
/// Monster mail subtypes: attack 1, monster dead 2.
/// </summary>
public enum SubMailType_Monster
{
    attack_monster = 1,
    monster_dead
}
