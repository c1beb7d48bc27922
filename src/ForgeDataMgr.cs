/*
 * Keeps a client cache of the player's equipment instances and five config tables that are read
 * once when the singleton is first built. Each request method serializes a protobuf message and
 * passes NetMgr a response callback. The callbacks deserialize the reply and write the returned
 * equipment into EquipmentInfos. For forge operations they also queue a city timer bar, dispatch
 * events and close or open UI pages. The attribute helpers read item_equipment and attribute_group
 * config and turn each "name:value" pair into a scaled float. GetEquipLastAttribute also needs
 * EquipmentInfos to have been filled by an earlier list or operation reply.
 */
using LitJson;
using proto.new_message;
using System;
using System.Collections.Generic;
using UnityEngine;

public class ForgeDataMgr
{
    /// <summary>
    /// Created on the first read of Instance and reused after that; the null check has no locking.
    /// </summary>
    private static ForgeDataMgr inst;

    /// <summary>
    /// Keyed by the server instance id (ins_id), not by config item id. Replies overwrite entries
    /// that have the same id, and nothing in this class removes entries.
    /// </summary>
    public Dictionary<uint, proto.new_message.EquipmentInfo> EquipmentInfos;

    /// <summary>
    /// Each table is assigned once in the constructor from ConfigMgr and is not refreshed
    /// afterwards.
    /// </summary>
    public Dictionary<string, Dictionary<string, string>> suitCraftTab;
    public Dictionary<string, Dictionary<string, string>> suitUpgradeTab;
    public Dictionary<string, Dictionary<string, string>> itemMaterialTab;
    public Dictionary<string, Dictionary<string, string>> suitQuenchingTab;
    public Dictionary<string, Dictionary<string, string>> suitBonusTab;

    public EquipOperationType OperationType;
    private ForgeDataMgr()
    {
        EquipmentInfos = new Dictionary<uint, proto.new_message.EquipmentInfo>();
        suitCraftTab = ConfigMgr.Instance.getTable("suit_craft");
        suitUpgradeTab = ConfigMgr.Instance.getTable("suit_upgrade");
        itemMaterialTab = ConfigMgr.Instance.getTable("Item_material");
        suitQuenchingTab = ConfigMgr.Instance.getTable("suit_quenching");
        suitBonusTab = ConfigMgr.Instance.getTable("suit_bonus");
    }

    public static ForgeDataMgr Instance
    {
        get
        {
            if (inst == null)
            {
                inst = new ForgeDataMgr();
            }
            return inst;
        }
    }

