/// <summary>
/// Kinds of guide wait events (EventSysteam.Raise_WaitEventComplete_Handle). GuideMgr builds the
/// event id from the lower-cased name: "trigger_…", "resp_…", "taskclick_…"; Trigger and Resp ids
/// get the current guide id first, so neither is 0.
/// </summary>
public enum BuildCompleteType
{
    None = 0,
    Trigger = 1,
    Resp = 2,
    TaskClick = 3,
}
