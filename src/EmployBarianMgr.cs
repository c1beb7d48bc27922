/*
 * Works out the resource cost of hiring an army unit, records the grid cell the player touched
 * along with its hire counts, and sends the hire march request and the attribute request. The cost
 * comes from the fight_arms table, scaled by the castle's hire cost factor. EmployBarianMgr is a
 * MonoBehaviour whose Awake publishes it through the static Instance. OnChangeGetBarianInfo has to
 * run before requestEmpolyBarian, which reads the stored touch point; callers must also fill
 * info.Ainfo and selectNum first. Replies arrive through NetMgr callbacks, which raise the hire
 * result through EventSysteam or hand attributes to NetUsefulTool.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using proto.new_message;
public class EmployBarianMgr : MonoBehaviour {

    /// <summary>
    /// This holds at most one entry. CreatResItmeByArmyID clears it and then maps the army ID to
    /// the Sub_NeedResNum object itself, so both fields share one dictionary.
    /// </summary>
    public Dictionary<int, Dictionary<NeedResyType, int>> NeedResNum = new Dictionary<int, Dictionary<NeedResyType, int>>();
    public Dictionary<NeedResyType, int> Sub_NeedResNum = new Dictionary<NeedResyType, int>();
    /// <summary>
    /// Keyed by the int value of NeedResyType, from food = 1 to sliver = 5. Entries start as false,
    /// and nothing here sets them to true.
    /// </summary>
    public Dictionary<int, bool> IsResNeedAchieveGroup = new Dictionary<int, bool>();
    public Mter_MZu_DetialInfo info = new Mter_MZu_DetialInfo();
    public int left_hire;
    public int hire_count;
    public long City_LeftCAP;
    public long City_MaxCAP;
    public int CurrentTouchPot_X;
    public int CurrentTouchPot_y;
    public int selectNum;

    public enum NeedResyType
    {
        None = 0,
        food,
        wood,
        stone,
        iron,
        sliver,
    };

    /// <summary>
    /// Set in Awake, so Instance is null until a component has woken, and it then refers to the
    /// last one that did.
    /// </summary>
    private static EmployBarianMgr Inst;
    public static EmployBarianMgr Instance
    {
        get
        {
            return Inst;
        }
    }
    void Awake()
    {
        Inst = this;
    }

    public void CreatResItmeByArmyID(int ArmyID)
    {
        // All three collections are cleared first, so the Add calls below never meet a duplicate
        // key. An unknown ID leaves all three empty.
        Sub_NeedResNum.Clear();
        NeedResNum.Clear();
        IsResNeedAchieveGroup.Clear();
        var config = ConfigMgr.Instance.getTable("fight_arms");
        UserCastleInfo castleInfo = DataMgr.Instance.GetCurCastleInfo();
        if (config.ContainsKey(ArmyID.ToString()))
        {
            // Each cost is the table value times Hire_Tribe_Cost_Down, cast to int, which drops
            // the fraction. For example, 125 with a factor of 0.9 gives 112.5, which becomes 112.
            int food = (int)(float.Parse(config[ArmyID.ToString()]["food"]) * castleInfo.BuffAttri.Hire_Tribe_Cost_Down);
            int wood = (int)(float.Parse(config[ArmyID.ToString()]["wood"]) * castleInfo.BuffAttri.Hire_Tribe_Cost_Down);
            int stone = (int)(float.Parse(config[ArmyID.ToString()]["stone"]) * castleInfo.BuffAttri.Hire_Tribe_Cost_Down);
            int iron = (int)(float.Parse(config[ArmyID.ToString()]["iron"]) * castleInfo.BuffAttri.Hire_Tribe_Cost_Down);
            int sliver = (int)(float.Parse(config[ArmyID.ToString()]["sliver"]) * castleInfo.BuffAttri.Hire_Tribe_Cost_Down);
            // A resource whose scaled cost is 0 gets no entry in either collection, including one
            // truncated to 0, such as 1 × 0.5.
            if (food != 0)
            {
                Sub_NeedResNum.Add(NeedResyType.food, food);
                IsResNeedAchieveGroup.Add((int)NeedResyType.food, false);
            }
            if (wood != 0)
            {
                Sub_NeedResNum.Add(NeedResyType.wood, wood);
                IsResNeedAchieveGroup.Add((int)NeedResyType.wood, false);
            }
            if (stone != 0)
            {
                Sub_NeedResNum.Add(NeedResyType.stone, stone);
                IsResNeedAchieveGroup.Add((int)NeedResyType.stone, false);
            }
            if (iron != 0)
            {
                Sub_NeedResNum.Add(NeedResyType.iron, iron);
                IsResNeedAchieveGroup.Add((int)NeedResyType.iron, false);
            }
            if (sliver != 0)
            {
                Sub_NeedResNum.Add(NeedResyType.sliver, sliver);
                IsResNeedAchieveGroup.Add((int)NeedResyType.sliver, false);
            }
            NeedResNum.Add(ArmyID, Sub_NeedResNum);
        }
        else
        {
            Debug.LogError("No find ID:" + ArmyID);
        }
    }

    public void OnChangeGetBarianInfo(int X,int Y)
    {
        CurrentTouchPot_X = X;
        CurrentTouchPot_y = Y;
        Vctor2 vct = new Vctor2(X, Y);
        // When no land building is stored at this cell, left_hire and hire_count keep their
        // previous values. The attribute request is sent either way.
        if (DataMgr.Instance.LandBuildingInfo.ContainsKey(vct))
        {
            left_hire = DataMgr.Instance.LandBuildingInfo[vct].left_hire;
            hire_count = DataMgr.Instance.LandBuildingInfo[vct].hire_count;
        }
        Send_Update_Attribute_Request();
    }

    public void requestEmpolyBarian()
    {
        byte[] bytes = null;
        c2s_march_request request = new c2s_march_request();
        request.castle_id = DataMgr.CCastleGuid;
        request.target_grid_x = CurrentTouchPot_X;
        request.target_grid_y = CurrentTouchPot_y;
        // The request carries no hero and a single army entry: the unit type from info and
        // selectNum as the count. It goes out as message 2709, and c2s_march_response handles the
        // reply.
        request.hero_id = 0;
        ArmyInfo subinfo = new ArmyInfo();
        subinfo.AID = info.Ainfo.AID;
        subinfo.ACount = selectNum;
        request.army_list.Add(subinfo);
        request.march_type = MarchType.hire_tribe_back;
        bytes = Serialize.GetProtocolBuffer(request);
        NetMgr.Instance.SendMessageToGameSvr((UInt16)2709, bytes, c2s_march_response);
    }

    void c2s_march_response(byte[] msg)
    {
        c2s_march_response s2c = Serialize.Gamelogic_Deserialize<c2s_march_response>(msg);
        if (s2c.error_code == 0)
        {
        }
        else 
        {
            // A non-zero error code shows a dialog. The event raised below runs on success too,
            // passing 0.
            UIMgr.Instance.PopupDialog(null, s2c.error_code);
        }
        EventSysteam.Raise_EmployRequestCollBack(s2c.error_code);
    }
    public void Send_Update_Attribute_Request()
    {
        byte[] bytes = null;
        c2s_attr_request request = new c2s_attr_request();
        request.city_id = DataMgr.CCastleGuid;
        request.user_id = DataMgr.Instance.UserData.UserID;
        // Asks for four attributes: city left capacity, city max capacity, league barbarian and
        // hire number. The request goes out as message 2623.
        request.Attr.Add((int)PLAYER_ATTRIB.PLAYER_ATTRIB_CITY_LEFT_CAP);
        request.Attr.Add((int)PLAYER_ATTRIB.PLAYER_ATTRIB_CITY_MAX_CAP);
        request.Attr.Add((int)PLAYER_ATTRIB.PLAYER_ATTRIB_LEAGUE_BARBARIAN);
        request.Attr.Add((int)PLAYER_ATTRIB.PLAYER_ATTRIB_HIRE_NUMBER);
        bytes = Serialize.GetProtocolBuffer(request);
        NetMgr.Instance.SendMessageToGameSvr((UInt16)2623, bytes, Update_Attribute_Response);
    }
    void Update_Attribute_Response(byte[] msg)
    {
        s2c_attr_response_ntf response = Serialize.Gamelogic_Deserialize<s2c_attr_response_ntf>(msg);
        NetUsefulTool.HandleAttiMsg(response.user_id, response.city_id,response.hero_id,response.attr);
    }
}
