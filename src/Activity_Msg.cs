/// <summary>Payload of the limited-activity event: none running, one ended, scores changed.</summary>
public enum Activity_Msg
{
    No_Activity = 0,
    Activity_Over = 1,
    Update_Score = 2,
}
