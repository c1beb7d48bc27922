/// <summary>
/// Map popup request pairing a popup kind with the land's point info.
/// </summary>
public struct WordPopInfo
{
    public WordPopType PopType;
    public PointInfo LandInfo;
}
