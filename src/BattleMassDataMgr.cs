/*
 * Handles the client side of mass marches. A single, lazily created instance builds protobuf
 * requests to create a mass, fetch one, join one or run an operation on one. It sends each request
 * through NetMgr to the game server and handles the reply in a matching callback. Every successful
 * reply passes through CreateMassMessage, which turns the server's Mass_Info into a
 * BattleMassMessage with the leader's march first, then stores it in battleMassList under its mass
 * id, replacing any older copy. The join request reads limits and coordinates from the selected
 * mass, so a create or get must succeed first.
 */
using System.Collections.Generic;
using proto.new_message;
using UnityEngine;
using System;

public class BattleMassDataMgr
{
    /// <summary>
    /// Backing field for Instance: filled on first read and then returned on every later read,
    /// while the private constructor stops other code from making more.
    /// </summary>
    private static BattleMassDataMgr inst;

    /// <summary>
    /// Supplies the item id and use count that are copied into every join request, so it must be
    /// set before Send_Battle_Mass_March_request runs.
    /// </summary>
    public JoinBattleMass ItemBattleMass;
    /// <summary>
    /// Masses known to the client, keyed by mass id; each successful create, get, join or push
    /// overwrites the entry for its id, and a successful operation reply of type 2 for the selected
    /// mass removes it.
    /// </summary>
    private Dictionary<int, BattleMassMessage> battleMassList;
    /// <summary>
    /// The mass the player last created or opened; only the create and get replies set it, the join
    /// request reads its room, grid and id, and several replies compare against it before closing
    /// pages.
    /// </summary>
    private BattleMassMessage selectBattleMassMessage;
    public uint SelectMassTimer { get; set; }
    /// <summary>
    /// Cast to uint and sent as waitingSecond when a mass is created.
    /// </summary>
    public int MassLastTimer { get; set; }
    public MassItemType MassItemType { get; set; }
    public JoinBattleMassTimer JoinBattleMassTimer;
    public int lastMarchTime;
    public float itemLastMarchTime;

    private BattleMassDataMgr()
    {
        battleMassList = new Dictionary<int, BattleMassMessage>();
    }

    public static BattleMassDataMgr Instance
    {
        get
        {
            if (inst == null)
            {
                inst = new BattleMassDataMgr();
            }
            return inst;
        }
    }

    #region  发起战斗集结

