/// <summary>
/// Donation log kinds numbered 1 to 9 in sequence. log_type_League_end is set apart at 11, and 10
/// is unused.
/// </summary>
public enum Log_Type
{
    none_Type = 0,
    log_type_donate_food = 1,
    log_type_donate_wood,
    log_type_donate_stone,
    log_type_donate_iron,
    log_type_donate_silver,
    log_type_donate_gold,
    log_type_donate_indenture,
    log_type_donate_manuscript,
    log_type_donate_spice,
    log_type_League_end = 11,
}
