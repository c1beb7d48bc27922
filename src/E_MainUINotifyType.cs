/// <summary>Payload of the main-UI notify event: a pop-up is due.</summary>
public enum E_MainUINotifyType
{
    POPU = 1,
}
