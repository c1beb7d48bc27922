/// <summary>
/// Alliance help reward progress: contribution gained from time help and from card (magic) help,
/// each against the same MaxContribute.
/// </summary>
public class AllianceHelpRewards
{
    public int MaxContribute = 1;
    public int ScheduleContribute;
    public int MagicContribute;
}