    /// <summary>
    /// 发送集结请求.
    /// </summary>
    /// <param name="mInfo">M info.</param>
    public void Send_Battle_Mass_Request(marchinfo mInfo)
    {
        c2s_Create_Mass_Request massRequest = new c2s_Create_Mass_Request();
        // When Alist is null, army_list is left unset rather than sent as an empty ManyArmy.
        if (mInfo.Alist != null)
        {
            massRequest.army_list = new ManyArmy();
            for (int i = 0; i < mInfo.Alist.Count; i++)
            {
                ArmyInfo armyInfo = new ArmyInfo();
                armyInfo.AID = mInfo.Alist[i].AID;
                armyInfo.ACount = mInfo.Alist[i].ACount;
                massRequest.army_list.army_list.Add(armyInfo);
            }
        }
        // The origin is the current castle, while the target grid and hero come from the prepared
        // march.
        massRequest.castle_id = DataMgr.CCastleGuid;
        massRequest.target_grid_x = mInfo.TargetX;
        massRequest.target_grid_y = mInfo.TargetY;
        massRequest.hero_id = mInfo.HeroID;
        massRequest.waitingSecond = (uint)MassLastTimer;
        byte[] bytes = null;
        bytes = Serialize.GetProtocolBuffer<c2s_Create_Mass_Request>(massRequest);
        // The reply is handled by Send_Battle_Mass_Response.
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Create_Mass_Request, bytes, Send_Battle_Mass_Response);
    }

    /// <summary>
    /// 集结请求回调方法.
    /// </summary>
    /// <param name="msg">Message.</param>
    void Send_Battle_Mass_Response(byte[] msg)
    {
        c2s_Create_Mass_response createMassResponse = Serialize.Gamelogic_Deserialize<c2s_Create_Mass_response>(msg);
        // On success the new mass is stored and selected, the leader's march gets a city
        // time-queue bar, the mass page opens, the march prepare page closes, and army and trap
        // data for all cities is requested again.
        if (createMassResponse.error_code == 0)
        {
            BattleMassMessage massMessage = CreateMassMessage(createMassResponse.mass_info);
            battleMassList[massMessage.massId] = massMessage;
            selectBattleMassMessage = massMessage;
            // Matches the march owned by the mass leader; after CreateMassMessage this is also
            // massMarch[0] when such a march exists.
            marchinfo marchInfo = massMessage.massMarch.Find((x) =>
            {
                return x.UserID == massMessage.massRoleInfo.userId;
            });

            BarInfo barInfo = new BarInfo(marchInfo.marchID, massMessage.massRoleInfo.cityId, marchInfo);
            DataMgr.Instance.AddCityTimeQueue(barInfo);

            UIMgr.Instance.Open(EUIPage.UI_Battle_Mass_Message, massMessage);

            UIMgr.Instance.Close(EUIPage.UI_marchPrepare);

            reserveServiceMgr.Instance.c2s_get_AllCity_army_trap_data_request();
        }
        else
        {
            Debug.LogError(string.Format("Battle Mass Request error id is {0}", createMassResponse.error_code));
            // Only this code shows a player notice, with its text looked up as error_<code>; every
            // failure is logged.
            if (createMassResponse.error_code == 4123)
            {
                UIMgr.Instance.AddMainUINotify(I18N.T(string.Format("error_{0}", createMassResponse.error_code)));
            }
        }
    }

    #endregion

    #region  打开战斗集结消息界面

    /// <summary>
    /// 发送请求获取集结信息.
    /// </summary>
    /// <param name="massId">Mass identifier.</param>
    public void Get_Battle_Mass_Message(uint massId)
    {
        // Asks the server for one mass; the reply is handled by Get_Battle_Mass_Message_Response.
        c2s_Get_Mass_Request massRequest = new c2s_Get_Mass_Request();
        massRequest.mass_id = massId;
        byte[] bytes = null;
        bytes = Serialize.GetProtocolBuffer<c2s_Get_Mass_Request>(massRequest);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Get_Mass_Request, bytes, Get_Battle_Mass_Message_Response);
    }

    /// <summary>
    /// 集结信息请求回调方法.
    /// </summary>
    /// <param name="msg">Message.</param>
    void Get_Battle_Mass_Message_Response(byte[] msg)
    {
        c2s_Get_Mass_response massResponse = Serialize.Gamelogic_Deserialize<c2s_Get_Mass_response>(msg);
        // On success the mass is stored, made the selected mass and shown; on failure the league
        // fight list is requested again with argument 1.
        if (massResponse.error_code == 0)
        {
            BattleMassMessage massMessage = CreateMassMessage(massResponse.mass_info);
            battleMassList[massMessage.massId] = massMessage;
            selectBattleMassMessage = massMessage;
            UIMgr.Instance.Open(EUIPage.UI_Battle_Mass_Message, massMessage);
        }
        else
        {
            Debug.LogError(string.Format("Get Battle Mass Message Request error id is {0}", massResponse.error_code));
            NetMgr.Instance.NetMsgAllianceCastle.Get_League_Fight_List_Request(1);
        }
    }

    /// <summary>
    /// 监听推送
    /// </summary>
    /// <param name="msg"></param>
    public void Battle_Mass_Message_Response(byte[] msg)
    {
        // Handles mass updates pushed by the server; unlike the get reply it stores the copy
        // without changing the selected mass.
        c2s_Get_Mass_response massResponse = Serialize.Gamelogic_Deserialize<c2s_Get_Mass_response>(msg);
        if (massResponse.error_code == 0)
        {
            BattleMassMessage massMessage = CreateMassMessage(massResponse.mass_info);
            battleMassList[massMessage.massId] = massMessage;
            // Only GoMarch and Warting are acted on; any other state just updates the stored copy.
            switch (massMessage.massState)
            {
                case MassMarchType.GoMarch:
                    {
                        marchinfo marchInfo = massMessage.massMarch.Find((x) =>
                        {
                            return x.UserID == massMessage.massRoleInfo.userId;
                        });
                        // Only the leader's own client adds the time-queue bar, and it first tags
                        // the march with the mass id and leader id.
                        if (massMessage.massRoleInfo.userId == DataMgr.Instance.UserData.UserID)
                        {
                            BarInfo barInfo = new BarInfo(marchInfo.marchID, massMessage.massRoleInfo.cityId, marchInfo);
                            marchInfo.massId = massMessage.massId;
                            marchInfo.launchMassUserId = massMessage.massRoleInfo.userId;
                            DataMgr.Instance.AddCityTimeQueue(barInfo);
                        }
                        // The mass page closes only when it is showing this same mass.
                        if (selectBattleMassMessage != null && selectBattleMassMessage.massId == massMessage.massId)
                        {
                            UIMgr.Instance.Close(EUIPage.UI_Battle_Mass_Message);
                        }
                        NetMgr.Instance.NetMsgAllianceCastle.Get_League_Fight_List_Request(1);
                    }
                    break;
                case MassMarchType.Warting:
                    {
                        // Listeners get the fresh copy through EID_Battle_Join_Mass, the same
                        // event the join reply dispatches.
                        EventMgr.Instance.DispatchEvent(new CoreEvent<BattleMassMessage>(ECoreEventType.EID_Battle_Join_Mass, massMessage));
                    }
                    break;
            }
        }
        else
        {
            Debug.LogError(string.Format("Get Battle Mass Message Request error id is {0}", massResponse.error_code));
        }
    }
    #endregion

    #region 战斗方式加入集结

    /// <summary>
    /// 发送加入集结的请求.
    /// </summary>
    /// <param name="joinBattleMass">Join battle mass.</param>
    /// <param name="armsNum">Arms number.</param>
    public void Send_Battle_Mass_March_request(marchinfo joinBattleMass, int armsNum)
    {
        // Rejects the join before any request is built when armsNum exceeds the room left. For
        // example, with armsAllow 1000 and currentArms 800 the room is 200, so 250 opens the
        // dialog and returns. This requires selectBattleMassMessage to be set.
        if (armsNum > selectBattleMassMessage.armsAllow - selectBattleMassMessage.currentArms)
        {
            UIMgr.Instance.PopupDialog(null, new string[]
            {
                I18N.T("alliance_administration_11_1"),
                I18N.T("research_16"),
                I18N.T("prompt_info_45")
            });
            return;
        }
        c2s_Join_Mass_request joinMassRequest = new c2s_Join_Mass_request();
        // Unlike the create request, armies go straight into march_req.army_list, with no ManyArmy
        // wrapper.
        joinMassRequest.march_req = new c2s_march_request();
        if (joinBattleMass.Alist != null)
        {
            for (int i = 0; i < joinBattleMass.Alist.Count; i++)
            {
                ArmyInfo armyInfo = new ArmyInfo();
                armyInfo.AID = joinBattleMass.Alist[i].AID;
                armyInfo.ACount = joinBattleMass.Alist[i].ACount;
                joinMassRequest.march_req.army_list.Add(armyInfo);
            }
        }
        joinMassRequest.march_req.castle_id = DataMgr.CCastleGuid;
        // The join march targets the leader's castle grid, not the mass target.
        joinMassRequest.march_req.target_grid_x = selectBattleMassMessage.massRoleInfo.gridX;
        joinMassRequest.march_req.target_grid_y = selectBattleMassMessage.massRoleInfo.gridY;
        joinMassRequest.march_req.hero_id = 0;
        // Reads ItemBattleMass, which must be non-null before this call.
        joinMassRequest.item_id = (uint)ItemBattleMass.itemId;
        joinMassRequest.usenum = (uint)ItemBattleMass.userItemNum;
        // MType is cast through int to the protocol MarchType, so both enums must use the same
        // numeric values.
        joinMassRequest.march_req.march_type = (MarchType)(int)(joinBattleMass.MType);
        joinMassRequest.march_req.mass_id = (uint)selectBattleMassMessage.massId;

        byte[] bytes = Serialize.GetProtocolBuffer<c2s_Join_Mass_request>(joinMassRequest);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Join_Mass_Request, bytes, Send_Battle_Mass_March_Response);
    }

    /// <summary>
    /// 发送加入集结回调方法.
    /// </summary>
    /// <param name="msg">Message.</param>
    void Send_Battle_Mass_March_Response(byte[] msg)
    {
        c2s_Join_Mass_response jonMassResponse = Serialize.Gamelogic_Deserialize<c2s_Join_Mass_response>(msg);
        // On success listeners get the updated mass and the player's own march, matched by the
        // player's user id, gets a time-queue bar using the reply's castle id. Pages then close,
        // city army data is requested again, and Follow_Army is called with that march's id and
        // type.
        if (jonMassResponse.response.error_code == 0)
        {
            BattleMassMessage massMessage = CreateMassMessage(jonMassResponse.march_info);
            battleMassList[massMessage.massId] = massMessage;

            EventMgr.Instance.DispatchEvent(new CoreEvent<BattleMassMessage>(ECoreEventType.EID_Battle_Join_Mass, massMessage));
            marchinfo marchInfo = massMessage.massMarch.Find((x) =>
            {
                return x.UserID == DataMgr.Instance.UserData.UserID;
            });
            BarInfo barInfo = new BarInfo(marchInfo.marchID, jonMassResponse.response.castle_id, marchInfo);
            DataMgr.Instance.AddCityTimeQueue(barInfo);

            // The march prepare page closes only when the joined mass is the selected one, while
            // the later closes happen for any join.
            if (selectBattleMassMessage != null && selectBattleMassMessage.massId == massMessage.massId)
            {
                UIMgr.Instance.Close(EUIPage.UI_marchPrepare);
            }
            reserveServiceMgr.Instance.c2s_get_AllCity_army_trap_data_request();
            UIMgr.Instance.Close(EUIPage.UI_Alliance_war);
            UIMgr.Instance.Close(EUIPage.UI_Battle_Mass_Message);
            NetUsefulTool.Follow_Army(marchInfo.marchID, marchInfo.MType);
        }
        else
        {
            // Two codes get notices: 4125 shows the fixed mass_37 text and 4123 shows the
            // error_<code> text; every failure is logged.
            if (jonMassResponse.response.error_code == 4125)
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("mass_37"));
            }
            if (jonMassResponse.response.error_code == 4123)
            {
                UIMgr.Instance.AddMainUINotify(I18N.T(string.Format("error_{0}", jonMassResponse.response.error_code)));
            }
            Debug.LogError(string.Format("Send Battle Mass March Request error id is {0}", jonMassResponse.response.error_code));
        }
    }
    #endregion

    /// <summary>
    /// 发送集结操作请求.
    /// </summary>
    /// <param name="operationType">Operation type.</param>
    /// <param name="massId">Mass identifier.</param>
    public void Send_Mass_Operation_Request(MassOperationType operationType, uint massId = 0, uint reserve = 0)
    {
        // Parameters that are not passed are sent as 0.
        c2s_Mass_Operation_request massOperation = new c2s_Mass_Operation_request();
        massOperation.mass_id = massId;
        massOperation.operationType = (uint)operationType;
        massOperation.reserve = reserve;
        byte[] bytes = Serialize.GetProtocolBuffer<c2s_Mass_Operation_request>(massOperation);
        // The reply is handled by Mass_Operation_Response.
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Mass_Operation_Request, bytes, Mass_Operation_Response);
    }
    /// <summary>
    /// 发送集结操作回调方法.
    /// </summary>
    /// <param name="msg">Message.</param>
    public void Mass_Operation_Response(byte[] msg)
    {
        s2c_Mass_Operation_response massReponse = Serialize.Gamelogic_Deserialize<s2c_Mass_Operation_response>(msg);
        if (massReponse.error_code == 0)
        {
            // Only a success with operationType 2 for the selected mass closes its page, refreshes
            // the fight list and drops the mass from battleMassList; any other success changes
            // nothing here.
            if (selectBattleMassMessage != null && selectBattleMassMessage.massId == massReponse.mass_id && massReponse.operationType == 2)
            {
                UIMgr.Instance.Close(EUIPage.UI_Battle_Mass_Message);
                NetMgr.Instance.NetMsgAllianceCastle.Get_League_Fight_List_Request(1);
                battleMassList.Remove((int)massReponse.mass_id);
            }
        }
        else
        {
            // Failures with operationType 1 show the mass_45 notice, and every failure is logged.
            if (massReponse.operationType == 1)
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("mass_45"));
            }
            Debug.LogError(string.Format("Send Battle Mass March Request error id is {0}", massReponse.error_code));
        }
    }

    /// <summary>
    /// Copies one server Mass_Info into a new BattleMassMessage. Server counts are cast to int, and
    /// each march is wrapped in a new marchinfo.
    /// </summary>
    BattleMassMessage CreateMassMessage(Mass_Info massInfo)
    {
        BattleMassMessage bMassMessage = new BattleMassMessage();
        bMassMessage.massId = (int)massInfo.mass_info.mass_id;
        bMassMessage.massState = (MassMarchType)(int)massInfo.mass_info.mass_state;
        bMassMessage.totalTimer = massInfo.mass_info.total_time;
        bMassMessage.leftTimer = massInfo.mass_info.left_time;
        bMassMessage.armsAllow = (int)massInfo.mass_info.allow_army;
        bMassMessage.currentArms = (int)massInfo.mass_info.cur_army;
        bMassMessage.totalMarch = (int)massInfo.mass_info.total_march;
        bMassMessage.currentMarch = (int)massInfo.mass_info.cur_march;
        // The leader's role info is the only one that gets userId and cityId, which the replies
        // use to find the leader's march and build its time-queue bar.
        bMassMessage.massRoleInfo = new MassRoleInfo()
        {
            cityName = massInfo.mass_info.castle.castle_Name,
            gridX = massInfo.mass_info.castle.gridX,
            gridY = massInfo.mass_info.castle.gridY,
            userId = massInfo.mass_info.castle.userID,
            kingdom = (int)massInfo.mass_info.castle.kingID,
            name = massInfo.mass_info.castle.userName,
            leagueFlag = massInfo.mass_info.castle.league_flag,
            cityId = massInfo.mass_info.castle.castle_id
        };
        // The target comes from the first non-null of castle_info, tribe_castle_info and
        // league_castle; if all three are null, beMassRoleInfo stays null.
        if (massInfo.mass_info.target.castle_info != null)
        {
            bMassMessage.beMassRoleInfo = new MassRoleInfo
            {
                cityName = massInfo.mass_info.target.castle_info.castle_Name,
                gridX = massInfo.mass_info.target.castle_info.gridX,
                gridY = massInfo.mass_info.target.castle_info.gridY,
                kingdom = (int)massInfo.mass_info.target.castle_info.kingID,
                name = massInfo.mass_info.target.castle_info.userName,
                leagueFlag = massInfo.mass_info.target.castle_info.league_flag
            };
        }
        else
        {
            // For a tribe camp, the name is the localised key_name from config for the camp AID,
            // formatted with the tribe level, and kingdom is taken from the leader's castle.
            if (massInfo.mass_info.target.tribe_castle_info != null)
                bMassMessage.beMassRoleInfo = new MassRoleInfo()
                {
                    cityName = string.Empty,
                    gridX = massInfo.mass_info.target.tribe_castle_info.gridX,
                    gridY = massInfo.mass_info.target.tribe_castle_info.gridY,
                    kingdom = (int)massInfo.mass_info.castle.kingID,
                    name = string.Format(I18N.T(ConfigMgr.Instance.getValue(massInfo.mass_info.target.tribe_castle_info.AID,
                            "key_name", "map_barbarian_camp")),
                        massInfo.mass_info.target.tribe_castle_info.tribeLevel),
                    leagueFlag = string.Empty
                };
            else if (massInfo.mass_info.target.league_castle != null)
                bMassMessage.beMassRoleInfo = new MassRoleInfo()
                {
                    cityName = massInfo.mass_info.target.league_castle.leagueName,
                    gridX = massInfo.mass_info.target.league_castle.gridX,
                    gridY = massInfo.mass_info.target.league_castle.gridY,
                    kingdom = (int)massInfo.mass_info.castle.kingID,
                    name = massInfo.mass_info.target.league_castle.leagueName,
                    leagueFlag = string.Empty
                };
        }
        // Marches are reordered so the leader's march is first; if none matches, the order is kept.
        bMassMessage.massMarch = new List<marchinfo>();
        marchinfo leaderMarchInfo = null;
        for (int i = 0; i < massInfo.march_info.Count; i++)
        {
            marchinfo marchInfo = new marchinfo(massInfo.march_info[i]);
            // If several marches share the leader's user id, the last one found becomes the leader
            // march.
            if (marchInfo.UserID == bMassMessage.massRoleInfo.userId)
            {
                leaderMarchInfo = marchInfo;
            }
            bMassMessage.massMarch.Add(marchInfo);
        }
        if (bMassMessage.massMarch.Contains(leaderMarchInfo))
        {
            bMassMessage.massMarch.Remove(leaderMarchInfo);
            bMassMessage.massMarch.Insert(0, leaderMarchInfo);
        }
        return bMassMessage;
    }
}