    //查询装备信息
    public void GetEquipInfosRequest()
    {
        // The request has no fields; the reply is handled by GetEquipInfosResponse.
        c2s_Get_Equipment_list_request msg = new c2s_Get_Equipment_list_request();
        var data = Serialize.GetProtocolBuffer<c2s_Get_Equipment_list_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Get_Equipment_list_Request, data, GetEquipInfosResponse);
    }
    //查询装备信息返回
    public void GetEquipInfosResponse(byte[] msg)
    {
        // Merges rather than replaces: each ins_id in the reply overwrites its entry, and cached
        // entries missing from the reply are kept.
        s2c_Get_Equipment_list_response response111 = Serialize.Gamelogic_Deserialize<s2c_Get_Equipment_list_response>(msg);
        if (response111.error_code == 0)
        {
            List<proto.new_message.EquipmentInfo> Infos = response111.equipment_list;
            for (int i = 0, max = Infos.Count; i < max; i++)
            {
                EquipmentInfos[Infos[i].ins_id] = Infos[i];
            }
        }
        else
        {
            // On a nonzero error code the cache is left untouched and the code is shown in a
            // dialog.
            UIMgr.Instance.PopupDialog(null, response111.error_code);
        }
    }

    //打造装备相关操作
    //equipId:装备id operationType:打造/淬炼/升级
    public void CreateEquip(uint equipId, EquipOperationType operationType)
    {
        c2s_Operation_Equip_Request msg = new c2s_Operation_Equip_Request();
        msg.equip_id = equipId;
        // The enum is sent as a raw uint. The reply echoes it in operation_type, and
        // CreateEquipResponse switches on that value.
        msg.operation_type = (uint)operationType;
        var data = Serialize.GetProtocolBuffer<c2s_Operation_Equip_Request>(msg);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Operation_Equip_Request, data, CreateEquipResponse);
    }
    //打造装备相关操作返回
    private void CreateEquipResponse(byte[] msg)
    {
        s2c_Operation_Equip_response response = Serialize.Gamelogic_Deserialize<s2c_Operation_Equip_response>(msg);
        if (response.error_code == 0)
        {
            // The cache is updated before the timer, events and UI changes, so listeners read the
            // new equipment.
            EquipmentInfos[response.eqGroup.ins_id] = response.eqGroup;
            
            // Stays null for quenching and for any unlisted operation type, so those operations
            // queue no timer bar.
            BarInfo bar = null;
            switch ((EquipOperationType)response.operation_type)
            {
                case EquipOperationType.CreateEquip:
                    // The create bar is keyed by config item_id, while the upgrade bar below is
                    // keyed by instance ins_id.
                    bar = new BarInfo(TimeQueueType.Equip, response.eqGroup.item_id, DataMgr.CCastleGuid);
                    UIMgr.Instance.Close(EUIPage.UI_Equip_Make_Condition);
                    break;
                case EquipOperationType.EquipQuenching:
                    UIMgr.Instance.Close(EUIPage.UI_Equip_Upgrade);
                    break;
                case EquipOperationType.EquipUpgrade:
                    bar = new BarInfo(TimeQueueType.Equip, response.eqGroup.ins_id, DataMgr.CCastleGuid);
                    UIMgr.Instance.Close(EUIPage.UI_Equip_Upgrade);
                    UIMgr.Instance.Close(EUIPage.UI_HeroParticularInfo);
                    UIMgr.Instance.Close(EUIPage.UI_Equip_Details);
                    UIMgr.Instance.Close(EUIPage.UI_Forge_Warehouse);
                    break;
            }
            if (bar != null)
            {
                // For example, total_time 600 and left_time 450 give Seconds 600 and PassSeds 150,
                // so the bar starts 150 seconds in.
                bar.Seconds = response.total_time;
                bar.PassSeds = response.total_time - response.left_time;
                bar.equip = response.eqGroup.item_id;
                DataMgr.Instance.AddCityTimeQueue(bar);
            }
            
            // Two events fire: the first carries the updated equipment, the second only the
            // operation type.
            EventMgr.Instance.DispatchEvent(new CoreEvent<proto.new_message.EquipmentInfo>(ECoreEventType.EID_Intensify_Equip, response.eqGroup));
            EventMgr.Instance.DispatchEvent(new CoreEvent<EquipOperationType>(ECoreEventType.EID_Operation_Equip, (EquipOperationType)response.operation_type));

            // Only a successful create opens the forge page, while UI_Equip_Make is closed after
            // every successful operation.
            if (response.operation_type == (int)EquipOperationType.CreateEquip)
            {
                UIMgr.Instance.Open(EUIPage.UI_Equip_Forge);
            }
            
            UIMgr.Instance.Close(EUIPage.UI_Equip_Make);

        }
        else
        {
            // A failed operation changes no cache, timer or page; it only shows the error dialog.
            UIMgr.Instance.PopupDialog(null, response.error_code);
        }
    }

    //合成宝石和材料
    public void CompoundGemOrMaterial(CompoundData data)
    {

    }

    //合成宝石和材料返回
    private void CompoundGemOrMaterialResponse(byte[] msg)
    {

    }

    /// <summary>
    /// 精炼或附魔
    /// </summary>
    /// <param name="type">精炼或附魔类型</param>
    public void EquipRefineOrEnchantmen(EquipPromoteType type,uint equipId)
    {
    }

    //精炼或附魔返回
    private void EquipRefineOrEnchantmenResponse(byte[] msg)
    {
    }

    //获取装备属性信息
    public List<EquipAttribute> GetEquipMainAttribute(uint equipId, uint quality)
    {
        // equipId is a config item id here, not an instance key. The result has one entry per
        // attribute pair in the group, in config order.
        List<EquipAttribute> list = new List<EquipAttribute>();

        string mainAttributeId = ConfigMgr.Instance.getValue(equipId, "main_attribute","item_equipment");
        string itemLv = ConfigMgr.Instance.getValue(equipId, "item_level", "item_equipment");
        string type = ConfigMgr.Instance.getValue(equipId, "type", "item_equipment");

        string attributeStr = ConfigMgr.Instance.getValue(mainAttributeId, "attribute", "attribute_group");

        // A value such as "(a:5000);(b:2000)" becomes "a:5000;b:2000", then splits into pairs.
        // Each pair must contain ':' followed by an integer, or the indexing or int.Parse throws.
        attributeStr = attributeStr.Replace("(", string.Empty).Replace(")", string.Empty);
        string[] attributeStrArray = attributeStr.Split(';');
        for (int i = 0, max = attributeStrArray.Length; i < max; i++)
        {
            string[] attriStr = attributeStrArray[i].Split(':');
            string attributeName = attriStr[0];
            // Stored in ten-thousandths, so 5000 becomes 0.5.
            float pxValue = int.Parse(attriStr[1]) * 0.0001f;

            // The level, position and quality lookups do not depend on the pair, so every pair
            // gets the same three factors.
            string level = ConfigMgr.Instance.getValue(itemLv, mainAttributeId, "attribute_group_level");
            float levelValue = int.Parse(level) * 0.0001f;

            string position = ConfigMgr.Instance.getValue(type, "fix", "suit_position_fix");
            float positionValue = int.Parse(position) * 0.01f;

            string quaStr = ConfigMgr.Instance.getValue(quality, "fix", "suit_quality_fix");
            float quaValue = int.Parse(quaStr) * 0.01f;

            // The product is scaled by 10000, truncated to an int and then multiplied by 0.01,
            // keeping two decimals. For example, 0.5 × 1.2 (level 12000) × 1.0 (position 100) ×
            // 1.5 (quality 150) = 0.9, which gives 9000 and then 90.
            EquipAttribute attribute = new EquipAttribute
            {
                attriKey = attributeName,
                attriValue = (int)(pxValue * levelValue * positionValue * quaValue * 10000) * 0.01f
            };
            
            list.Add(attribute);
        }

        return list;
    }

    //获取装备最终属性信息
    public List<EquipAttribute> GetEquipLastAttribute(uint itemId, uint quality)
    {
        // itemId is used as a key into EquipmentInfos, so it must be a cached ins_id; otherwise
        // the indexer throws. Each group_data entry adds the attributes of its enchanting group.
        List<EquipAttribute> list = new List<EquipAttribute>();

        List<AttrGroup> enchantmens = EquipmentInfos[itemId].group_data;
        for (int i = 0, max = enchantmens.Count; i < max; i++)
        {
            string enchantmentId = ConfigMgr.Instance.getValue(enchantmens[i].groupID, "attribute_group", "enchanting_group");
            // The level comes from the item that the equipment's suit_upgrade row points to, not
            // from the equipment's own item.
            string quenchingId = ConfigMgr.Instance.getValue(EquipmentInfos[itemId].item_id, "item_upgrade", "suit_upgrade");
            string itemLv = ConfigMgr.Instance.getValue(quenchingId, "item_level", "item_equipment");
            string type = ConfigMgr.Instance.getValue(EquipmentInfos[itemId].item_id, "type", "item_equipment");

            string attributeStr = ConfigMgr.Instance.getValue(enchantmentId, "attribute", "attribute_group");

            attributeStr = attributeStr.Replace("(", string.Empty).Replace(")", string.Empty);
            string[] attributeStrArray = attributeStr.Split(';');
            for (int j = 0, max2 = attributeStrArray.Length; j < max2; j++)
            {
                string[] attriStr = attributeStrArray[j].Split(':');
                string attributeName = attriStr[0];
                float pxValue = int.Parse(attriStr[1]) * 0.0001f;

                string level = ConfigMgr.Instance.getValue(itemLv, enchantmentId, "attribute_group_level");
                float levelValue = int.Parse(level) * 0.0001f;

                string position = ConfigMgr.Instance.getValue(type, "fix", "suit_position_fix");
                float positionValue = int.Parse(position) * 0.01f;

                // The quality factor comes from the group entry's rValue instead of
                // suit_quality_fix; rValue 150 gives 1.5.
                float quaValue = enchantmens[i].rValue * 0.01f;

                EquipAttribute attribute = new EquipAttribute
                {
                    attriKey = attributeName,
                    attriValue = (int)(pxValue * levelValue * positionValue * quaValue * 10000) * 0.01f
                };

                // Contributions with the same key are summed into one entry, and each is truncated
                // to two decimals before adding. For example, 90 and 30 for "a" become a single
                // "a" of 120.
                int index = list.FindIndex((EquipAttribute x) => { return x.attriKey == attribute.attriKey; });
                if (index == -1)
                {
                    list.Add(attribute);
                }
                else
                {
                    attribute.attriValue += list[index].attriValue;
                    list[index] = attribute;
                }
            }
        }

        return list;
    }

    //获取具体装备背包已经拥有的套装件数
    public uint GetSuiteNum(uint equip)
    {
        // Keys are copied first, then each cached equipment is compared with the given config item
        // id. If the player owns that item, it counts itself.
        List<uint> Keys = new List<uint>(EquipmentInfos.Keys);

        // The match key is the type string followed by the suit string; for example, type "3" and
        // suit "12" give "312".
        string curId  = ConfigMgr.Instance.getValue(equip, "type", "item_equipment") + ConfigMgr.Instance.getValue(equip, "suit", "item_equipment");
        uint num = 0;
        for (int i = 0; i < Keys.Count; i++)
        {
            proto.new_message.EquipmentInfo info = EquipmentInfos[Keys[i]];
            uint itemId = info.item_id;
            string otherId = ConfigMgr.Instance.getValue(itemId, "type", "item_equipment") + ConfigMgr.Instance.getValue(itemId, "suit", "item_equipment");

            if (curId.Equals(otherId))
                num++;
        }
        return num;
    }

    //商城材料悬浮显示信息
    public void ShopMaterialTips(GameObject itemIcon, uint itemHaveNum, string name, string descri)
    {
        Vector2 tipsPostion;
        // The text is built once, when the handlers are registered, so itemHaveNum stays at its
        // value from that time. Calling this again on the same icon replaces both handlers.
        string tips = string.Format("{0}\n{1}\n{2}", name, descri, string.Format(I18N.T("move_6"), itemHaveNum));
        // Shared by the press and drag handlers of this one registration.
        bool tipsHidden = false;
        UIEventListener.Get(itemIcon).onPress = (go, state) =>
        {
            tipsHidden = false;
            tipsPostion = UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position);
            // X positions below 0 move right by 105 and others by 60; y moves up by 35. For
            // example, x -200 becomes -95 and x 50 becomes 110.
            tipsPostion.x = tipsPostion.x < 0 ? tipsPostion.x + 105 : tipsPostion.x + 60;
            tipsPostion.y += 35;
            // The press state is passed through, so one call shows the tip on press and hides it
            // on release.
            UIMgr.Instance.ExplainTips(tips, state, tipsPostion, TipDirection.Bottom2Top, true, Vector2.zero, false);
        };
        UIEventListener.Get(itemIcon).onDrag = (go, ve) =>
        {
            if (Mathf.Abs(ve.x) >= 2.0f || Mathf.Abs(ve.y) >= 2.0f)
            {
                // The first drag of 2 or more units hides the tip and marks it hidden, so later drags
                // skip the hide call until the next press.
                if (!tipsHidden)
                {
                    UIMgr.Instance.ExplainTips(tips, false, Vector2.zero, TipDirection.Bottom2Top, true, Vector2.zero, true);
                    tipsHidden = true;
                }
            }
        };
    }
}
