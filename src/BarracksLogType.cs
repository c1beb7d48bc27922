/// <summary>Kind of an alliance barracks log entry.</summary>
public enum BarracksLogType
{
    None = 0,
}
