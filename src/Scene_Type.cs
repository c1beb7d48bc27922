/// <summary>
/// Scene kinds; Yun is 0, and the three scenes follow as 1–3.
/// </summary>
public enum Scene_Type
{
    Yun = 0,
    Scene_City,
    Scene_KingDom,
    Scene_Alliance,
}
