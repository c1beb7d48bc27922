using System.Collections.Generic;

/// <summary>
/// 城市地块数据
/// </summary>
public class CityLandInfo
{
    /// <summary>
    /// 地块ID
    /// </summary>
    public int LandID;
    /// <summary>
    /// 是否为城市外部
    /// </summary>
    public bool isOut;
    /// <summary>
    /// 尺寸是等于几个tile的立方
    /// </summary>
    public int Size;
    /// <summary>
    /// 此地块承载的建筑类型
    /// </summary>
    public List<int> FixBType;
    /// <summary>
    /// 是否已经建造
    /// </summary>
    public CityBuildInfo Build;
    /// <summary>
    /// 地块的状态
    /// </summary>
    public landState State;


    /// <summary>
    /// New plots start locked, with size 1 and no building.
    /// </summary>
    public CityLandInfo()
    {
        LandID = 0;
        isOut = false;
        Size = 1;
        FixBType = new List<int>();
        Build = null;
        State = landState.locked;
     }
}
