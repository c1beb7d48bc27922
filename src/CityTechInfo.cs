/// <summary>
/// 城市科技信息
/// </summary>
public class CityTechInfo
{
    /// <summary>
    /// 科技ID
    /// </summary>
    public int ID;
    /// <summary>
    /// 键位ID
    /// </summary>
    public int PosNum;
    /// <summary>
    /// 等级
    /// </summary>
    public int Level;
    /// <summary>
    /// 所在城市
    /// </summary>
    public uint ReseCity;
    /// <summary>
    /// 是否正在研究 大于0 为研究中 剩余时间
    /// </summary>
    public int ReseState;

    /// <summary>
    /// Empty constructor; the fields are filled in later, for example by UpdateInfo.
    /// </summary>
    public CityTechInfo()
    {
        
    }
    /// <summary>
    /// Reads position and level from the Research table; int.Parse throws if a value is missing or
    /// not a number.
    /// </summary>
    public CityTechInfo(int techID, uint cityId,int state)
    {
        ID = techID;
        ReseCity = cityId;
        ReseState = state;
        PosNum = int.Parse(ConfigMgr.Instance.getValue(techID, "position", "Research"));
        Level = int.Parse(ConfigMgr.Instance.getValue(techID, "level", "Research"));
    }
    /// <summary>
    /// 更新科技信息
    /// </summary>
    /// <param name="cInfo"></param>
    public void UpdateInfo(CityTechInfo cInfo)
    {
        ID = cInfo.ID;
        PosNum = cInfo.PosNum;
        Level = cInfo.Level;
        ReseCity = cInfo.ReseCity;
        ReseState = cInfo.ReseState;
    }
}
