/// <summary>
/// Payload of the activity score-state event. The main menu reads 2 as "show button and red dot",
/// 3 as "hide the red dot", 4 as "hide the button".
/// </summary>
public enum UActivityCatch
{
    UpActivitScore = 1,
    AddNewActivit = 2,
    ReduceRedTips = 3,
    CloseActivit = 4,
}
