/// <summary>
/// Text filter contexts on an unsigned base, numbered 0 to 3.
/// </summary>
public enum FilterType : uint
{
    Chat,
    CreateRole,
    Email,
    CreateName
}
