/// <summary>
/// 用户英雄信息
/// </summary>
public class UserHeroInfo
{
    /// <summary>
    /// Starts with zero id and level and empty strings, so a new instance has no null name or
    /// picture.
    /// </summary>
    public UserHeroInfo()
    {
        HID = 0;
        HName = string.Empty;
        HLv = 0;
        HPic = string.Empty;
    }

    public int HID
    {
        get;
        set;
    }
    public string HName
    {
        get;
        set;
    }
    public int HLv
    {
        get;
        set;
    }
    public string HPic
    {
        get;
        set;
    }

}
