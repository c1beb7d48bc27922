/// <summary>Payload of the limited-activity event, under the numbers its listeners read
/// (UActivityCatch): none running closes the button, new events show it with the red dot, scores
/// changed refresh the open event.</summary>
public enum Activity_Msg
{
    No_Activity = (int)UActivityCatch.CloseActivit,
    Activity_Over = (int)UActivityCatch.AddNewActivit,
    Update_Score = (int)UActivityCatch.UpActivitScore,
}
