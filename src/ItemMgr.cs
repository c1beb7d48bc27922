/*
 * Keeps the player's item state on the client: it loads the item_bag, item_shop and item_equipment
 * config tables, groups their rows by funtype and by a numeric type column, and mirrors the
 * server's item lists in per-kind dictionaries. Awake publishes the singleton, and ItemMgrInst
 * must run before anything that reads the tables. RechangeShopTableData needs the player level and
 * feeds DisposeShopData. Requests go out through NetMgr with message ids 3200, 3202, 3210 and
 * 3212, each bound to its own response handler, and every successful item-list response rebuilds
 * the bag buckets through DisposeBagData. Use and buy results fan out through EventSysteam,
 * EventMgr and the static op_Item_Handle event, while GetItemObjList turns a funtype group into
 * UIItem rows cloned from the template that GetItemRes loads.
 */
using UnityEngine;
using System.Collections.Generic;
using proto.new_message;
using LitJson;



public class ItemMgr : MonoBehaviour
{
    /// <summary>
    /// First ids of guide Resp events, the reply message id as elsewhere (3203 for item use):
    /// the hero equipment list arrived (MSG_ID_get_hero_equip_response).
    /// </summary>
    public enum CommonNotify
    {
        eGetEquipData = 3304,
    }

    #region Event

    public delegate void Op_ItemHandle();

    /// <summary>
    /// Static, so subscribers survive without an ItemMgr reference. It is raised through
    /// Op_Item_event after a successful use (UseItem_Response) and after a successful buy-and-use
    /// (buyitem_use_Response).
    /// </summary>
    public static event Op_ItemHandle op_Item_Handle;

    #endregion Event

    /// <summary>
    /// Assigned only in Awake, so Instance returns null for any caller that runs before this
    /// component has awoken.
    /// </summary>
    static ItemMgr Inst;

    public static ItemMgr Instance
    {
        get
        {
            return Inst;
        }
    }

    /// <summary>
    /// Asset name requested from the "ui.ab" bundle in GetItemRes. The object it yields becomes
    /// commonItem, which GetItemObjList clones for every row.
    /// </summary>
    private const string CommonItem = "ItemCommon";

    /// <summary>
    /// Column names of the item_bag table. Note that showLv holds the column name "lv", not
    /// "showLv".
    /// </summary>
    public class BagTableFields
    {
        public const string name = "name";
        public const string key_name = "key_name";
        public const string type = "type";
        public const string rare = "rare";
        public const string icon = "icon";
        public const string description = "description";
        public const string key_description = "key_description";
        public const string funtype = "funtype";
        public const string value = "value";
        public const string pricecontribution = "pricecontribution";
        public const string useable = "useable";
        public const string droplib = "droplib";
        public const string showLv = "lv";
    }

    /// <summary>
    /// Only the member names matter here: lookups call ToString() on a member, so
    /// ShopTableFields.pricegold becomes the column key "pricegold". Renaming a member therefore
    /// changes which item_shop column is read, while the numeric values are never used by these
    /// lookups.
    /// </summary>
    public enum ShopTableFields
    {
        name = 1,
        type = 2,
        pricegold = 3,
    }

    /// <summary>
    /// The numeric value is sent as the request type in Send_GetPlayerItem_Request and is matched
    /// against response.type 1 to 6 in GetPlayerItem_Response. For example, ItemType.card sends 6,
    /// and the reply fills CardItem.
    /// </summary>
    public enum ItemType
    {
        backpack = 1,    //背包物品
        material = 2,    //材料
        equipment = 3,   //装备
        gem = 4,         //宝石
        debris = 5,      //碎片   
        card = 6,
    }

    public enum GetItemType
    {
        backpack = 1,    //背包物品
        material = 2,    //材料
        equipment = 3,   //装备
        gem = 4,         //宝石
    }

    /// <summary>
    /// Values 1 to 6 line up with the raw type numbers that DisposeShopData and DisposeBagData
    /// compare against: 1 Function, 2 GetResources, 3 SpeedUp, 4 War, 5 valuableBox, 6 magicBox.
    /// Those methods test the ints directly rather than using this enum.
    /// </summary>
    public enum bpItemTypeByUIShow
    {
        Function = 1,
        GetResources = 2,
        SpeedUp = 3,
        War = 4,
        valuableBox = 5,
        magicBox = 6,
    }

    #region Table
    /// <summary>
    /// Each table is keyed by the item id as a decimal string, and each row maps a column name to
    /// its raw string value. All three stay null until ItemMgrInst assigns them, so any lookup made
    /// before then throws.
    /// </summary>
    public Dictionary<string, Dictionary<string, string>> ItemBagTableData;
    public Dictionary<string, Dictionary<string, string>> ItemShopTableData;
    public Dictionary<string, Dictionary<string, string>> ItemEquipmentTableData;

    #endregion Table

    #region certain

    /// <summary>
    /// These constants are compared with the "funtype" column of item_bag. funtype_res_7 gates use
    /// in JudgeUseCondition, and funtype_magic_box selects the ids collected into magic_box.
    /// </summary>
    public const string funtype_viptime = "viptime";            // VIP 时长

    public const string funtype_res_1 = "res_1";
    public const string funtype_res_2 = "res_2";
    public const string funtype_res_3 = "res_3";
    public const string funtype_res_4 = "res_4";
    public const string funtype_res_5 = "res_5";
    public const string funtype_res_6 = "res_6";
    public const string funtype_res_7 = "res_7";
    public const string funtype_res_8 = "res_8";


    public const string funtype_speedup = "speedup";

    public const string funtype_build_speed = "build_speedup";
    public const string funtype_research_speed = "reasearch_speedup";
    public const string funtype_reserve_speed = "reserve_speed";
    public const string funtype_army_train_speed = "troop_speedup";
    public const string funtype_task_speed = "task_speedup";
    public const string funtype_trap_speed = "trap_speedup";
    public const string funtype_equip_speed = "equip_speedup";
    public const string funtype_recover_troop_speed = "recover_troop_speedup";

    public const string funtype_army_attack = "army_attack";
    public const string funtype_army_defense = "army_defense";
    public const string funtype_hero_attack = "hero_attack";
    public const string funtype_cant_bescout = "cant_bescout";
    public const string funtype_bescout_display_number_minimum = "bescout_display_number_minimum";
    public const string funtype_march_scale = "march_scale";
    public const string funtype_collection_speed = "collection_speed";

    public const string funtype_food_speed = "food_speed";
    public const string funtype_wood_speed = "wood_speed";
    public const string funtype_stone_speed = "stone_speed";
    public const string funtype_iron_speed = "iron_speed";
    public const string funtype_silver_speed = "silver_speed";
    public const string funtype_army_maintenance_cost = "army_maintenance_cost";

    public const string funtype_hero_exp = "hero_exp";
    public const string funtype_peace = "peace";
    public const string funtype_march_time = "march_time";
    public const string funtype_march_back = "march_back";
    public const string funtype_magic_box = "magic_box";

    public const string change_player_name = "change_player_name";
    public const string change_city_name = "change_city_name";
    public const string change_hero_name = "change_hero_name";

    //VIP
    public const string funtype_add_vipExp = "vip_point";
    public const string funtype_add_vipTimer = "vip_time";


    /// <summary>
    /// The same column names are reused for item_bag lookups: "type" in DisposeBagData and
    /// IsShowResponsePanel, and "icon" and "key_name" in GetItemObjList and the name and icon
    /// getters.
    /// </summary>
    public const string Fields_EquipTable_key_name = "key_name";
    public const string Fields_EquipTable_icon = "icon";
    public const string Fields_EquipTable_type = "type";

