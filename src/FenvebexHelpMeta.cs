/// <summary>
/// Metadata keys numbered 0 to 7, starting with ActorId.
/// </summary>
public enum FenvebexHelpMeta
{
    ActorId = 0,
    ActorName = 1,
    ServerId = 2,
    ActorLevel = 3,
    VipLevel = 4,
    CreateTime = 5,
    LastLoginTime = 6,
    IsEnterGame = 7,
}
