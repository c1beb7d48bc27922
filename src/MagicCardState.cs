/// <summary>
/// card_State of an unlocked magic card: 1 usable (a card just won, e.g. from a task, and not
/// used yet is in this state too), 2 preparing, 3 ready to cast. 0 is a card that cannot be used.
/// </summary>
public enum MagicCardState
{
    Get_TASK_AwardButNotUsed = 1,
    Select = 1,
    Preparing = 2,
    Ready = 3,
}