    #region equipTable_Fileds
    public const string Fields_EquipTable_main_attribute = "main_attribute";
    public const string Fields_EquipTable_enchanting_attribute_1 = "enchanting_attribute_1";
    public const string Fields_EquipTable_enchanting_attribute_2 = "enchanting_attribute_2";
    public const string Fields_EquipTable_enchanting_attribute_3 = "enchanting_attribute_3";
    public const string Fields_EquipTable_enchanting_attribute_4 = "enchanting_attribute_4";
    #endregion equipTable_Fileds
    #endregion certain

    /// <summary>
    /// Holds the shop rows whose player_level has been reached; RechangeShopTableData rebuilds it.
    /// The values are the same inner row dictionaries held by ItemShopTableData, not copies.
    /// </summary>
    public Dictionary<string, Dictionary<string, string>> RechangeItemShopTableData = new Dictionary<string, Dictionary<string, string>>();
    /// <summary>
    /// Maps a shop item id to its parsed pricegold. SaveItemPrice fills it once per ItemMgrInst,
    /// and GetItemObjList reads it for price labels.
    /// </summary>
    public Dictionary<string, int> Itempricegold = new Dictionary<string, int>();

    #region FunctionItem
    /// <summary>
    /// Shop buckets keyed by item id. The bucket is picked by the shop row's type, but each stored
    /// value is the item_bag row of that id.
    /// </summary>
    public Dictionary<string, Dictionary<string, string>> FunctionItem_Shop = new Dictionary<string, Dictionary<string, string>>();
    public Dictionary<string, Dictionary<string, string>> GetResourcesItem_Shop = new Dictionary<string, Dictionary<string, string>>();
    public Dictionary<string, Dictionary<string, string>> SpeedUpItem_Shop = new Dictionary<string, Dictionary<string, string>>();
    public Dictionary<string, Dictionary<string, string>> WarItem_Shop = new Dictionary<string, Dictionary<string, string>>();
    public Dictionary<string, Dictionary<string, string>> valuableBoxItem_Shop = new Dictionary<string, Dictionary<string, string>>();
    public Dictionary<string, Dictionary<string, string>> magicBoxItem_Shop = new Dictionary<string, Dictionary<string, string>>();


    /// <summary>
    /// Bag buckets keyed by item id. DisposeBagData fills them from ItemGroupInBag, choosing the
    /// bucket from the item_bag row's type.
    /// </summary>
    public Dictionary<string, Dictionary<string, string>> FunctionItem_Bag = new Dictionary<string, Dictionary<string, string>>();
    public Dictionary<string, Dictionary<string, string>> GetResourcesItem_Bag = new Dictionary<string, Dictionary<string, string>>();
    public Dictionary<string, Dictionary<string, string>> SpeedUpItem_Bag = new Dictionary<string, Dictionary<string, string>>();
    public Dictionary<string, Dictionary<string, string>> WarItem_Bag = new Dictionary<string, Dictionary<string, string>>();
    public Dictionary<string, Dictionary<string, string>> valuableBoxItem_Bag = new Dictionary<string, Dictionary<string, string>>();
    public Dictionary<string, Dictionary<string, string>> magicBoxItem_Bag = new Dictionary<string, Dictionary<string, string>>();
    #endregion FunctionItem

    /// <summary>
    /// Backpack items from a type-1 list response, keyed by Item_Id. IsIn_Bag,
    /// GetHaveCountByItemID_Bag and GetItemObjList read counts from here.
    /// </summary>
    public Dictionary<uint, ItemInfo> ItemGroupInBag = new Dictionary<uint, ItemInfo>();
    /// <summary>
    /// Used only as scratch space inside SortLittleToBig.
    /// </summary>
    private SortedDictionary<uint, ItemInfo> SortItemGroupInBag = new SortedDictionary<uint, ItemInfo>();       //服务器发过来的是乱的   

    /// <summary>
    /// Filled from type-2 list responses and replaced wholesale on each one.
    /// GetWarehouseMaterialNum reads it.
    /// </summary>
    public Dictionary<uint, ItemInfo> MaterialGroupInWarehouse = new Dictionary<uint, ItemInfo>();


    /// <summary>
    /// Scratch fields overwritten by each GetEquipListByEuipType call. The list returned to a
    /// caller is a new List every call, so earlier results are not changed by later calls.
    /// </summary>
    private uint m_EquipPartType;
    private List<uint> list;

    /// <summary>
    /// Accumulates every item id seen in a backpack response that answered a flagged request
    /// (IsRequestBP true). It is the baseline that later unflagged backpack responses are compared
    /// against.
    /// </summary>
    List<uint> logicItem = new List<uint>();
    /// <summary>
    /// Ids from unflagged backpack responses that are not in logicItem. For example, with baseline
    /// {10, 11}, a response holding 10, 11 and 12 appends 12.
    /// </summary>
    public List<uint> newGetItem = new List<uint>();


    public uint CurrentUesItemID = 0;
    public uint CurrentItemCount = 0;
    /// <summary>
    /// Filled from type-4 list responses and replaced wholesale on each one.
    /// </summary>
    public Dictionary<uint, ItemInfo> GemGroupInWarehouse = new Dictionary<uint, ItemInfo>();

    public Dictionary<uint, ItemInfo> CardItem = new Dictionary<uint, ItemInfo>();       //卡牌     道具类型为6

    /// <summary>
    ///  BagTable_ItemGroupByFuntType  道具按funtype 抽份
    ///  ItemGroupInBag                道具按proto ItemInfo 抽份
    /// </summary>
    public Dictionary<string, List<ItemInfo>> BagTable_ItemGroupByFuntType = new Dictionary<string, List<ItemInfo>>();

    /// <summary>
    /// Set only when a backpack list is requested and cleared when a type-1 response is processed.
    /// While it is set, that response records its ids into logicItem and then raises
    /// Raise_UpdateTab; otherwise the response checks for new ids instead.
    /// </summary>
    bool IsRequestBP = false;

    /// <summary>
    /// ParseItemReturnJson fills this list, and UseItem_Response dispatches it by reference in
    /// EID_ShowItemUseResponse. The next parse clears and refills the same list object, so
    /// listeners that keep the reference will see it change.
    /// </summary>
    private List<ItemStrByItemUse> ItemStrGroup = new List<ItemStrByItemUse>();
    /// <summary>
    /// The same list object is returned by every GetItemObjList call and cleared at the start of
    /// each call.
    /// </summary>
    private List<UIItem> UIItemGroup = new List<UIItem>();

    /// <summary>
    /// Rebuilt by DisPoseBagTableByFuntType from the item_bag rows whose funtype is magic_box.
    /// UseItem_Response checks it before parsing reward JSON.
    /// </summary>
    public List<uint> magic_box = new List<uint>();          //法术宝箱ID集合

    public string PalyerName = string.Empty;


    /// <summary>
    /// Template for item rows, set by ItemCommonFunc. It stays null until the asset callback has
    /// delivered at least one object.
    /// </summary>
    GameObject commonItem;

