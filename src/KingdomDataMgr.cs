/*
 * Reports whether DataMgr records a land building at the given coordinate whose point type
 * matches; it returns false when no building is recorded there.
 */
using UnityEngine;
using proto.new_message;

public class KingdomDataMgr
{
    //攻城持续时间
    public const int m_Fire_Time = 3600;
    public KingdomDataMgr()
    {  }

    /// <summary>
    /// 判断领地建筑类型
    /// </summary>
    public bool Judge_Point_Tyep(int _x, int _y, PointType _Type)
    {
        Vctor2 V2 = new Vctor2(_x, _y);

        if (DataMgr.Instance.LandBuildingInfo.ContainsKey(V2))
        {
            if (DataMgr.Instance.LandBuildingInfo[V2].Ptype == _Type)
            {
                return true;
            }
            return false;
        }
        return false;
    }
}
