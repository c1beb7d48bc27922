/*
 * Holds one city building's state and scene objects and decides whether it can be upgraded. Type,
 * level and outside flag come from the city_building config row for the building id, both at
 * construction and in UpdateInfo, which also refreshes all land upgrade states. CheckBuildUp reads
 * the row for the next id (BuildID + 1) and checks castle level, prerequisite buildings, a
 * required item and resources against current data. RefreshUpSpriteState stores that result and
 * shows or hides the upgrade tag.
 */
using UnityEngine;

/// <summary>
/// 城市建筑信息数据
/// </summary>
public class CityBuildInfo
{
    /// <summary>
    /// 建筑ID
    /// </summary>
    public int BuildID;

    /// <summary>
    /// 建造的地块ID
    /// </summary>
    public int LandID;

    /// <summary>
    /// 建筑的类型
    /// </summary>
    public BuildingType BuildType;

    /// <summary>
    /// 等级
    /// </summary>
    public int BuildLv;

    /// <summary>
    /// 是否是城市外部建筑
    /// </summary>
    public bool IsOutside;

    /// <summary>
    /// 建筑的状态
    /// </summary>
    public buildState State;

    /// <summary>
    /// 建筑的游戏场景对象
    /// </summary>
    public GameObject BuildObj;

    /// <summary>
    /// 建筑指示（等级等）的游戏场景对象
    /// </summary>
    public GameObject LvTagObj;

    /// <summary>
    /// 升级标记对象
    /// </summary>
    public GameObject UpTagObj;

    /// <summary>
    /// 是否能够升级
    /// </summary>
    public bool isUp;

    //所需资源包括城堡等级，前置建筑，资源
    string[] ResItemNames = new string[] { "citylevel", "preb1", "preb2", "item", "itemnum", "food", "wood", "stone", "iron", "sliver" };

    public CityBuildInfo()
    {
    }
    /// <summary>
    /// LandID is set only here, and UpdateInfo keeps it. If the config row is missing, the error is
    /// logged and type, level and outside keep their defaults.
    /// </summary>
    public CityBuildInfo(int bId,int landId, buildState state)
    {
        BuildID = bId;
        LandID = landId;
        State = state;
        var line = ConfigMgr.Instance.getLine(bId, "city_building");
        if (line != null)
        {
            BuildType = (BuildingType)int.Parse(line["buildingtype"]);
            BuildLv = int.Parse(line["level"]);
            // Any nonzero outside value marks the building as outside the city.
            IsOutside = (int.Parse(line["outside"]) == 0 ? false : true);
            
        }
        else
        {
            Log.E("========获取表中行信息失败！ID:{0}  Table:{1}=========", bId, "city_building");
        }
    }

    /// <summary>
    /// 更新当前建筑数据
    /// </summary>
    /// <param name="bId"></param>
    /// <param name="state"></param>
    public void UpdateInfo(int bId,buildState state)
    {
        BuildID = bId;
        State = state;
        var line = ConfigMgr.Instance.getLine(bId, "city_building");
        if (line != null)
        {
            BuildType = (BuildingType)int.Parse(line["buildingtype"]);
            BuildLv = int.Parse(line["level"]);
            IsOutside = (int.Parse(line["outside"]) == 0 ? false : true);

            //更新地块状态
            DataMgr.Instance.RefreshAllLandUpState();
        }
        else
        {
            Log.E("========获取表中行信息失败！ID:{0}  Table:{1}=========", bId, "city_building");
        }
    }

    /// <summary>
    /// 检查该建筑是否可以升级
    /// </summary>
    /// <returns></returns>
    public bool CheckBuildUp()
    {
        // Stays false unless the state is normal and the level is below the type's max level from
        // config.
        bool result = false;
        if (State == buildState.normal)
        {
            //所有建筑升级表
            var builds = ConfigMgr.Instance.getTable("city_building");
            var ucInfo = DataMgr.Instance.GetCurCastleInfo();
            //当前建筑下一级数据
            int nextBId = BuildID + 1;
            //检查是否是最高等级
            var line = ConfigMgr.Instance.getLine(BuildID, "city_building");
            string bType = line["buildingtype"];
            int maxLv = ConfigMgr.Instance.GetBuildMaxLv((BuildingType)int.Parse(bType));
            
            if (BuildLv >= maxLv)
            {
                return result;
            }
            //城堡等级，前置建筑，资源
            
            for (int i = 0; i < ResItemNames.Length; i++)
            {
                // Walks ResItemNames in order over the next-level row, skipping empty or "0"
                // entries; the first failed check breaks out. If every entry is skipped, result
                // stays false.
                string resStr = builds[nextBId.ToString()][ResItemNames[i]];

                if (resStr == string.Empty || resStr == "0")
                {
                    continue;
                }

                if (i == 0)//城堡等级
                {
                    int resValue = int.Parse(resStr);
                    result = ucInfo.Level >= resValue ? true : false;
                    if (!result)
                    {
                        break;
                    }
                }
                else if (i == 1 || i == 2)//前置建筑
                {
                    // The preb values are config ids of required rows. The highest building of
                    // that type must reach the required level while normal or destroyed, or exceed
                    // it in any state. For a required level 5, a level 5 building that is being
                    // upgraded fails and a level 6 passes.
                    int tBType = int.Parse(builds[resStr]["buildingtype"]);
                    int tBLv = int.Parse(builds[resStr]["level"]);
                    var preB = DataMgr.Instance.GetHighestLvBuild((BuildingType)tBType);
                    result = (preB != null && ((preB.BuildLv >= tBLv && (preB.State == buildState.normal || preB.State == buildState.destroy)) || preB.BuildLv > tBLv)) ? true : false;

                    if (!result)
                    {
                        break;
                    }
                }
                else if (i == 3)//道具跳级
                {
                    string itemId = builds[nextBId.ToString()][ResItemNames[i]];
                    if (itemId != "0")
                    {
                        // The item entry and itemnum form a pair, and the bag must hold at least
                        // itemnum of that item.
                        long itemNum = long.Parse(builds[nextBId.ToString()][ResItemNames[i + 1]]);
                        long curNum = ItemMgr.Instance.GetHaveCountByItemID_Bag(uint.Parse(itemId));
                        result = curNum < itemNum ? false : true;
                        if (!result)
                        {
                            break;
                        }
                    }
                    // Skips index 4, itemnum, so it is not checked again as a resource.
                    i++;
                }
                else if (i > 4)//所需资源
                {
                    // Indices 5 to 9 are resource names read through GetResNum on the current
                    // castle, and each needs have >= need.
                    long haveValue = ucInfo.GetResNum(ResItemNames[i]);//拥有
                    long needValue = long.Parse(resStr);    //需要
                    result = haveValue < needValue ? false : true;
                    if(!result)
                    {
                        break;
                    }                    
                }
            }
        }
        return result;
    }

    /// <summary>
    /// 刷新建筑的升级标记
    /// </summary>
    public void RefreshUpSpriteState()
    {
        // Recomputes the flag on every call and toggles the tag only when UpTagObj exists.
        isUp = CheckBuildUp();
        if (UpTagObj)
        {
            UpTagObj.SetActive(isUp);
        }
    }
}
