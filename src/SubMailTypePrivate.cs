/// <summary>
/// Private mail subtype with a single member, privatetype at 1.
/// </summary>
public enum SubMailTypePrivate
{
    privatetype = 1
}