    /// <summary>
    /// Collects the distinct item ids (not instance ids) of owned equipment whose item_equipment
    /// "type" column equals equipType. For example, owned instances with item ids 5, 5 and 7, all
    /// of the matching type, give [5, 7]. Instances whose item id has no item_equipment row are
    /// skipped.
    /// </summary>
    public System.Collections.Generic.List<uint> GetEquipListByEuipType(uint equipType)
    {
        list = new List<uint>();

        if (ForgeDataMgr.Instance.EquipmentInfos.Count > 0)
        {
            foreach (var item in ForgeDataMgr.Instance.EquipmentInfos)
            {
                uint itemId = item.Value.item_id;
                if (ItemEquipmentTableData.ContainsKey(itemId.ToString()))
                {
                    // uint.Parse throws if the type cell is blank or not a number, which aborts
                    // the whole scan.
                    m_EquipPartType = uint.Parse(ItemEquipmentTableData[itemId.ToString()][Fields_EquipTable_type]);
                    if (m_EquipPartType == equipType)
                    {
                        if (!list.Contains(itemId))
                        {
                            list.Add(itemId);
                        }
                    }
                }
            }
        }
        return list;
    }
    /// <summary>
    /// Returns true at the first owned equipment instance that matches equipType, whose
    /// "equip_level" is no higher than the player level, and whose ins_id is not in dressEquip. For
    /// example, at player level 20 an item with equip_level 25 is skipped. dressEquip holds
    /// instance ids, such as the list from RejectDressEquip.
    /// </summary>
    public bool IsHasEquipByEuipType(uint equipType, List<uint> dressEquip)
    {
        if (ForgeDataMgr.Instance.EquipmentInfos.Count > 0)
        {
            int PlayerLv = DataMgr.Instance.UserData.Level;
            foreach (var item in ForgeDataMgr.Instance.EquipmentInfos)
            {
                uint itemId = item.Value.item_id;
                if (ItemEquipmentTableData.ContainsKey(itemId.ToString()))
                {
                    uint mm_EquipPartType = uint.Parse(ItemEquipmentTableData[itemId.ToString()][Fields_EquipTable_type]);
                    if (mm_EquipPartType == equipType && PlayerLv >= int.Parse(ItemEquipmentTableData[itemId.ToString()]["equip_level"]) && !dressEquip.Contains(item.Value.ins_id))
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Gathers the instance ids of the equipment worn by every hero except HeroMgr's CurrentHeroID.
    /// The keys are copied into a local list (which shadows the field of the same name) before the
    /// loop indexes the body-equipment map.
    /// </summary>
    public List<uint> RejectDressEquip()
    {
        List<uint> equipIns_id = new List<uint>();
        List<uint> list = new List<uint>(HeroMgr.Instance.EquipmentGroupInHeroBody.Keys);
      
        for (int i = 0,length=list.Count; i < length; i++) 
		{
            if (HeroMgr.Instance.CurrentHeroID == list[i])
            {
                continue;
            }
            List<EquipData> currentHeroEquip = HeroMgr.Instance.EquipmentGroupInHeroBody[list[i]];
            for (int j = 0,jjj=currentHeroEquip.Count; j < jjj; j++) 
			{
                equipIns_id.Add(currentHeroEquip[j].equip.ins_id);
			}
		}
        return equipIns_id;
    }

    #region static

    /// <summary>
    /// Load order matters here. The tables must exist before SaveItemPrice reads item_shop and
    /// before DisPoseBagTableByFuntType reads item_bag. The shop filtering that needs the player
    /// level is not done here; it runs later through RechangeShopTableData.
    /// </summary>
    public void ItemMgrInst()
    {
        ItemBagTableData = ConfigMgr.Instance.getTable("item_bag");
        ItemShopTableData = ConfigMgr.Instance.getTable("item_shop");
        ItemEquipmentTableData = ConfigMgr.Instance.getTable("item_equipment");

        SaveItemPrice();

        GetItemRes();
        DisPoseBagTableByFuntType();
    }

    private void SaveItemPrice()
    {
        // Clearing first lets ItemMgrInst run again without Add throwing on ids that already
        // exist. int.Parse throws on an empty or non-numeric pricegold cell.
        Itempricegold.Clear();

        foreach (var item in ItemShopTableData)
        {
            int goldprice = int.Parse(item.Value[ShopTableFields.pricegold.ToString()]);
            Itempricegold.Add(item.Key, goldprice);
        }
    }

    /// <summary>
    ///    商城数据重整
    /// </summary>
    public void RechangeShopTableData()
    {
        // Keeps the shop rows whose player_level is at or below the current level. For example, at
        // level 10 a row with player_level 12 is dropped and a row with 10 is kept. The level is
        // read once, so rows are not re-filtered when the level changes until this method is
        // called again.
        RechangeItemShopTableData.Clear();
        int PlayerLevel = DataMgr.Instance.UserData.Level;
        foreach (var item in ItemShopTableData)
        {
            int openLv = int.Parse(item.Value["player_level"]);
            if (PlayerLevel >= openLv)
            {
                RechangeItemShopTableData.Add(item.Key, item.Value);
            }
        }

        // Must come after the filtering above, because DisposeShopData buckets only
        // RechangeItemShopTableData.
        DisposeShopData();
    }

    /// <summary>
    /// 清理数据
    /// </summary>
    public void DisposeShopData()
    {
        // Clears the six shop buckets, then sorts each unlocked shop id by its shop row's type (1
        // to 6) while storing that id's item_bag row. Ids with no item_bag row, or with a type
        // outside 1 to 6, are logged and skipped.
        FunctionItem_Shop.Clear();
        GetResourcesItem_Shop.Clear();
        SpeedUpItem_Shop.Clear();
        WarItem_Shop.Clear();
        valuableBoxItem_Shop.Clear();
        magicBoxItem_Shop.Clear();

        foreach (var item in RechangeItemShopTableData)
        {
            if (ItemBagTableData.ContainsKey(item.Key))
            {
                // The type comes from the shop row (column "type" via ShopTableFields), not from
                // the item_bag row stored in the bucket.
                int ItemType = int.Parse(item.Value[ShopTableFields.type.ToString()]);
                if (ItemType == 1)
                {
                    FunctionItem_Shop.Add(item.Key, ItemBagTableData[item.Key]);
                }
                else if (ItemType == 2)
                {
                    GetResourcesItem_Shop.Add(item.Key, ItemBagTableData[item.Key]);
                }
                else if (ItemType == 3)
                {
                    SpeedUpItem_Shop.Add(item.Key, ItemBagTableData[item.Key]);
                }
                else if (ItemType == 4)
                {
                    WarItem_Shop.Add(item.Key, ItemBagTableData[item.Key]);
                }
                else if (ItemType == 5)
                {
                    valuableBoxItem_Shop.Add(item.Key, ItemBagTableData[item.Key]);
                }
                else if (ItemType == 6)
                {
                    magicBoxItem_Shop.Add(item.Key, ItemBagTableData[item.Key]);
                }
                else
                {
                    Debug.LogError("ItemType=" + ItemType);
                }
            }
            else
            {
                Debug.LogError("此商城道具，不在背包道具表中！" + item.Key);
            }
        }
    }

    /// <summary>
    /// 将table 表按类型抽离
    /// </summary>
    public void DisPoseBagTableByFuntType()
    {
        // Regroups every item_bag row under its funtype as a list of ItemInfo, in the table's
        // enumeration order, and rebuilds magic_box as it goes. GetItemObjList walks these groups.
        BagTable_ItemGroupByFuntType.Clear();
        ItemInfo item;
        magic_box.Clear();
        foreach (var itemTableRow in ItemBagTableData)
		{
            // A new ItemInfo is created per row with only Item_Id set; GetItemObjList reads
            // nothing else from these entries.
            item = new ItemInfo();
            item.Item_Id =  uint.Parse(itemTableRow.Key.ToString());
           string funtype = itemTableRow.Value["funtype"];
            // Rows with an empty funtype join no group, but the magic_box check below still sees
            // them.
            if (funtype != string.Empty)
            {
                if (BagTable_ItemGroupByFuntType.ContainsKey(funtype))
                {
                    BagTable_ItemGroupByFuntType[funtype].Add(item);
                }
                else
                {
                    List<ItemInfo> temItemInfo = new List<ItemInfo>();
                    temItemInfo.Add(item);
                    BagTable_ItemGroupByFuntType.Add(funtype, temItemInfo);
                }
            }

            if (funtype == funtype_magic_box)
            {
                magic_box.Add(uint.Parse(itemTableRow.Key.ToString()));
            }
		}
    }

    /// <summary>
    /// 清理数据
    /// </summary>
    public void DisposeBagData()
    {
        // Rebuilds the six bag buckets from ItemGroupInBag, choosing a bucket from the item_bag
        // row's "type" column (1 to 6). It runs after every successful item-list response,
        // whatever its type, and after a buy paid with costs_type 1.
        FunctionItem_Bag.Clear();
        GetResourcesItem_Bag.Clear();
        SpeedUpItem_Bag.Clear();
        WarItem_Bag.Clear();
        valuableBoxItem_Bag.Clear();
        magicBoxItem_Bag.Clear();
        if (ItemGroupInBag.Count > 0)
        {
            // Reorders ItemGroupInBag by ascending id before bucketing; SortLittleToBig rewrites
            // the dictionary in place.
            SortLittleToBig(ItemGroupInBag);
            foreach (var item in ItemGroupInBag)
            {
                string StrKey = item.Key.ToString();
                if (ItemBagTableData.ContainsKey(StrKey))
                {

                    Dictionary<string, string> dic = ItemBagTableData[StrKey];
                    int ItemType = int.Parse(dic[Fields_EquipTable_type]);

                    if (ItemType == 1)
                    {
                        FunctionItem_Bag.Add(StrKey, ItemBagTableData[StrKey]);
                    }
                    else if (ItemType == 2)
                    {
                        GetResourcesItem_Bag.Add(StrKey, ItemBagTableData[StrKey]);
                    }
                    else if (ItemType == 3)
                    {
                        SpeedUpItem_Bag.Add(StrKey, ItemBagTableData[StrKey]);
                    }
                    else if (ItemType == 4)
                    {
                        WarItem_Bag.Add(StrKey, ItemBagTableData[StrKey]);
                    }
                    else if (ItemType == 5)
                    {
                        valuableBoxItem_Bag.Add(StrKey, ItemBagTableData[StrKey]);
                    }
                    else if (ItemType == 6)
                    {
                        magicBoxItem_Bag.Add(StrKey, ItemBagTableData[StrKey]);
                    }
                    else
                    {
                        Debug.LogError("ItemType=" + ItemType);
                    }
                }
                else
                {
                    // Bag ids with no item_bag row are only warned about; they stay in
                    // ItemGroupInBag but are left out of every bucket.
                    Log.W("StrKey NoFind In Table" + StrKey);
                }
            }
        }
        else
        {
            Debug.Log("ItemGroup No data!");
        }
    }

    /// <summary>
    /// Copies the entries into a SortedDictionary (ascending uint keys), clears the dictionary
    /// passed in, and re-adds the entries in sorted order. For example, keys 30, 5 and 12 are
    /// re-added as 5, 12, 30. The parameter shadows the field of the same name, so whatever
    /// dictionary is passed is the one rewritten.
    /// </summary>
    public void SortLittleToBig(Dictionary<uint, ItemInfo> ItemGroupInBag)
    {
        SortItemGroupInBag.Clear();
        foreach (var item in ItemGroupInBag)
        {
            SortItemGroupInBag.Add(item.Key, item.Value);
        }
        ItemGroupInBag.Clear();

        foreach (var item in SortItemGroupInBag)
        {
            ItemGroupInBag.Add(item.Key, item.Value);
        }
    }

    void Awake()
    {
        // If more than one ItemMgr wakes, the last one to do so becomes Instance.
        Inst = this;
    }
    #endregion static

    /// <summary>
    /// 道具开放时间 ：以玩家等级来限制  true  开启   
    /// </summary>
    /// <param name="itemID"></param>
    /// <returns></returns>
    public bool AttainItemLv(uint itemID)
    {
        int PlayerLevel = DataMgr.Instance.UserData.Level;
        // Reads item_bag fresh from ConfigMgr rather than from ItemBagTableData. An id without a
        // row throws, and a blank player_level cell makes int.Parse throw. The method returns true
        // when the player level is at or above the row's player_level.
        int openLv = int.Parse(ConfigMgr.Instance.getTable("item_bag")[itemID.ToString()]["player_level"]);
        if (PlayerLevel >= openLv)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 商店道具开放时间  ： 以玩家等级限制  true  开启  
    /// </summary>
    /// <param name="itemID"></param>
    /// <returns></returns>
    public bool AttainItemShopLv(string itemID)
    {
        int PlayerLevel = DataMgr.Instance.UserData.Level;
        // Indexes ItemShopTableData directly, so an id that is not in the shop throws.
        // GetItemObjList checks ContainsKey before calling this.
        int openLv = int.Parse(ItemShopTableData[itemID]["player_level"]);
        if (PlayerLevel >= openLv)
        {
            return true;
        }
        return false;
    }

    public void Send_GetPlayerItem_Request(ItemMgr.ItemType type)
    {
        // Only a backpack request sets the flag. Requests for other types leave it alone, so a
        // backpack request that is still pending keeps it set.
        if (type == ItemMgr.ItemType.backpack)
        {
            IsRequestBP = true;
        }

        byte[] msg = null;
        c2s_getplayeritem_request request = new c2s_getplayeritem_request();
        request.type = (uint)type;

        msg = Serialize.GetProtocolBuffer<c2s_getplayeritem_request>(request);
        // Every list type goes out on message 3200 and returns to GetPlayerItem_Response, which
        // tells the kinds apart by response.type.
        NetMgr.Instance.SendMessageToGameSvr(3200, msg, new NetCall(GetPlayerItem_Response));
    }

    public void GetPlayerItem_Response(byte[] msg)
    {
        // On success, response.type selects which collection is replaced. Type 3 stores nothing
        // and instead raises the hero equipment list request. DisposeBagData then runs for every
        // successful response, and an error code opens a popup.
        s2c_getplayeritem_response response = Serialize.Gamelogic_Deserialize<s2c_getplayeritem_response>(msg);
        if (response.error_code == 0)
        {
            if (response.type == 1)
            {
                // The bag is emptied first, so items missing from this response disappear locally.
                ItemGroupInBag.Clear();

                for (int i = 0; i < response.ItemGroup.Count; i++)
                {
                    if (IsRequestBP)
                    {
                        logicItem.Add(response.ItemGroup[i].Item_Id);
                    }

                    if (!IsRequestBP && !logicItem.Contains(response.ItemGroup[i].Item_Id))
                    {
                        newGetItem.Add(response.ItemGroup[i].Item_Id);
                    }

                    // If one response lists the same id twice, the later entry replaces the
                    // earlier one here. The type 2, 4 and 6 branches use Add, which throws
                    // ArgumentException on a repeated id.
                    if (ItemGroupInBag.ContainsKey(response.ItemGroup[i].Item_Id))
                    {
                        ItemGroupInBag[response.ItemGroup[i].Item_Id] = response.ItemGroup[i];
                    }
                    else
                    {
                        ItemGroupInBag.Add(response.ItemGroup[i].Item_Id, response.ItemGroup[i]);
                    }
                }

                // The flag is reset only on the type-1 path, so the tab refresh fires once for
                // each flagged backpack reply.
                if (IsRequestBP)
                {
                    IsRequestBP = false;
                    EventSysteam.Raise_UpdateTab();// Tab 内按钮红点显示的问题
                }

            }
            else if (response.type == 2)
            {
                MaterialGroupInWarehouse.Clear();
                for (int i = 0; i < response.ItemGroup.Count; i++)
                {
                    MaterialGroupInWarehouse.Add(response.ItemGroup[i].Item_Id, response.ItemGroup[i]);
                }
            }
            else if (response.type == 3)
            {
                //直接申请英雄的列表，字段：装备列表
                EventSysteam.RaiseGetHeroEquipList();
            }
            else if (response.type == 4)
            {
                GemGroupInWarehouse.Clear();
                for (int i = 0; i < response.ItemGroup.Count; i++)
                {
                    GemGroupInWarehouse.Add(response.ItemGroup[i].Item_Id, response.ItemGroup[i]);
                }
            }
            else if (response.type == 6)
            {
                CardItem.Clear();
                for (int i = 0; i < response.ItemGroup.Count; i++)
                {
                    CardItem.Add(response.ItemGroup[i].Item_Id, response.ItemGroup[i]);
                }
            }
            else
            {
                Debug.LogError("No Find the type:" + response.type);
            }
            DisposeBagData();
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, response.error_code);
        }
    }

    /// <summary>
    /// Checks run in a fixed order: JudgeUseCondition, then IsIn_Bag against the local bag count,
    /// and only then the speed-up expression event and the send on 3202. For example, holding 2 and
    /// asking to use 3 shows the not-enough dialog without sending anything. The param default "{}"
    /// is an empty JSON object.
    /// </summary>
    public void UseItem_Request(uint item_id, uint usenum, string param = "{}")
    {
        if (JudgeUseCondition(item_id))
        {
            if (IsIn_Bag(item_id, usenum))
            {  
                // The second argument is 1 on this path and 2 in buyitem_use_Request.
                EventSysteam.RaiseAdvanceSpeedExpression(item_id, 1);
                byte[] msg = null;
                c2s_useitem_request request = new c2s_useitem_request();
                request.item_id = item_id;
                request.usenum = usenum;
                request.param = param;

                msg = Serialize.GetProtocolBuffer<c2s_useitem_request>(request);
                NetMgr.Instance.SendMessageToGameSvr(3202, msg, new NetCall(UseItem_Response));
            }
            else
            {
                UIMgr.Instance.PopupDialog(null, new string[]{I18N.T("alliance_administration_11_1"),I18N.T("research_16"),string.Format(I18N.T("prompt_info_48"),I18N.T("prompt_info_49"))});
            }
        }
        else
        {
            // When JudgeUseCondition refuses (it has already posted its own notice), the current
            // bag count is re-raised so listeners can restore their display.
            EventSysteam.RaiseNotifyItemUpdata(item_id, GetHaveCountByItemID_Bag(item_id));
        }
    }
 
    public void UseItem_Response(byte[] msg)
    {
        // On success, listeners receive the server's leftnum. Items whose item_bag type is 5
        // trigger refetches and the reward panel. Then follow the generic notice, handling for
        // specific ids, op_Item_Handle, the guide completion event and the relic popup hook. On
        // failure, RaiseUseItemFailure fires before the error popup.
        s2c_useitem_response response = Serialize.Gamelogic_Deserialize<s2c_useitem_response>(msg);

        if (response.error_code == 0)
        {
            // 客户端 展示 刷新
            EventSysteam.RaiseNotifyItemUpdata(response.item_id, response.leftnum);

            // IsShowResponsePanel indexes ItemBagTableData directly, so a used id with no item_bag
            // row throws here.
            if (IsShowResponsePanel(response.item_id))
            {
                // These three requests are answered separately. Only the backpack one sets
                // IsRequestBP, and each reply runs DisposeBagData.
                Send_GetPlayerItem_Request(ItemType.backpack);
                Send_GetPlayerItem_Request(ItemType.card);
                Send_GetPlayerItem_Request(ItemType.equipment);
                if (magic_box.Contains(response.item_id))      //法术宝箱不在此打开
                {
                    Log.E("打开的道具是法术宝箱！！！！！！！！！不应该从这里打开啊");
                }
                else
                {
                    // Parsing has to precede the dispatch, because the event carries ItemStrGroup
                    // itself.
                    ParseItemReturnJson(response.param);
                    EventMgr.Instance.DispatchEvent(new CoreEvent<List<ItemStrByItemUse>>(ECoreEventType.EID_ShowItemUseResponse, ItemStrGroup));
                }

            }

            UIMgr.Instance.AddMainUINotify(I18N.T("item_info_9"));

            // Used ids 100002 and 100003 also trigger an extra equipment list request.
            if (response.item_id == 100002 || response.item_id == 100003)
            {
                Send_GetPlayerItem_Request(ItemMgr.ItemType.equipment);
            }

            // Id 12003 re-requests hero data and raises the hero rename event, while 12001 raises
            // the role rename event. buyitem_use_Response repeats both checks.
            if (response.item_id == 12003)
            {
                HeroMgr.Instance.Send_c2s_get_hero_request();
                EventSysteam.Raise_Hero_Rename();
            }
            if (response.item_id == 12001)
            {
                EventSysteam.Raise_Role_Rename();
            }

            Op_Item_event();

            // Only for item id 14102, and only when the SDK instance is present, an event carrying
            // the id as a string is sent.
            if (FenvebexSDK.Instance && response.item_id == 14102)
            {
                FenvebexSDKExtend.SendEvent(FenvebexSDK.Instance, FenvebexEventType.CityTileClar, new string[]{response.item_id.ToString()},string.Empty);
            }

            // Completes waiting guide events keyed by the reply id 3203 and the used item id,
            // matching the Resp scheme described on CommonNotify.
            EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, new int[]{3203,(int)response.item_id});

            // Called for every successful use, with the item id and the server's param string.
            RelicsDataMgr.Instance.OpenHolyPop((int)response.item_id, response.param);
        }
        else
        {
            EventSysteam.RaiseUseItemFailure();
            UIMgr.Instance.PopupDialog(null, response.error_code);
        }

    }
    /// <summary>
    /// A single counter shared by the buy and buy-and-use requests. It starts at 10000 for each
    /// ItemMgr instance, so a first buy sends 10000 and a following buy-and-use sends 10001.
    /// </summary>
    private uint m_order_number = 10000;

    public void BuyItem_Request(uint costs_type, uint item_id, uint item_count,string extend="{}")
    {
        byte[] msg = null;
        c2s_buyitem_request request = new c2s_buyitem_request();
        request.order_number = m_order_number;
        request.costs_type = costs_type;
        request.item_id = item_id;
        request.item_count = item_count;
        request.extend = extend;

        msg = Serialize.GetProtocolBuffer<c2s_buyitem_request>(request);
        NetMgr.Instance.SendMessageToGameSvr(3210, msg, new NetCall(BuyItem_Response));
        // The increment comes after the send, so the request carries the value it had before
        // incrementing.
        m_order_number++;
    }
    public void BuyItem_Response(byte[] msg)
    {
        // Only costs_type 1 does anything on success: it rebuilds the bag buckets, shows a notice
        // and raises the count read from the local ItemGroupInBag. costs_type 2 and other values
        // take no action.
        s2c_buyitem_response response = Serialize.Gamelogic_Deserialize<s2c_buyitem_response>(msg);
        if (response.error_code == 0)
        {
            if (response.costs_type == 1)
            {
                DisposeBagData();
                UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_24"));
                EventSysteam.RaiseNotifyItemUpdata(response.item_id, GetHaveCountByItemID_Bag(response.item_id));
            }
            else if (response.costs_type == 2)
            {

            }

        }
        else
        {
            UIMgr.Instance.PopupDialog(null, response.error_code);
        }
    }

    public void buyitem_use_Request(uint costs_type, uint item_id, uint item_count, string param = "{}")
    {
        // Unlike UseItem_Request there is no bag-count check, only JudgeUseCondition. When that
        // check refuses, nothing is sent and no count update is raised here.
        if (JudgeUseCondition(item_id))
        {
            EventSysteam.RaiseAdvanceSpeedExpression(item_id, 2);
            byte[] msg = null;
            c2s_buyitem_use_request request = new c2s_buyitem_use_request();
            request.order_number = m_order_number;
            request.costs_type = costs_type;
            request.item_id = item_id;
            request.usenum = item_count;
            request.param = param;

            msg = Serialize.GetProtocolBuffer<c2s_buyitem_use_request>(request);
            NetMgr.Instance.SendMessageToGameSvr(3212, msg, new NetCall(buyitem_use_Response));
            m_order_number++;
        }
    }
    void buyitem_use_Response(byte[] msg)
    {
        // Success handling mirrors part of UseItem_Response: a notice, the 12003 and 12001 rename
        // handling, op_Item_Handle and the 14102 SDK event. It also dispatches the whole response
        // in EID_UpdateRes, but makes no inventory refetch and raises no guide completion event.
        s2c_buyitem_use_response response = Serialize.Gamelogic_Deserialize<s2c_buyitem_use_response>(msg);
        if (response.error_code == 0)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_25"));
            if (response.item_id == 12003)
            {
                HeroMgr.Instance.Send_c2s_get_hero_request();
                EventSysteam.Raise_Hero_Rename();
            }
            if (response.item_id == 12001)
            {
                EventSysteam.Raise_Role_Rename();
            }

            EventMgr.Instance.DispatchEvent(new CoreEvent<s2c_buyitem_use_response>(ECoreEventType.EID_UpdateRes, response));//执行缩短时间任务

            Op_Item_event();

            if (FenvebexSDK.Instance && response.item_id == 14102)
            {
                FenvebexSDKExtend.SendEvent(FenvebexSDK.Instance, FenvebexEventType.CityTileClar, new string[]{response.item_id.ToString()},string.Empty);
            }
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, response.error_code);
        }
    }
    #region get key_name ,Type
    /// <summary>
    ///  通过道具的id 得到  Icon 
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="Type"></param>
    /// <returns></returns>
    public string GetIconResByID(uint ItemID, uint Type)
    {
        // Type 1 looks in item_bag behind a ContainsKey guard, so a missing id returns an empty
        // string. Types 2 and 3 index item_material and item_equipment directly and throw for
        // missing ids. Type 4 and any other value return an empty string.
        string Icon = string.Empty;
        if (Type == 1)
        {
            if (ItemBagTableData.ContainsKey(ItemID.ToString()))
            {
                foreach (var item in ItemBagTableData[ItemID.ToString()])
                {
                    if (item.Key == Fields_EquipTable_icon)
                    {
                        Icon = item.Value;
                    }
                }
            }
        }
        else if (Type == 2)
        {
            Icon = ConfigMgr.Instance.getTable("item_material")[ItemID.ToString()][Fields_EquipTable_icon];
        }
        else if (Type == 3)
        {
            Icon = ConfigMgr.Instance.getTable("item_equipment")[ItemID.ToString()][Fields_EquipTable_icon];
        }
        else if (Type == 4)
        {
        }
        return Icon;
    }

    public string GetQualityByID(uint ItemID, uint Type)
    {
        // Type 1 returns the item_bag "rare" value, type 2 returns item_material "quality", and
        // type 3 parses item_equipment "rare" as a uint and maps it through Utils.GetEquipQ. Any
        // other type returns an empty string.
        if (Type == 1)
        {
            return FGetTableValue.Get_item_bag_Str(ItemID, "rare");
        }
        else if (Type == 2)
        {
            return ConfigMgr.Instance.getValue(ItemID, "quality", "item_material");
        }
        else if (Type == 3)
        {
            return Utils.GetEquipQ(uint.Parse(ConfigMgr.Instance.getValue(ItemID, "rare", "item_equipment")));
        }
        else
        { return string.Empty; }
    }

    /// <summary>
    /// 通过道具的Id 得到 Name及其Type
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="Type"></param>
    /// <returns></returns>
    public string GetItemNameByID(uint ItemID, uint Type)
    {
        // Types 1 and 3 take the raw key_name and translate it once at the end. An unknown id
        // under type 1, or type 4 or any other value, translates an empty key.
        string ItemName = string.Empty;
        if (Type == 1)
        {
            if (ItemBagTableData.ContainsKey(ItemID.ToString()))
            {
                foreach (var item in ItemBagTableData[ItemID.ToString()])
                {
                    if (item.Key == Fields_EquipTable_key_name)
                    {
                        ItemName = item.Value;
                    }
                }
            }
        }
        else if (Type == 2)
        {
            // For materials, the translated key_name is a format template filled with the "lv"
            // column and returned without a second translation. For example, a template "Ore {0}"
            // with lv 3 yields "Ore 3".
            ItemName = string.Format(I18N.T(ConfigMgr.Instance.getValue(ItemID, Fields_EquipTable_key_name, "item_material")), ConfigMgr.Instance.getValue(ItemID, "lv", "item_material"));
            return ItemName;
        }
        else if (Type == 3)
        {
            ItemName = ConfigMgr.Instance.getTable("item_equipment")[ItemID.ToString()][Fields_EquipTable_key_name];
        }
        else if (Type == 4)
        {
        }

        return I18N.T(ItemName);

    }


    /// <summary>
    /// 可用通过输入表名得到key_name的值
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="_table"></param>
    /// <returns></returns>
    public string GetItemNameByID_TableName(uint ItemID, string _table)
    {
        // Maps a table name to the type codes used by GetItemNameByID: item_bag gives 1,
        // item_material gives 2, item_equipment gives 3. Any other name leaves Type at 0, which
        // matches no branch there.
        uint Type = 0;

        switch (_table)
        {
            case "item_bag":
                Type = 1;
                break;
            case "item_equipment":
                Type = 3;
                break;
            case "item_material":
                Type = 2;
                break;
            default: break;
        }

        return GetItemNameByID(ItemID, Type);
    }

    public string GetInfobyItemID(uint ItemID)
    {
        string key = string.Empty;
        return key;
    }
    public bool IsShowResponsePanel(uint ItemID)
    {
        // True only when the item_bag row's type column is 5. An id without a row throws
        // KeyNotFoundException.
        Dictionary<string, string> dic = ItemBagTableData[ItemID.ToString()];
        int ItemType = int.Parse(dic[Fields_EquipTable_type]);
        if (ItemType == 5)
        {
            return true;
        }
        return false;
    }

    #endregion get name ,Type


    public bool IsIn_Bag(uint itemID, uint itemCount)
    {
        // True only if the id is in the bag and its count is at least itemCount. An absent id
        // gives false even when itemCount is 0.
        if (ItemGroupInBag.ContainsKey(itemID))
        {
            if (ItemGroupInBag[itemID].Item_count >= itemCount)
            {
                return true;
            }
            return false;
        }
        return false;
    }
    /// <summary>
    /// 得到持有量并展示
    /// </summary>
    /// <param name="ItemID"></param>
    /// <returns></returns>
    public uint GetHaveCountByItemID_Bag(uint ItemID)
    {
        // Ids not in the bag report 0.
        if (ItemGroupInBag.ContainsKey(ItemID))
        {
            return ItemGroupInBag[ItemID].Item_count;
        }
        return 0;
    }

    /// <summary>
    /// 得到卡牌道具的数量
    /// </summary>
    /// <param name="ItemID"></param>
    /// <returns></returns>
    public int GetHaveCountByItemID_CardItem(uint ItemID)
    {
        if (CardItem.ContainsKey(ItemID))
        {
            // Ids not in CardItem report 0.
            return (int)CardItem[ItemID].Item_count;
        }
        return 0;
    }
    /// <summary>
    /// 改变卡牌数量
    /// </summary>
    public void ChangeCountByItemID_CardItem(uint ItemID, uint _num)
    {
        // Subtracts _num from the stored ItemInfo's count in place, and ids not in CardItem are
        // ignored. The change lasts until the next type-6 list response replaces CardItem.
        if (CardItem.ContainsKey(ItemID))
        {
           CardItem[ItemID].Item_count -= _num;
        }
    }

    public int GetHaveCountByItemID_MagicBox(uint ItemID)
    {
        // Counts the entries in magic_box equal to ItemID. Because magic_box is built from unique
        // item_bag keys, the result is 0 or 1.
        int num = 0;
        for (int i = 0, length = magic_box.Count; i < length; i++)
        {
            if (magic_box[i] == ItemID)
            {
                num++;
            }
        }
        return num;
    }

    public uint ParseEquipRrtonJson(string property)
    {
        string parseStr = property;
        // Expects a JSON object with an "item_id" field; its text form is parsed as a uint. For
        // example, {"item_id":501} returns 501.
        JsonData jd = JsonMapper.ToObject(parseStr);
        uint Equip = uint.Parse(jd["item_id"].ToString());
        return Equip;
    }
    public void ParseItemReturnJson(string parse)
    {
        // Expects a JSON array with one object per reward. Each element adds exactly one entry to
        // ItemStrGroup, keeping its raw "ItemType" string in Type.
        ItemStrGroup.Clear();
        ItemStrByItemUse temStruct;
        JsonData jd = JsonMapper.ToObject(parse);

        for (int i = 0; i < jd.Count; i++)
        {
            temStruct = new ItemStrByItemUse();
            string itemType = jd[i]["ItemType"].ToString();
            temStruct.Type = itemType;
            //　ItemType   1  物品, 2 装备, 3 资源(res_1/2/3/4)，4 兵（士兵无用）, 5 预备役（预备役无用）, 6材料;  7直接打开神殿
            switch (itemType)
            {
                case "item":
                    temStruct.ItemType = ItemType.backpack;
                    temStruct.ItemId = uint.Parse(jd[i]["Item"].ToString());
                    temStruct.ItemCount = uint.Parse(jd[i]["Count"].ToString());
                    break;
                case "equip":
                    temStruct.ItemType = ItemType.equipment;
                    temStruct.ItemId = uint.Parse(jd[i]["Item"].ToString());
                    temStruct.ItemCount = uint.Parse(jd[i]["Count"].ToString());
                    break;
                case "res":
                    temStruct.ItemType = ItemType.backpack;
                    temStruct.ItemId = uint.Parse(jd[i]["Item"].ToString());
                    temStruct.ItemCount = uint.Parse(jd[i]["Count"].ToString());
                    break;
                case "army":
                    temStruct.ItemType = ItemType.backpack;
                    temStruct.ItemId = uint.Parse(jd[i]["Item"].ToString());
                    temStruct.ItemCount = uint.Parse(jd[i]["Count"].ToString());
                    break;
                case "reserve":
                    temStruct.ItemType = ItemType.backpack;
                    temStruct.ItemId = uint.Parse(jd[i]["Item"].ToString());
                    temStruct.ItemCount = uint.Parse(jd[i]["Count"].ToString());
                    break;
                case "material":
                    temStruct.ItemType = ItemType.material;
                    temStruct.ItemId = uint.Parse(jd[i]["Item"].ToString());
                    temStruct.ItemCount = uint.Parse(jd[i]["Count"].ToString());
                    break;
                case "sacGod":
                    break;
                default:
                    break;
            }

            ItemStrGroup.Add(temStruct);
        }
    }

    public ItemType GetItemTypeByType(string type)
    {
        // res, army and item give backpack, equip gives equipment, and material gives material.
        // Anything else, reserve included, falls back to backpack; ParseItemReturnJson instead
        // maps reserve to backpack and leaves unknown kinds at 0.
        ItemType ItemType = ItemType.backpack;
        switch (type)
        {
            case "res": ItemType = ItemType.backpack;
                break;
            case "army": ItemType = ItemType.backpack;
                break;
            case "item": ItemType = ItemType.backpack;
                break;
            case "equip": ItemType = ItemType.equipment;
                break;
            case "material": ItemType = ItemType.material;
                break;
            default:
                break;
        }
        return ItemType;
    }
    public struct ItemStrByItemUse
    {
        public ItemType ItemType;
        public uint ItemId;
        public uint ItemCount;
        public string Value;
        public string Type;
    }
   #region  Item封装
    public void GetItemRes()
    {
        // The template arrives through the ItemCommonFunc callback. GetItemObjList depends on
        // commonItem being set by then.
        AssetsMgr.Instance.GetAsset(ItemCommonFunc, "ui.ab", new string[] { CommonItem });
    }

    void ItemCommonFunc(List<GameObject> gos)
    {
        // An empty asset list leaves commonItem unchanged.
        if (gos.Count < 1)
        {
            return;
        }
        commonItem = gos[0];
        // The template is placed under the kingdom scene's effect root and kept inactive, so only
        // its clones, which GetItemObjList activates, are shown.
        UnityEngineExtends.SetSafeActive_Parent(commonItem, false, KindomSceneMgr.Instance.m_EffectRoot);
        commonItem.SetActive(false);
    }
    public List<UIItem> GetItemObjList(string Funtype, UIGrid ItemParent, string param = "{}", string TipInfo = "")
    {
        
        // Clear only empties the shared list; rows created by earlier calls remain under their
        // parents, and removing them is up to the caller. An unknown Funtype logs an error and
        // returns this list empty.
        UIItemGroup.Clear();
        if (BagTable_ItemGroupByFuntType.ContainsKey(Funtype))
        {
            for (int i = 0; i < BagTable_ItemGroupByFuntType[Funtype].Count; i++)
            {
                uint ItemId = BagTable_ItemGroupByFuntType[Funtype][i].Item_Id;
                // Owned items get a row with the use button. Items that are not owned get a buy
                // row only when they are sold and unlocked, and any other item is skipped. For
                // example, an unowned id with no item_shop row produces no row.
                if (ItemGroupInBag.ContainsKey(BagTable_ItemGroupByFuntType[Funtype][i].Item_Id))
                {
                    GameObject temp = Instantiate(commonItem) as GameObject;
                    if (!temp)
                    {
                        // If cloning fails, the method returns null, abandoning the rows already
                        // created in this call.
                        return null;
                    }
                    temp.transform.SetParent(ItemParent.transform, false);
                    temp.SetActive(true);
                    temp.GetComponent<UIItem>().m_ItemType = 1;
                    uint ID = BagTable_ItemGroupByFuntType[Funtype][i].Item_Id;
                    temp.name = ID.ToString();
                    temp.GetComponent<UIItem>().ItemID = ID;
                    temp.GetComponent<UIItem>().param = param;
                    temp.GetComponent<UIItem>().TipInfo = TipInfo;
                    temp.GetComponent<UIItem>().Icon.spriteName = ItemBagTableData[ID.ToString()][Fields_EquipTable_icon];
                    temp.GetComponent<UIItem>().Side.spriteName = Utils.GetQ(ItemBagTableData[ID.ToString()]["rare"]);
                    Utils.CreateItemCount(temp.GetComponent<UIItem>().Side, ItemBagTableData[ID.ToString()], false);
                    temp.GetComponent<UIItem>().NameLable.text = I18N.T(ItemBagTableData[ID.ToString()][Fields_EquipTable_key_name]);
                    temp.GetComponent<UIItem>().InfoLable.text = I18N.T(ItemBagTableData[ID.ToString()]["key_description"]);
                    uint num = Instance.GetHaveCountByItemID_Bag(ID);
                    temp.GetComponent<UIItem>().Num.text = num.ToString();



                    #region 价格
                    temp.GetComponent<UIItem>().IsButtonChangeTypeMark = 1;
                    temp.GetComponent<UIItem>().UseButton.SetActive(true);
                    // Ids that are not in the shop keep the template's price text. N0 adds digit
                    // grouping, so 12500 becomes "12,500" under a culture that groups with commas.
                    if (Itempricegold.ContainsKey(ID.ToString()))
                    {
                        int Price = Instance.Itempricegold[ID.ToString()];
                        temp.GetComponent<UIItem>().pricegold.text = string.Format("{0:N0}", Price);
                    }
                    temp.GetComponent<UIItem>().BuyButton.SetActive(false);
                    temp.GetComponent<UIItem>().InfoButton.SetActive(false);
                    #endregion 价格
                    // The && short-circuits, so AttainItemShopLv is only called for ids that have
                    // a shop row and cannot throw here.
                    if (ItemShopTableData.ContainsKey(ItemId.ToString()) && AttainItemShopLv(ItemId.ToString()))
                    {
                        temp.GetComponent<UIItem>().IsCanByInShoe = 1;
                    }
                    else
                    {
                        temp.GetComponent<UIItem>().IsCanByInShoe = 0;
                    }

                    // Anchors the row horizontally to the enclosing UIPanel with insets of 10 on
                    // each side. Clearing the top and bottom targets then leaves vertical
                    // placement to the UIGrid.
                    temp.GetComponent<UIWidget>().SetAnchor(ItemParent.GetComponentInParent<UIPanel>().gameObject, 10, 0, -10, 0);
                    temp.GetComponent<UIWidget>().topAnchor.target = null;
                    temp.GetComponent<UIWidget>().bottomAnchor.target = null;
                    UIItemGroup.Add(temp.GetComponent<UIItem>());
                }
                else
                {
                    //如果是可以购买的道具
                    if (ItemShopTableData.ContainsKey(BagTable_ItemGroupByFuntType[Funtype][i].Item_Id.ToString()) && AttainItemShopLv(ItemId.ToString()))
                    {
                        // Same setup as the owned branch, except that the buy button replaces the
                        // use button and IsBuyAndUse is set to 1.
                        GameObject temp = Instantiate(commonItem) as GameObject;
                        if (!temp)
                        {
                            return null;
                        }
                        temp.transform.SetParent(ItemParent.transform, false);
                        temp.SetActive(true);
                        temp.GetComponent<UIItem>().m_ItemType = 1;
                        uint ID = BagTable_ItemGroupByFuntType[Funtype][i].Item_Id;
                        temp.name = ID.ToString();
                        temp.GetComponent<UIItem>().ItemID = ID;
                        temp.GetComponent<UIItem>().param = param;
                        temp.GetComponent<UIItem>().TipInfo = TipInfo;
                        temp.GetComponent<UIItem>().Icon.spriteName = ItemBagTableData[ID.ToString()][Fields_EquipTable_icon];
                        temp.GetComponent<UIItem>().Side.spriteName = Utils.GetQ(ItemBagTableData[ID.ToString()]["rare"]);
                        Utils.CreateItemCount(temp.GetComponent<UIItem>().Side, ItemBagTableData[ID.ToString()], false);
                        temp.GetComponent<UIItem>().NameLable.text = I18N.T(ItemBagTableData[ID.ToString()][Fields_EquipTable_key_name]);
                        temp.GetComponent<UIItem>().InfoLable.text = I18N.T(ItemBagTableData[ID.ToString()]["key_description"]);

                        uint num = Instance.GetHaveCountByItemID_Bag(ID);
                        temp.GetComponent<UIItem>().Num.text = num.ToString();
                        temp.GetComponent<UIItem>().UseButton.SetActive(false);
                        temp.GetComponent<UIItem>().BuyButton.SetActive(true);
                        temp.GetComponent<UIItem>().InfoButton.SetActive(false);
                        temp.GetComponent<UIItem>().IsBuyAndUse = 1;

                        #region 价格
                        if (Itempricegold.ContainsKey(ID.ToString()))
                        {
                            int Price = Instance.Itempricegold[ID.ToString()];
                            temp.GetComponent<UIItem>().pricegold.text = string.Format("{0:N0}", Price);
                        }
                        #endregion 价格

                        UIItemGroup.Add(temp.GetComponent<UIItem>());

                        temp.GetComponent<UIWidget>().SetAnchor(ItemParent.GetComponentInParent<UIPanel>().gameObject, 10, 0, -10, 0);
                        temp.GetComponent<UIWidget>().topAnchor.target = null;
                        temp.GetComponent<UIWidget>().bottomAnchor.target = null;
                    }
                }
            }
            // Asks the grid to lay out the newly parented rows.
            ItemParent.repositionNow = true;
        }
        else
        {
            Debug.LogError("No find thie Funtype:" + Funtype);
        }

        return UIItemGroup;
    }
    #endregion

    public bool JudgeUseCondition(uint item_id)
    {
        // Reads item_bag from ConfigMgr, so an id without a row throws. Only funtype res_7 is
        // gated: use is refused, with the hero_energy_full notice, when the current hero points
        // reach the store limit. For example, CurrentNum 100 with StoreNum 100 refuses, while 99
        // allows.
        string funtype = ConfigMgr.Instance.getTable("item_bag")[item_id.ToString()]["funtype"];
        if (funtype == funtype_res_7)
        {
            if ((int)DataMgr.Instance.UserData.HeroPoint.CurrentNum >= DataMgr.Instance.UserData.HeroPoint.StoreNum)
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("hero_energy_full"));
                return false;
            }
            else
            {
                return true;
            }
        }
        else
        {
            return true;
        }
    }

    public uint GetWarehouseMaterialNum(uint materiaId)
    {
        uint materialNum = 0;
        ItemInfo item;
        // Materials not in the warehouse report 0.
        if (MaterialGroupInWarehouse.TryGetValue(materiaId, out item))
        {
            materialNum = item.Item_count;
        }
        return materialNum;
    }


    public static void Op_Item_event()
    {
        // The null check skips the call when nothing has subscribed, since invoking a null
        // delegate throws.
        if (op_Item_Handle != null)
        {
            op_Item_Handle();
        }
    }

}
