/*
 * Keeps the client's copy of the player's heroes from the game server and sends and handles the
 * protobuf requests about them. Send_c2s_get_hero_request starts the main path. Its response
 * replaces heroGroup, sorts it by level from high to low and regroups it by city. It then asks for
 * each hero's properties, equipment and skills, records levels, and syncs job posts. Equip and job
 * changes refresh the cached data from their responses. HeroMgrInst must run after ConfigMgr has
 * loaded its tables, since the icon and property lookups read what it stores.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;
using proto.new_message;
using System;


public class HeroMgr : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so Instance returns null until an Awake has run, and a later Awake
    /// replaces an earlier instance.
    /// </summary>
    private static HeroMgr Inst;//静态单例，保证只有一个此脚本
    public HeroInfo CurrentHeroInfo; //当前选中的

    public string CurrentHeroName;
    /// <summary>
    /// Equip put-on and take-off responses, and the skill-point count in UpdateLV, act on this id
    /// rather than on the hero named in the request.
    /// </summary>
    public uint CurrentHeroID;
    /// <summary>
    /// The hero_avatar config table: the outer key is the face id as a decimal string, and each row
    /// maps a column name to its text. It stays null until HeroMgrInst runs.
    /// </summary>
    public Dictionary<string, Dictionary<string, string>> HeroAvataTableData;
    public Dictionary<string, Dictionary<string, string>> HeroJobTableData;

    public CommonHeroChoise CurrentHeroChoiseType;
    /// <summary>
    /// Cleared and refilled on every hero list response and then sorted, so its order is by
    /// heroLevel from high to low.
    /// </summary>
    public List<HeroInfo> heroGroup = new List<HeroInfo>();//服务器上的英雄列表
    /// <summary>
    /// Holds the same HeroInfo objects as heroGroup, so a change made through one list shows in the
    /// other.
    /// </summary>
    public Dictionary<uint, List<HeroInfo>> HeroGroupForCity = new Dictionary<uint, List<HeroInfo>>();//按城堡分类的英雄列表

    /// <summary>
    /// Each equip response replaces the whole list for its hero.
    /// </summary>
    public Dictionary<uint, List<EquipData>> EquipmentGroupInHeroBody = new Dictionary<uint, List<EquipData>>();//按英雄分类的身上装备列表（personaequip）

    /// <summary>
    /// Maps a hero id to an attribute type (1, 2 or 3) and then to attribute name and value, e.g.
    /// HeroProperty[5][1]["atk"] = 120. A type is present only if it has at least one attribute.
    /// </summary>
    public Dictionary<uint, Dictionary<int, Dictionary<string, int>>> HeroProperty = new Dictionary<uint, Dictionary<int, Dictionary<string, int>>>();

    /// <summary>
    /// Maps a hero_attribute type to the localized key_name of the first row seen with that type.
    /// </summary>
    public Dictionary<int, string> propertyType = new Dictionary<int, string>();
    /// <summary>
    /// Same keys as propertyType, holding the localized explain text of that same first row.
    /// </summary>
    public Dictionary<int, string> propertyTitleInfo = new Dictionary<int, string>();



    public string LocalSaveName = string.Empty;
    /// <summary>
    /// Level and exp per hero id, written from the hero list response. UpdateLV and UpdateExpLV
    /// change only entries that already exist.
    /// </summary>
    public Dictionary<uint, HeroLV> HeroLvGroup = new Dictionary<uint, HeroLV>();


    public uint CurrentJobOnClick = 0; //选中的职位ID
    /// <summary>
    /// The numeric values are used as row keys, in string form, into the hero_choice table by
    /// GetDefaultHeroForFunc.
    /// </summary>
    public enum CommonHeroChoise//里面英雄的选择类型
    {
        SetJob = 1,// 选择职位
        Expeditions = 2,// 选择远征
        mass = 3,// 选择集结
        attackmonster = 4,// 选择怪物
        adventure = 5,  //冒险
        WorkTask = 6, //科技研发任务
    }

    /// <summary>
    /// heroState of a proto HeroInfo in the hero list: 1 normal, 2 moving, 3 captured, 4 removed
    /// (put to death), 5 luring.
    /// </summary>
    public enum HeroMissionState
    {
        Normal = 1,
        CZMoving = 2,
        Captured = 3,
        RemovedSoldier = 4,
        LuringLZ = 5,
    }

    /// <summary>
    /// s2c_get_hero_response casts heroState to this enum only for its log line;
    /// GetDefaultHeroForFunc treats state 1 as free.
    /// </summary>
    public enum HeroState
    {
        Free = 1,
        Warpath = 2,
        Captured = 3,
        Puttodeath = 4,
        Gather = 5,
    }

    public enum HeroJobType
    {
        hero_job_neizhengguan = 1,
        hero_job_gongchengshi = 2,
        hero_job_kexuejia = 3,
        hero_job_chengzhu = 4,
        hero_job_junshijiaoguan = 5,
        hero_job_xueyuanyuanzhang = 6,
        hero_job_shuishouguan = 7,
        hero_job_gongjiangshi = 8,
    }

    public enum hero_Job_Fields
    {
        job = 0,
        attribute = 1,
    }

    /// <summary>
    /// The member names, through ToString, are the column names read from HeroAvataTableData, e.g.
    /// icon and half in ShowHeroIcon.
    /// </summary>
    public enum hero_avatar_Fields
    {
        VIP = 0,
        sex = 1,
        model = 2,
        icon = 3,
        half = 4,
    }
    public enum ItemEquipmentType
    {//引入固定值
        weapon = 1,
        clothes = 2,
        head = 3,
        shoes = 4,
        pants = 5,
        glove = 6,
        accessories = 7,
        ring = 8,
    }

    public static HeroMgr Instance
    {
        get
        {
            return Inst;
        }
    }

    /// <summary>
    /// Sets the singleton; any code that reads Instance before this runs gets null.
    /// </summary>
    private void Awake()
    {//启动
        Inst = this;
    }

    //按 HeroInfo.heroCity 为 key 来分类英雄
    public void SplitHeroByCityID()
    {
        // Clearing first drops cities whose heroes have all left. Order within each city follows
        // heroGroup, e.g. heroes a, b, c in cities 7, 7, 9 give {7: [a, b], 9: [c]}. An empty
        // heroGroup leaves the dictionary empty and logs an error.
        HeroGroupForCity.Clear();
        if (heroGroup.Count > 0)
        {
            for (int pos = 0; pos < heroGroup.Count; pos++)
            {
                if (!HeroGroupForCity.ContainsKey(heroGroup[pos].heroCity))
                {
                    HeroGroupForCity.Add(heroGroup[pos].heroCity, new List<HeroInfo>());
                }
                HeroGroupForCity[heroGroup[pos].heroCity].Add(heroGroup[pos]);
            }
        }
        else
        {
            Debug.LogError("英雄列表无数据！");
        }
    }

    //冒泡排序【大到小】
    public void SortBigToLittle(List<HeroInfo> Sourch)
    {

        // In-place bubble sort by heroLevel from high to low, with quadratic cost. Swaps happen
        // only on a strict less-than, so heroes of equal level keep their order, e.g. levels [3,
        // 5, 5, 1] become [5, 5, 3, 1].
        for (int i = 0; i < Sourch.Count - 1; i++)
        {
            for (int j = 0; j < Sourch.Count - 1 - i; j++)
            {
                if (Sourch[j].heroLevel < Sourch[j + 1].heroLevel)
                {
                    HeroInfo temp = Sourch[j];
                    Sourch[j] = Sourch[j + 1];
                    Sourch[j + 1] = temp;
                }
            }
        }
    }



    // Update is called once per frame
    void Update()
    {

    }

    public void HeroMgrInst()
    {
        // Reads from ConfigMgr, so it must be called after the config tables are loaded;
        // ShowHeroIcon and the property lookups depend on these fields.
        HeroAvataTableData = ConfigMgr.Instance.getTable("hero_avatar");
        HeroJobTableData = ConfigMgr.Instance.getTable("hero_job");

        propertyType.Clear();
        propertyTitleInfo.Clear();
        // Only the first row met for each type is kept, and later rows of the same type are
        // skipped. int.Parse throws if a type cell is not an integer.
        foreach (var item in ConfigMgr.Instance.getTable("hero_attribute"))
        {
            int type = int.Parse(item.Value["type"]);
            if (!propertyType.ContainsKey(type))
            {
                string keyName = I18N.T(item.Value["key_name"]);
                string info = I18N.T(item.Value["explain"]);
                propertyType.Add(type, keyName);
                propertyTitleInfo.Add(type, info);
            }
            else
            {
                continue;
            }

        }

    }

    public string GetArmesResByID(int armesID)
    {
        string itemIcon = string.Empty;
        return itemIcon;
    }

    public string GetSkillResByID(int armesID)

    {
        string itemIcon = string.Empty;
        return itemIcon;
    }
    //根据装备ID获取装备图片路径
    public string GetItemEquipment(uint EquipmentID)
    {
        string item_arm_icon = string.Empty;
        // Table keys are the decimal string of the id. An unknown id returns an empty string.
        if (ItemMgr.Instance.ItemEquipmentTableData.ContainsKey(EquipmentID.ToString()))
        {
            item_arm_icon = ItemMgr.Instance.ItemEquipmentTableData[EquipmentID.ToString()]["icon"];
        }
        return item_arm_icon;
    }
    //根据状态获得状态的文字描述
    public string GetStateStrByState(int state)
    {
        // States 1 to 6 each map to an I18N key; any other value returns this fixed fallback text.
        string strState = "未知状态";
        switch (state)
        {
            case 1: strState = I18N.T("hero_19"); break;
            case 2: strState = I18N.T("hero_20"); break;
            case 3: strState = I18N.T("hero_6"); break;
            case 4: strState = I18N.T("hero_9"); break;
            case 5: strState = I18N.T("hero_21"); break;
            case 6: strState = I18N.T("hero_33"); break;
        }
        return strState;
    }
    //根据状态获得位置信息
    public string GetPosByState(HeroInfo info)
    {
        // Only states 2 and 5 give a position; every other state returns an empty string.
        switch (info.heroState)
        {
            case 4:
                return string.Empty;
            case 1: ////在城中
                return string.Empty;
            case 2: ////march行军
            case 5:
                marchinfo marchinfoitem;
                try
                {
                    // heroPos is used as the march id within the current castle. Any exception in
                    // this lookup, such as a missing march entry, is caught and gives an empty
                    // string.
                    marchinfoitem = DataMgr.Instance.GetCitymarchBarInfoByID(DataMgr.CCastleGuid, info.heroPos).MarchBarInfo;
                    // The result fills the X slot with CKingID and the Y and Z slots with the
                    // march target, e.g. CKingID 3 and target (120, 45) give "X-3-Y-120-Z-45".
                    return string.Format("X-{0}-Y-{1}-Z-{2}", DataMgr.CKingID, marchinfoitem.TargetX, marchinfoitem.TargetY);
                }
                catch
                {
                    return string.Empty;
                }
            case 3://被俘虏
                return string.Empty;
        }
        return string.Empty;
    }

    public HeroInfo GetDefaultHeroForFunc(HeroMgr.CommonHeroChoise functype)
    {

        // The enum value becomes the hero_choice row key, and that row's default column holds a
        // job id.
        uint type = (uint)functype;
        Dictionary<string, Dictionary<string, string>> hero_choice = ConfigMgr.Instance.getTable("hero_choice");
        if (hero_choice.ContainsKey(type.ToString()))
        {
            uint defaultJob = uint.Parse(hero_choice[type.ToString()]["default"]);
            //先按喜好执行
            foreach (var item in Instance.heroGroup)
            {
                // First pass: the first free hero (state 1) holding the job is returned. Each job
                // holder passed over, busy or not, is stored in SavedefaultHero, so the last one
                // seen remains.
                if (item.heroJob.Contains(defaultJob))
                {
                    SavedefaultHero = item;
                    if (item.heroState == 1)//从这种喜好里面找出空闲的英雄才返回
                    {
                        return item;
                    }
                }
            }
            ////如果没得空闲的喜欢的职位，那么就按随机
            foreach (var item in Instance.heroGroup)
            {
                if (item.heroState == 1)
                {
                    return item;
                }
            }
            if (SavedefaultHero != null && SavedefaultHero.heroState == 1)//如果全部都遍历完也没喜欢的，就返回早保存下来的那个
            {
                return SavedefaultHero;
            }
        }
        else
        {
            Debug.LogError("hero_choice 表中无此选择类型：" + functype);
        }
        // Returns null when no hero qualifies or the choice type has no row.
        return null;
    }

    /// <summary>
    /// A field, so its value carries over from one GetDefaultHeroForFunc call to the next.
    /// </summary>
    private HeroInfo SavedefaultHero;

    //通过点击英雄身上的按钮获得该英雄职位ID
    public List<uint> GetJobByHeroID(uint heroID)
    {
        // Returns the hero's own heroJob list object, so changing it changes the cached hero.
        // Returns null for an unknown id.
        for (int i = 0; i < heroGroup.Count; i++)
        {
            if (heroGroup[i].heroID == heroID)
            {
                return heroGroup[i].heroJob;
            }
        }
        return null;
    }

    public uint GetHeroIDByPosID(uint PosID)
    {
        // Returns the first hero in level order that holds the post. A result of 0 means no hero
        // holds it.
        for (int j = 0; j < heroGroup.Count; j++)
        {
            for (int i = 0; i < heroGroup[j].heroJob.Count; i++)
            {
                if (heroGroup[j].heroJob[i] == PosID)
                {
                    return heroGroup[j].heroID;
                }
            }

        }
        return 0;
    }

    public string GetHeroIconQuality(uint HeroID)
    {
        string Quality = "position_yellow";
        return Quality;
    }

    public string ShowHeroIcon(int herofaceId,int Type = 1)
    {
        // Type 1 reads the icon column and Type 2 the half column. Any other Type logs and returns
        // an empty string.
        string iconPath = string.Empty;
        if (HeroAvataTableData.ContainsKey(herofaceId.ToString()))
        {
            if (Type == 1)
            {
                iconPath = HeroAvataTableData[herofaceId.ToString()][hero_avatar_Fields.icon.ToString()];
            }
            else if(Type == 2)
            {
                iconPath = HeroAvataTableData[herofaceId.ToString()][hero_avatar_Fields.half.ToString()];
            }
            else
            {
                Debug.LogError("No find Type :" + Type);
            }
        }
        else
        {
            // An unknown face id returns this literal text instead of an empty string, so callers
            // get a non-empty value that is not a path.
            iconPath = "NoKey in HeroAvataTableData";
        }
        return iconPath;

    }

    //获得英雄等级
    public int GetHeroLvByHeroID(uint heroID)
    {
        // Scans the whole list, so the last match wins. Returns -1 when the id is absent, which
        // UpdateLV then uses in its subtraction.
        int heroLv = -1;
        for (int i = 0; i < heroGroup.Count; i++)
        {
            if (heroGroup[i].heroID == heroID)
            {
                heroLv = heroGroup[i].heroLevel;
            }
        }
        return heroLv;
    }

    /// <summary>
    /// 10. 获取英雄列表请求
    /// </summary>
    public void Send_c2s_get_hero_request()
    {
        byte[] buffer = null;
        c2s_get_hero_request c2s_getHero = new c2s_get_hero_request();
        // The request carries only this literal "{}" string.
        c2s_getHero.reverce = "{}";
        // 序列化通讯数据
        buffer = Serialize.GetProtocolBuffer<c2s_get_hero_request>(c2s_getHero);
        Log.W("Send_c2s_get_hero_request 请求英雄列表");
        NetMgr.Instance.SendMessageToGameSvr((ushort)message_id.MSG_ID_get_hero_request, buffer, s2c_get_hero_response);

    }
    /// <summary>
    /// 10. 英雄列表回包
    /// </summary>
    /// <param name="msg"></param>
    public void s2c_get_hero_response(byte[] msg)
    {
        s2c_get_hero_response message = Serialize.Gamelogic_Deserialize<s2c_get_hero_response>(msg);
        Log.W("s2c_get_hero_response获取到英雄列表");
        // This branch only logs each hero; the list itself is replaced below.
        if (message.heroList != null)
        {
            for (int i = 0, n = message.heroList.Count; i < n; i++)
            {
                HeroInfo temp = message.heroList[i];
                Log.W("英雄ID:{0},英雄状态:{1},英雄名字:{2}", temp.heroID, ((HeroState)temp.heroState).ToString(), temp.heroName);
            }
        }
        else
        {
            Log.D("s2c_get_hero_response 英雄列表为空");
        }
        heroGroup.Clear();
        heroGroup.AddRange(message.heroList);
        // Sorting before SplitHeroByCityID makes each per-city list ordered by level as well.
        SortBigToLittle(heroGroup);
        SplitHeroByCityID();

        if (heroGroup.Count > 0)
        {
            // Each hero gets a property request, an equipment request and a level record. The
            // responses arrive later and fill HeroProperty and EquipmentGroupInHeroBody one hero
            // at a time.
            for (int i = 0; i < heroGroup.Count; i++)
            {
                c2s_hero_property_request(heroGroup[i].heroID);
                Send_c2s_get_hero_equip_request(heroGroup[i].heroID);
                SetOrUpdateLeroLV(heroGroup[i].heroID, heroGroup[i].heroLevel, heroGroup[i].heroExp);
            }
        }
        // Sends one skill attribute request per hero in the refreshed list.
        Se_getSkill();
        // The city's posts and who holds them come with the heroes; the posts page reads them when it opens.
        JobDataMgr.Instance.SyncJobRequest();
    }

    //获取英雄身上的装备数据
    public void Send_c2s_get_hero_equip_request(uint heroid)
    {
        byte[] buffer = null;
        c2s_get_hero_equip_request c2s_getequip = new c2s_get_hero_equip_request();
        c2s_getequip.heroid = heroid;
        buffer = Serialize.GetProtocolBuffer<c2s_get_hero_equip_request>(c2s_getequip);
        NetMgr.Instance.SendMessageToGameSvr((ushort)message_id.MSG_ID_get_hero_equip_request, buffer, s2c_get_hero_equip_response);
    }

    //获取英雄身上的装备数据回包
    public void s2c_get_hero_equip_response(byte[] msg)
    {
        s2c_get_hero_equip_response message = Serialize.Gamelogic_Deserialize<s2c_get_hero_equip_response>(msg);
        // Replaces or adds the whole equipment list for the hero named in the response.
        if (EquipmentGroupInHeroBody.ContainsKey(message.heroid))
        {
            EquipmentGroupInHeroBody[message.heroid] = message.equiplist;
        }
        else
        {
            EquipmentGroupInHeroBody.Add(message.heroid, message.equiplist);
        }

        EventSysteam.RaiseNotifyHeroEquipShow(message.heroid);
        // Set by the put-on and take-off requests. The first equip response that arrives
        // afterwards, for any hero, clears it and refreshes the bag's equipment.
        if (isChaneEquip)
        {
            isChaneEquip = false;
            ItemMgr.Instance.Send_GetPlayerItem_Request(ItemMgr.ItemType.equipment);//刷新背包中的装备
        }

        var equipList = message.equiplist;

        // Raises one completion notice per equipped item, carrying its item_id.
        for (int i = 0, n = equipList.Count; i < n; i++)
        {
            EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, (int)ItemMgr.CommonNotify.eGetEquipData, (int)equipList[i].equip.item_id);
        }//通知新手引导装备已经穿戴上
    }

    /// <summary>
    /// Set after sending a put-on or take-off request and cleared by the next equip response.
    /// </summary>
    public bool isChaneEquip;//用于判断是否需要刷新背包中的装备

    //穿上一个装备
    public void Send_c2s_put_on_equip_request(uint heroid,uint InstID,uint pos)
    {
        byte[] buffer = null;
        c2s_put_on_equip_request c2s_put_equip = new c2s_put_on_equip_request();
        c2s_put_equip.heroid = heroid;
        //装备的ID
        c2s_put_equip.equipid = InstID;
        //位置POS
        c2s_put_equip.pos = pos;
        buffer = Serialize.GetProtocolBuffer<c2s_put_on_equip_request>(c2s_put_equip); 
        NetMgr.Instance.SendMessageToGameSvr((ushort)message_id.MSG_ID_put_on_equip_request,buffer, s2c_put_on_equip_response);
        // Set after the send, so the equip response that follows triggers the bag refresh.
        isChaneEquip = true;
    }

    //穿上一个装备回包
    void s2c_put_on_equip_response(byte[] msg)
    {
        s2c_put_on_equip_response response = Serialize.Gamelogic_Deserialize<s2c_put_on_equip_response>(msg);
        // An error_id of 0 means success. Any other value shows a dialog for that error and skips
        // the refresh.
        if (response.error_id == 0)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("hero_36"));
            // Refreshes CurrentHeroID, not the hero the item was put on, then dispatches state 1
            // with the equip id.
            HeroMgr.Instance.c2s_hero_property_request(CurrentHeroID);
            Send_c2s_get_hero_equip_request(CurrentHeroID);
            //引导：装备上指定装备
            EventMgr.Instance.DispatchEvent(new CoreEvent<EquipChangeData>(ECoreEventType.EID_Up_Equip_State, new EquipChangeData()
            {
                state = 1,
                equipId = response.equipid
            }));
            return;
        }
        UIMgr.Instance.PopupDialog(null, response.error_id);
    }

    //取下一个装备
    public void Send_c2s_take_off_equip_request(uint heroid,uint pos)
    {
        byte[] buffer = null;
        c2s_take_off_equip_request c2s_take_off_equip = new c2s_take_off_equip_request();
        c2s_take_off_equip.heroid = heroid;
        c2s_take_off_equip.pos = pos;
        buffer = Serialize.GetProtocolBuffer<c2s_take_off_equip_request>(c2s_take_off_equip); 
        NetMgr.Instance.SendMessageToGameSvr((ushort)message_id.MSG_ID_take_off_equip_request,buffer, s2c_take_off_equip_response);
        isChaneEquip = true;
    }

    //取下一个装备回包
    void s2c_take_off_equip_response(byte[] msg)
    {
        s2c_take_off_equip_response response= Serialize.Gamelogic_Deserialize<s2c_take_off_equip_response>(msg);
        // Same pattern as put-on: refreshes CurrentHeroID on success and dispatches state 2, which
        // carries no equip id.
        if (response.error_id == 0)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("hero_37"));
            HeroMgr.Instance.c2s_hero_property_request(CurrentHeroID);
            Send_c2s_get_hero_equip_request(CurrentHeroID);
            //引导：卸下指定装备
            EventMgr.Instance.DispatchEvent(new CoreEvent<EquipChangeData>(ECoreEventType.EID_Up_Equip_State, new EquipChangeData()
            {
                state = 2
            }));
            return;
        }
        UIMgr.Instance.PopupDialog(null, response.error_id);
    }

    //设置职位
    public void Send_c2s_set_herojob_request(uint heroid,List<uint> jobpos)
    {
        // The request holds one position, so each position goes out in a request of its own.
        foreach (var dd in jobpos)
        {
            Debug.LogError("设置职位 heroid=" + heroid + " dd=" + dd);
            byte[] buffer = null;
            c2s_set_herojob_request c2s_set_job = new c2s_set_herojob_request();
            c2s_set_job.heroid = heroid;
            c2s_set_job.jobpos = dd;
            buffer = Serialize.GetProtocolBuffer<c2s_set_herojob_request>(c2s_set_job);
            //--------------设置职位需要发送与返回的消息--------------
            NetMgr.Instance.SendMessageToGameSvr((ushort)message_id.MSG_ID_set_herojob_request,
                buffer, s2c_set_herojob_response);
        }
    }
    /// <summary>
    /// Each successful response re-requests the whole hero list, so a call with N posts can lead to
    /// N list refreshes.
    /// </summary>
    void s2c_set_herojob_response(byte[] msg)
    {
        s2c_set_herojob_response response = Serialize.Gamelogic_Deserialize<s2c_set_herojob_response>(msg);
        if (response.error_id == 0)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_21"));
            EventSysteam.RaiseSetJobSuccess(response.heroid);
            Instance.Send_c2s_get_hero_request();
            return;
        }
        UIMgr.Instance.PopupDialog(null, response.error_id);
    }
    //获得英雄属性
    public void c2s_hero_property_request(uint heroid)
    {
        byte[] buffer = null;
        c2s_hero_property_request c2s_get_pro = new c2s_hero_property_request();
        c2s_get_pro.heroid = heroid;
        buffer = Serialize.GetProtocolBuffer<c2s_hero_property_request>(c2s_get_pro);
        NetMgr.Instance.SendMessageToGameSvr((ushort)message_id.MSG_ID_hero_property_request,buffer, s2c_hero_property_response);
    }

    //回包
    public void s2c_hero_property_response(byte[] msg)
    {
        // Builds a fresh nested dictionary for each response, so attributes the server no longer
        // sends disappear from HeroProperty.
        Dictionary<int, Dictionary<string, int>> HeroDetailProperty = new Dictionary<int, Dictionary<string, int>>();
        Dictionary<string, int> BaseProperty = new Dictionary<string, int>();
        Dictionary<string, int> AffixProperty = new Dictionary<string, int>();
        Dictionary<string, int> totalProperty = new Dictionary<string, int>();
        Dictionary<string, int> VIPProperty = new Dictionary<string, int>();
        s2c_hero_property_response response = Serialize.Gamelogic_Deserialize<s2c_hero_property_response>(msg);
        if (response.hero_property.Count > 0)
        {
            foreach (EquipProperty item in response.hero_property)
            {
                // Only names that are row keys in hero_attribute are kept. A name may appear only
                // once per response, since Dictionary.Add throws on a repeat.
                if (ConfigMgr.Instance.getTable("hero_attribute").ContainsKey(item.propertytype))
                {
                    VIPProperty.Add(item.propertytype, item.value);
                }
                else
                {
                    Debug.LogError("属性名称不在hero_attribute表中：" + item.propertytype);
                }
            }

            //这个是用来计算详细属性的
            foreach (KeyValuePair<string, int> item in VIPProperty)
            {
                // The row's type column picks the bucket, e.g. a type 2 attribute goes to
                // AffixProperty. Types other than 1, 2 and 3 are dropped.
                int type = int.Parse(ConfigMgr.Instance.getTable("hero_attribute")[item.Key]["type"]);
                if (type == 1)
                {
                    BaseProperty.Add(item.Key, item.Value);
                }
                else if (type == 2)
                {
                    AffixProperty.Add(item.Key, item.Value);
                }
                else if (type == 3)
                {
                    totalProperty.Add(item.Key, item.Value);
                }
            }

            // Empty buckets are not stored, so readers must check that a type key exists.
            if (BaseProperty.Count > 0)
            {
                HeroDetailProperty[1] = BaseProperty;
            }
            if (AffixProperty.Count > 0)
            {
                HeroDetailProperty[2] = AffixProperty;
            }
            if (totalProperty.Count > 0)
            {
                HeroDetailProperty[3] = totalProperty;
            }
        }
        

        // Overwrites the hero's entry, storing an empty dictionary when the response has no
        // properties.
        HeroProperty[response.heroid] = HeroDetailProperty;
        EventMgr.Instance.DispatchEvent<uint>(new CoreEvent<uint>(ECoreEventType.EID_Up_Job_Attri, response.heroid));
    }

    //升级之后调用
    public void UpdateLV(uint heroID, int heroLV)
    {
        // A notice appears only when the new level is higher than the stored one, but the stored
        // level is always set to the new value.
        if (HeroLvGroup.ContainsKey(heroID))
        {
            if (heroLV > HeroLvGroup[heroID].heroLV)
            {
                string heroname = "未知";
                for (int i = 0; i < heroGroup.Count; i++)
                {
                    if (heroGroup[i].heroID == heroID)
                    {
                        heroname = heroGroup[i].heroName;
                    }
                }
                heroname += "英雄升级了！";
                UIMgr.Instance.AddMainUINotify(I18N.T("hero_levelup"));
            }
            HeroLvGroup[heroID].heroLV = heroLV;
        }

        // Updates the cached HeroInfo in heroGroup. The city pass below is limited to the current
        // castle's list.
        for (int i = 0; i < heroGroup.Count; i++)
        {
            if (heroGroup[i].heroID == heroID)
            {
                heroGroup[i].heroLevel = heroLV;
            }
        }

        if (HeroGroupForCity.ContainsKey(DataMgr.CCastleGuid))
        {
            for (int i = 0; i < HeroGroupForCity[DataMgr.CCastleGuid].Count; i++)
            {
                if (HeroGroupForCity[DataMgr.CCastleGuid][i].heroID == heroID)
                {
                    HeroGroupForCity[DataMgr.CCastleGuid][i].heroLevel = heroLV;
                }
            }
        }

        // The available points are the current hero's level minus skillNumAll, e.g. 10 − 7 = 3.
        // The skill point button event fires when the result is 0 or more.
        HeroMgr.Instance.addPointNum = HeroMgr.Instance.GetHeroLvByHeroID(HeroMgr.Instance.CurrentHeroID) - HeroMgr.Instance.skillNumAll;
        if (HeroMgr.Instance.addPointNum >= 0)
        {
            EventSysteam.Raises_Res_skillPointButton();
        }
    }

    //升级之后调用
    public void UpdateExpLV(uint heroID,int exp)
    {
        // Heroes with no HeroLvGroup entry are ignored.
        if (HeroLvGroup.ContainsKey(heroID))
        {
            HeroLvGroup[heroID].exp = (uint)exp;
        }
    }

    public void SetOrUpdateLeroLV(uint heroID, int heroLV,uint exp)
    {
        // A new HeroLV object replaces any old one, so references to the previous object do not
        // see the new values.
        HeroLV heroLVserver = new HeroLV();
        heroLVserver.heroLV = heroLV;
        heroLVserver.exp = exp;
        if (HeroLvGroup.ContainsKey(heroID))
        {
            HeroLvGroup[heroID] = heroLVserver;
        }
        else
        {
            HeroLvGroup.Add(heroID, heroLVserver);
        }
    }

    public class HeroLV
    {
        public int heroLV;
        public uint exp;
    }

    ////_________________英雄技能_______________
    ////英雄ID和按位置分类的该位置上的信息
    public Dictionary<uint, Dictionary<int, skillStruct>> skillGroupByHeroID = new Dictionary<uint, Dictionary<int, skillStruct>>();

    ////英雄技能结构
    public struct skillStruct
    {
        public int skillID;
        public int skillPoint;
        public int isEffect;

    }
    ////生成的那些技能ID列表
    public List<int> skillIDGroup = new List<int>();



    public string CurSelectSkillIconRes = string.Empty; //当前激活的技能位置的背景图片地址
    public string SelectSkillIconRes = string.Empty; //点击的待激活的技能位置的背景图片地址
    public string CurSelectSkillName = string.Empty;
    public string SelectSkillSkillName = string.Empty;
    public int CurSelectSkillID;
    public uint CurSend_SkillPos;
    public int changeSelectSkillID;
    /// <summary>
    /// Subtracted from the current hero's level in UpdateLV to get addPointNum.
    /// </summary>
    public int skillNumAll;
    public int addPointNum;
    public bool isParticularComeInSkillUI;
    public bool IsMainMoreIn;
    public bool IsPlayerInfoIn;
    ////英雄技能数据 临时存储一次
    skillStruct temp = new skillStruct();


    //使用试练状态的值调用这个函数可以获取初始技能
    public void Se_getSkill()
    {
        // Sends one request per hero in heroGroup; the replies go to GetHeroSkill_Response.
        for (int i = 0; i < heroGroup.Count; i++)
        {
            Send_GetHeroSkill_Request(heroGroup[i].heroID);
        }

    }

    public void Send_GetHeroSkill_Request(uint heroID)
    {
        byte[] buffer = null;
        c2s_attr_request c2s_attr = new c2s_attr_request();
        // Asks for the team1 to team3 attributes of this hero, scoped to the current castle and
        // user.
        c2s_attr.city_id = DataMgr.CCastleGuid;
        c2s_attr.user_id =(uint)DataMgr.Instance.UserData.UserID;
        c2s_attr.hero_id = heroID;
        //请求数据
        c2s_attr.Attr.Add((int)ObjAttType.team1);
        c2s_attr.Attr.Add((int)ObjAttType.team2);
        c2s_attr.Attr.Add((int)ObjAttType.team3);
        buffer = Serialize.GetProtocolBuffer<c2s_attr_request>(c2s_attr);
        NetMgr.Instance.SendMessageToGameSvr((ushort)message_id.MSG_ID_attr_request, buffer, GetHeroSkill_Response);

    }

    public void GetHeroSkill_Response(byte[] msg)
    {
        s2c_attr_response_ntf response =
           Serialize.Gamelogic_Deserialize<s2c_attr_response_ntf>(msg);

        // Hands the ids and the raw attribute list to NetUsefulTool.HandleAttiMsg.
        NetUsefulTool.HandleAttiMsg(response.user_id, response.city_id, response.hero_id, response.attr);
    }



    /// <summary>
    /// 根据回包重新构建skill结构，重新保存
    /// </summary>
    /// <param name="heroID">规则：英雄需配置3个技能位置（配置修改情况3次） 1 2 3 ；Top + 基础技能 对应Pos 4（配置一次）</param>
    /// <param name="skillPos"></param>
    /// <param name="jsonSkill"></param>
    public void UpdateHeroSkill(uint heroID, int skillPos, string jsonSkill)
    {
        // Example: {"skillID":1001,"skillPoint":2,"isEffect":1} at position 2 stores {1001, 2, 1}
        // under skillGroupByHeroID[hero][2]. A skillID of 0 changes nothing and raises no event.
        LitJson.JsonData jsontemp = LitJson.JsonMapper.ToObject(jsonSkill);

        if (jsontemp != null && jsontemp["skillID"] != null)
        {
            int skillID = int.Parse(jsontemp["skillID"].ToString());
            int skillpoint = int.Parse(jsontemp["skillPoint"].ToString());
            int iseffect = int.Parse(jsontemp["isEffect"].ToString());
            if (skillID != 0)
            {
                // temp is a struct, so storing it in the dictionary copies it, and reusing the
                // field does not change entries already stored.
                temp.skillID = skillID;
                temp.skillPoint = skillpoint;
                temp.isEffect = iseffect;
                if (skillGroupByHeroID.ContainsKey(heroID))
                {
                    if (skillGroupByHeroID[heroID].ContainsKey(skillPos))
                    {
                        skillGroupByHeroID[heroID][skillPos] = temp;
                    }
                    else
                    {
                        skillGroupByHeroID[heroID].Add(skillPos, temp);
                    }
                }
                else
                {
                    Dictionary<int, skillStruct> skillID2SkillStruct = new Dictionary<int, skillStruct>();
                    skillID2SkillStruct.Add(skillPos, temp);
                    skillGroupByHeroID.Add(heroID, skillID2SkillStruct);
                }
                EventSysteam.RaisesUptateSkill();
            }
        }

    }

    //增加英雄技能点
    public void c2s_hero_add_skillpoint_request(uint heroid,uint SkillPos)
    {
        byte[] buffer = null;
        c2s_hero_add_skillpoint_request c2s_set_job = new c2s_hero_add_skillpoint_request();
        c2s_set_job.heroid = heroid;
        // The hero_skillID field carries the skill position. CurSend_SkillPos remembers the last
        // position sent.
        c2s_set_job.hero_skillID = SkillPos;
        buffer = Serialize.GetProtocolBuffer<c2s_hero_add_skillpoint_request>(c2s_set_job);
        NetMgr.Instance.SendMessageToGameSvr((ushort)message_id.MSG_ID_hero_add_skillpoint_request,buffer, s2c_hero_add_skillpoint_response);
        CurSend_SkillPos = SkillPos;
    }
    public void s2c_hero_add_skillpoint_response(byte[] msg)
    {
        s2c_hero_add_skillpoint_response response= Serialize.Gamelogic_Deserialize<s2c_hero_add_skillpoint_response>(msg);
        // A non-zero error_id shows a dialog with the error id and returns. Otherwise a success
        // notice is shown.
        if (response.error_id!=0)
        {
            UIMgr.Instance.PopupDialog(null,I18N.T("alliance_administration_11_1"),
                I18N.T("research_16"), string.Format(I18N.T("prompt_info_47"), "error_id：", response.error_id));
            return;
        }
        UIMgr.Instance.AddMainUINotify(I18N.T("hero_32"));
    }

}
