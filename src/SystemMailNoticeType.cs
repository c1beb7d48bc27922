/// <summary>
/// System mail notice kinds numbered 1 to 9 in sequence.
/// </summary>
public enum SystemMailNoticeType
{
    SystemNotice = 1,
    PrivateNotice,
    RefusedByAlliance,
    FirstTip,
    order_reward,
    Tarot_Reward,
    Relic_Email,
    Donate_Rank_Notify,
    Get_Relic_Notify,
}
