/// <summary>
/// Player settings toggles, implicitly numbered 0 to 4 from Music.
/// </summary>
public enum RoleConfigType
{
    Music,
    Sound,
    OpenCommend,
    AutoTranslate,
    AutoFollow
}
