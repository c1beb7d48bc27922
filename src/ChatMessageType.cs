/// <summary>
/// Chat channel kinds, numbered from 1, with no zero member.
/// </summary>
public enum ChatMessageType
{
    Alliance = 1,
    Kingdom = 2,
    System = 3,
    ViewWhisper = 4,
}
