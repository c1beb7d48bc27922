/// <summary>
/// Description kinds numbered 1 to 4, with no zero member.
/// </summary>
public enum Des_Type
{
    BindType = 1,
    Technology = 2,
    System = 3,
    UnionBind = 4,
}
