/// <summary>
/// Mail kinds numbered 1 to 10, with save_type set apart at 100.
/// </summary>
public enum EmailType
{
    system_email = 1,
    private_email = 2,
    battle_email = 3,
    league_email = 4,
    league_notice = 5,
    monster_report = 6,
    gather_email = 7,
    campaign_email = 8,
    trans_notify = 9,
    self_Send_Email = 10,
    save_type = 100
}
