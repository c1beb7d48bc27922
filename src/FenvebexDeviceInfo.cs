/// <summary>
/// Carries device and app details as strings, plus one integer field, BindFlag. In a default
/// instance every string is null and BindFlag is 0.
/// </summary>
public struct FenvebexDeviceInfo
{
    public string AppVersion;
    public string DeviceModel;
    public string Idfa;
    public string OsType;
    public string OsVersion;
    public string PackName;
    public string AppId;
    public string GameId;
    public string GameVersion;
    public string GoogleId;
    public string AndroidId;
    public string ChannelId;
    public int BindFlag;
    public string Extend;
}
