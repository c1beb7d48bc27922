/// <summary>Mail compose kind: to a player, or to the whole alliance.</summary>
public enum EmailWrite_Type
{
    Normal_Email = 0,
    Ally_Email = 1,
}
