/// <summary>Payload of the help-system event: time help or card help counts changed.</summary>
public enum E_HELPSYSTEM
{
    TIMEHELP = 1,
    CARDHELP = 2,
}
