/*
 * Builds the string tables that town hall views read, and keeps per-castle buff data received from
 * the game server. GetAndRechangeData fills InfoGroup with army and resource summaries for the
 * current castle. The GetAadRechangeSecond_* methods each fill one detail group with totals plus
 * one row per producing building. Send_GetAttr_Request asks the server how each resource speed is
 * made up, and the reply writes those parts into the "adding" dictionaries of the detail groups.
 * The inner dictionaries are reused instances, cleared and refilled in place, so a group that was
 * built earlier sees later changes to them.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using proto.new_message;

public class TownHallMgr : MonoBehaviour {
    /// <summary>
    /// Outer keys of InfoGroup: GetAndRechangeData adds one inner dictionary under each of these
    /// seven, with the army dictionary first and then the six resources.
    /// </summary>
    public const string armyType = "armyType";
    public const string res_food = "res_food";
    public const string res_wood = "res_wood";
    public const string res_stone = "res_stone";
    public const string res_iron = "res_iron";
    public const string res_silver = "res_silver";
    public const string res_culture = "res_culture";
    /// <summary>
    /// Row keys of the army dictionaries. The same key is used in InfoGroup's army dictionary, in
    /// Second_army_Info and in Second_reinforcements, so a given row has the same key in every
    /// view.
    /// </summary>
    const string armyfield_haveCount = "btn_city_management_13";
    const string armyfield_serviceMaxCount = "btn_city_management_14";
    const string armyfield_marchQueue = "btn_city_management_15";
    const string armyfield_goutCount = "btn_city_management_16";
    const string armyfield_reinforcementsCount = "btn_city_management_17";
    const string armyfield_reinforcementsMaxCount = "btn_city_management_18";
    /// <summary>
    /// Row keys shared by the food, wood, stone, iron and silver dictionaries; culture uses the
    /// last three keys here instead, because its rows are current amount, output and a percentage.
    /// </summary>
    const string ResComon_haveCount = "btn_city_management_20";
    const string ResComon_MaxCount = "btn_city_management_22";
    const string ResComon_addSpeed = "btn_city_management_21";
    const string ResComon_cost = "btn_city_management_23";
    const string ResComon_haveCulture = "system_8";
    const string ResComon_cultureAdd = "system_9";
    const string ResComon_cultureAddSpeed = "system_10";
    /// <summary>
    /// Outer keys of Second_armyInfoGroup, one for each of the four dictionaries that
    /// GetAadRechangeSecond_ArmyInfo builds.
    /// </summary>
    public const string army_Info = "btn_city_management_army_1";
    public const string my_army = "btn_city_management_army_15";
    public const string my_reinforcements = "btn_city_management_army_16";
    public const string my_hospital = "btn_city_management_army_17";
    /// <summary>
    /// Row keys written only into Second_army_Info, next to the shared army keys above.
    /// </summary>
    const string armyfield_reserveservice = "btn_city_management_army_4";
    const string maxFreeweight = "btn_city_management_army_7";
    const string trap = "btn_city_management_army_9";
    const string maxtrap = "btn_city_management_army_10";
    const string wounded = "btn_city_management_army_13";
    const string maxwounded = "btn_city_management_army_14";
    /// <summary>
    /// Outer keys for the "adding" half of each Second_*InfoGroup, which holds that resource's
    /// totals and the parts written by RechangeAttrInfo.
    /// </summary>
    public const string addingfood = "btn_city_management_res_21";
    public const string addingwood = "btn_city_management_res_22";
    public const string addingstone = "btn_city_management_res_23";
    public const string addingiron = "btn_city_management_res_24";
    public const string addingsilver = "btn_city_management_res_25";
    public const string addingculture = "system_11";
    /// <summary>
    /// Outer keys for the per-building half of each Second_*InfoGroup.
    /// </summary>
    public const string food_worksite = "btn_city_management_res_13";
    public const string wood_worksite = "btn_city_management_res_14";
    public const string stone_worksite = "btn_city_management_res_15";
    public const string iron_worksite = "btn_city_management_res_16";
    public const string silver_worksite = "btn_city_management_res_17";
    public const string culture_worksite = "64";
    /// <summary>
    /// Row keys that RechangeAttrInfo writes into the Second_*_Adding dictionaries, chosen by the
    /// comprise type: 0 hero, 1 tec, 2 buff, 3 system, 4 vip.
    /// </summary>
    const string addingTec = "btn_city_management_res_6";
    const string addingHero = "btn_city_management_res_7";
    const string addingSystem = "btn_city_management_res_8";
    const string addingRace = "btn_city_management_res_9";
    const string addingBuff = "btn_city_management_res_10";
    const string addingVip = "btn_city_management_res_11";
    const string addingAll = "btn_city_management_res_12";
    /// <summary>
    /// Attribute names sent in the comprise request and matched against attr_name in the reply, one
    /// for each resource.
    /// </summary>
    const string attrName_food_speed = "food_speed";
    const string attrName_wood_speed = "wood_speed";
    const string attrName_stone_speed = "stone_speed";
    const string attrName_iron_speed = "iron_speed";
    const string attrName_silver_speed = "silver_speed";
    const string attrName_culture_speed = "culture_speed";
    /// <summary>
    /// Set in Awake; last Awake wins if more than one instance exists, and Instance returns null
    /// before any Awake has run.
    /// </summary>
    static TownHallMgr Inst;
    /// <summary>
    /// Shared castle state. GetAndRechangeData and GetAadRechangeSecond_ArmyInfo reload it for
    /// DataMgr.CCastleGuid, and the comprise request loads it only when it is null. The other
    /// detail methods, the magic request and the reply guard read it as it was last set, so one of
    /// those loaders must run first.
    /// </summary>
    public UserCastleInfo Castle;
    /// <summary>
    /// Holds op_type from the most recent self-magic reply; it is overwritten on each reply,
    /// whichever castle that reply is for.
    /// </summary>
    public int op_type = 0;
    /// <summary>
    /// Outer table of the summary view, reached through the InfoGroup property.
    /// </summary>
    private Dictionary<string, Dictionary<string, string>> _InfoGroup =
        new Dictionary<string, Dictionary<string, string>>();
    /// <summary>
    /// Summary inner dictionaries. They are cleared and refilled, never replaced, so InfoGroup
    /// holds the same instances after every refresh.
    /// </summary>
    private Dictionary<string, string> army_fieldInfo = new Dictionary<string, string>();
    private Dictionary<string, string> res_food_fieldInfo = new Dictionary<string, string>();
    private Dictionary<string, string> res_wood_fieldInfo = new Dictionary<string, string>();
    private Dictionary<string, string> res_stone_fieldInfo = new Dictionary<string, string>();
    private Dictionary<string, string> res_iron_fieldInfo = new Dictionary<string, string>();
    private Dictionary<string, string> res_silver_fieldInfo = new Dictionary<string, string>();
    private Dictionary<string, string> res_culture_fieldInfo = new Dictionary<string, string>();
    /// <summary>
    /// Public field that is also exposed through the Second_armyInfoGroup property; both names
    /// refer to the same dictionary.
    /// </summary>
    public Dictionary<string, Dictionary<string, string>> _Second_armyInfoGroup =
        new Dictionary<string, Dictionary<string, string>>();
    private Dictionary<string, string> Second_army_Info = new Dictionary<string, string>();
    private Dictionary<string, string> Second_army = new Dictionary<string, string>();
    private Dictionary<string, string> Second_reinforcements = new Dictionary<string, string>();
    private Dictionary<string, string> Second_hospital = new Dictionary<string, string>();
    /// <summary>
    /// Food detail view: an "adding" dictionary with totals and speed parts, and a worksite
    /// dictionary with one row per building.
    /// </summary>
    public Dictionary<string, Dictionary<string, string>> Second_foodInfoGroup =
        new Dictionary<string, Dictionary<string, string>>();
    private Dictionary<string, string> Second_food_Adding = new Dictionary<string, string>();
    private Dictionary<string, string> Second_food_Have = new Dictionary<string, string>();
    public Dictionary<string, Dictionary<string, string>> Second_woodInfoGroup =
        new Dictionary<string, Dictionary<string, string>>();
    private Dictionary<string, string> Second_wood_Adding = new Dictionary<string, string>();
    private Dictionary<string, string> Second_wood_Have = new Dictionary<string, string>();
    public Dictionary<string, Dictionary<string, string>> Second_stoneInfoGroup =
        new Dictionary<string, Dictionary<string, string>>();
    private Dictionary<string, string> Second_stone_Adding = new Dictionary<string, string>();
    private Dictionary<string, string> Second_stone_Have = new Dictionary<string, string>();
    public Dictionary<string, Dictionary<string, string>> Second_ironInfoGroup =
        new Dictionary<string, Dictionary<string, string>>();
    private Dictionary<string, string> Second_iron_Adding = new Dictionary<string, string>();
    private Dictionary<string, string> Second_iron_Have = new Dictionary<string, string>();
    public Dictionary<string, Dictionary<string, string>> Second_silverInfoGroup =
        new Dictionary<string, Dictionary<string, string>>();
    private Dictionary<string, string> Second_silver_Adding = new Dictionary<string, string>();
    private Dictionary<string, string> Second_silver_Have = new Dictionary<string, string>();
    public Dictionary<string, Dictionary<string, string>> Second_cultureInfoGroup =
        new Dictionary<string, Dictionary<string, string>>();
    private Dictionary<string, string> Second_culture_Adding = new Dictionary<string, string>();
    private Dictionary<string, string> Second_culture_Have = new Dictionary<string, string>();
    /// <summary>
    /// Reused name list for the comprise request; it is cleared before each send.
    /// </summary>
    List<string> m_attr_name = new List<string>();
    /// <summary>
    /// Attribute list from the latest matching comprise reply; RechangeAttrInfo reads it right
    /// after it is replaced.
    /// </summary>
    public List<AttrData> m_AttrData = new List<AttrData>();
    /// <summary>
    /// Value type, so the dictionary below stores a copy; to change an entry, a whole new value has
    /// to be assigned.
    /// </summary>
    public struct SelfBuffInfo {
        public uint buff_id;
        public int left_time;
    }
    /// <summary>
    /// Latest self-magic buff for each castle, keyed by the castle_id in the reply.
    /// </summary>
    public Dictionary<uint, SelfBuffInfo> SelfBuffByCityIDGroup = new Dictionary<uint, SelfBuffInfo>();
    /// <summary>
    /// The setter swaps the outer table. GetAndRechangeData clears and fills through this property,
    /// so it works on whichever dictionary was last assigned.
    /// </summary>
    public Dictionary<string, Dictionary<string, string>> InfoGroup {
        get {
            return _InfoGroup;
        }

        set {
            _InfoGroup = value;
        }
    }
    public Dictionary<string, Dictionary<string, string>> Second_armyInfoGroup {
        get {
            return _Second_armyInfoGroup;
        }

        set {
            _Second_armyInfoGroup = value;
        }
    }
    public static TownHallMgr Instance {
        get {
            return Inst;
        }
    }
    /// <summary>
    /// Registers this component as the shared instance when Unity first loads it.
    /// </summary>
    private void Awake() {
        Inst = this;
    }
    /// <summary>
    /// Rebuilds the summary view for the current castle. Each inner dictionary gets fresh rows, and
    /// then all seven are added to InfoGroup under the type keys.
    /// </summary>
    public void GetAndRechangeData() {
        // Dictionary.Add throws on a key that is already present, so every table has to be emptied
        // before the Add calls below.
        InfoGroup.Clear();

        army_fieldInfo.Clear();

        res_food_fieldInfo.Clear();

        res_wood_fieldInfo.Clear();

        res_stone_fieldInfo.Clear();

        res_iron_fieldInfo.Clear();

        res_silver_fieldInfo.Clear();

        res_culture_fieldInfo.Clear();
        // Reloads Castle, so this method does not rely on any earlier call to set it.
        Castle = DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid);
        // N0 gives group separators and no decimals under the current culture, for example 1234567
        // becomes "1,234,567" with en-US.
        string have_count = string.Format("{0:N0}", reserveServiceMgr.Instance.AllCity_army_CountByCityID[(int)DataMgr.CCastleGuid]);
        string serviceMaxCount = string.Format("{0:N0}", Castle.TroopMaxNum);
        // The current count is the number of UI bars in the March time queue. With 2 bars and a
        // maximum of 3, the row reads "2/3".
        int nowMarchQueueCount = Castle.GetTimeQueue(TimeQueueType.March).UIBars.Count;
        int maxMarchQueueCount = Castle.GetQueueMaxNum(TimeQueueType.March);
        string serviceMarchQueue =string.Format("{0:N0}/{1:N0}", nowMarchQueueCount,maxMarchQueueCount);
        string serviceGoutCount = string.Format("{0:N0}", Castle.MaxMarchCount);
        // Reinforcement values use plain ToString, so they have no group separators.
        string armyfield_ReinforcementsCount = Castle.Cur_Aid.ToString();
        string armyfield_ReinforcementsMaxCount = Castle.MAX_AID_CAP.ToString();
        army_fieldInfo.Add(armyfield_haveCount, have_count);
        army_fieldInfo.Add(armyfield_serviceMaxCount, serviceMaxCount);
        army_fieldInfo.Add(armyfield_marchQueue, serviceMarchQueue);
        army_fieldInfo.Add(armyfield_goutCount, serviceGoutCount);
        army_fieldInfo.Add(armyfield_reinforcementsCount, armyfield_ReinforcementsCount);
        army_fieldInfo.Add(armyfield_reinforcementsMaxCount, armyfield_ReinforcementsMaxCount);

        // Food is the only resource here with four rows, because it also shows the hourly expense;
        // each value gets a "/h" suffix, so an output of 5000 becomes "5,000/h".
        string haveCount_food = string.Format("{0:N0}", Castle.Res_food.CurrentNum);
        string haveMaxCount_food = string.Format("{0:N0}", Castle.Res_food.StoreNum);
        string maxSpeed_food = string.Format("{0:N0}/h", Castle.Res_food.OutputNum);
        string cost_food = string.Format("{0:N0}/h", Castle.Res_food.ExpendNum);
        res_food_fieldInfo.Add(ResComon_haveCount, haveCount_food);
        res_food_fieldInfo.Add(ResComon_MaxCount, haveMaxCount_food);
        res_food_fieldInfo.Add(ResComon_addSpeed, maxSpeed_food);
        res_food_fieldInfo.Add(ResComon_cost, cost_food);

        // Wood, stone, iron and silver each add three rows: current amount, storage and hourly
        // output.
        string haveCount_wood = string.Format("{0:N0}", Castle.Res_wood.CurrentNum);
        string haveMaxCount_wood = string.Format("{0:N0}", Castle.Res_wood.StoreNum);
        string maxSpeed_wood = string.Format("{0:N0}/h", Castle.Res_wood.OutputNum);
        res_wood_fieldInfo.Add(ResComon_haveCount, haveCount_wood);
        res_wood_fieldInfo.Add(ResComon_MaxCount, haveMaxCount_wood);
        res_wood_fieldInfo.Add(ResComon_addSpeed, maxSpeed_wood);

        string haveCount_stone = string.Format("{0:N0}", Castle.Res_stone.CurrentNum);
        string haveMaxCount_stone = string.Format("{0:N0}", Castle.Res_stone.StoreNum);
        string maxSpeed_stone = string.Format("{0:N0}/h", Castle.Res_stone.OutputNum);
        res_stone_fieldInfo.Add(ResComon_haveCount, haveCount_stone);
        res_stone_fieldInfo.Add(ResComon_MaxCount, haveMaxCount_stone);
        res_stone_fieldInfo.Add(ResComon_addSpeed, maxSpeed_stone);

        string haveCount_iron = string.Format("{0:N0}", Castle.Res_iron.CurrentNum);
        string haveMaxCount_iron = string.Format("{0:N0}", Castle.Res_iron.StoreNum);
        string maxSpeed_iron = string.Format("{0:N0}/h", Castle.Res_iron.OutputNum);
        string cost_iron = string.Format("{0:N0}/h", Castle.Res_iron.ExpendNum);
        res_iron_fieldInfo.Add(ResComon_haveCount, haveCount_iron);
        res_iron_fieldInfo.Add(ResComon_MaxCount, haveMaxCount_iron);
        res_iron_fieldInfo.Add(ResComon_addSpeed, maxSpeed_iron);

        string haveCount_silver = string.Format("{0:N0}", Castle.Res_sliver.CurrentNum);
        string haveMaxCount_silver = string.Format("{0:N0}", Castle.Res_sliver.StoreNum);
        string maxSpeed_silver = string.Format("{0:N0}/h", Castle.Res_sliver.OutputNum);
        res_silver_fieldInfo.Add(ResComon_haveCount, haveCount_silver);
        res_silver_fieldInfo.Add(ResComon_MaxCount, haveMaxCount_silver);
        res_silver_fieldInfo.Add(ResComon_addSpeed, maxSpeed_silver);

        string haveCount_culture = string.Format("{0:N0}", Castle.Res_culture.CurrentNum);
        string maxSpeed_culture = string.Format("{0:N0}/h", Castle.Res_culture.OutputNum);
        // The culture expense is shown as a percentage after scaling by 0.01, so an ExpendNum of
        // 250 becomes "2.5%".
        string cost_culture = string.Format("{0}%", Castle.Res_culture.ExpendNum*0.01);
        res_culture_fieldInfo.Add(ResComon_haveCulture, haveCount_culture);
        res_culture_fieldInfo.Add(ResComon_cultureAdd, maxSpeed_culture);
        res_culture_fieldInfo.Add(ResComon_cultureAddSpeed, cost_culture);

        // Each outer key is added once per call, which is safe because InfoGroup was cleared at
        // the start.
        InfoGroup.Add(armyType, army_fieldInfo);
        InfoGroup.Add(res_food, res_food_fieldInfo);
        InfoGroup.Add(res_wood, res_wood_fieldInfo);
        InfoGroup.Add(res_stone, res_stone_fieldInfo);
        InfoGroup.Add(res_iron, res_iron_fieldInfo);
        InfoGroup.Add(res_silver, res_silver_fieldInfo);
        InfoGroup.Add(res_culture, res_culture_fieldInfo);
    }
    /// <summary>
    /// Rebuilds the army detail view: a general info table, a count per unit type, the
    /// reinforcement rows, and a wounded count per unit type. All four are then added to
    /// Second_armyInfoGroup.
    /// </summary>
    public void GetAadRechangeSecond_ArmyInfo() {
        // The outer table and all four inner tables are cleared first, because Add would throw on
        // rows left from the previous call.
        Second_armyInfoGroup.Clear();
        Second_army_Info.Clear();

        Second_army.Clear();
        Second_reinforcements.Clear();
        Second_hospital.Clear();
        Castle = DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid);
        // Unlike the summary view, the counts here are formatted with StringExtend.ToPermil rather
        // than N0.
        string have_count = StringExtend.ToPermil(reserveServiceMgr.Instance.AllCity_army_CountByCityID[(int)DataMgr.CCastleGuid]);
        string serviceMaxCount = StringExtend.ToPermil(Castle.TroopMaxNum);
        int nowMarchQueueCount = Castle.GetTimeQueue(TimeQueueType.March).UIBars.Count;
        int maxMarchQueueCount = Castle.GetQueueMaxNum(TimeQueueType.March);
        string serviceMarchQueue = string.Format("{0}/{1}", nowMarchQueueCount, maxMarchQueueCount);
        string goutCount = StringExtend.ToPermil(Castle.MaxMarchCount);
        string foodCost = string.Format("{0}/h", StringExtend.ToPermil(Castle.Res_food.ExpendNum));
        // Trap counts and the trap maximum use plain ToString, without separators.
        string trapCount = reserveServiceMgr.Instance.AllCity_Trap_CountByCityID[(int)DataMgr.CCastleGuid].ToString();
        string trapMaxCount = DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid).TrapMaxNum.ToString();
        string wouldCount = StringExtend.ToPermil(reserveServiceMgr.Instance.AllCity_hurt_count_CountByCityID[(int)DataMgr.CCastleGuid]);
        Second_army_Info.Add(armyfield_haveCount, have_count);
        Second_army_Info.Add(armyfield_serviceMaxCount, serviceMaxCount);
        Second_army_Info.Add(armyfield_reserveservice, StringExtend.ToPermil(reserveServiceMgr.Instance.ReserveServiceAllNum));
        Second_army_Info.Add(armyfield_marchQueue, serviceMarchQueue);
        Second_army_Info.Add(armyfield_goutCount, goutCount);
        Second_army_Info.Add(maxFreeweight, Castle.Weight_Add.ToString());
        Second_army_Info.Add(ResComon_cost, foodCost);
        Second_army_Info.Add(trap, trapCount);
        Second_army_Info.Add(maxtrap, trapMaxCount.ToString());
        Second_army_Info.Add(armyfield_reinforcementsCount, Castle.Cur_Aid.ToString());
        Second_army_Info.Add(armyfield_reinforcementsMaxCount, Castle.MAX_AID_CAP.ToString());
        Second_army_Info.Add(wounded, wouldCount);
        Second_army_Info.Add(maxwounded, Castle.HurtMaxNum.ToString());

        // Per-city unit breakdown for the current castle, read by all four loops below.
        AllCity_army_Info temp = reserveServiceMgr.Instance.AllCity_army_InfoByCityID[(int)DataMgr.CCastleGuid];
        // Each unit's config_id is looked up in the fight_arms table to get its key_name, which
        // becomes the row key. Assigning through the indexer means two entries with the same
        // key_name keep only the later count, instead of throwing.
        for (int i = 0; i < temp.army_InfoGroup.Count; i++) {
            army_num_info info = temp.army_InfoGroup[i];
            string keyName = ConfigMgr.Instance.getTable("fight_arms")[info.config_id.ToString()]["key_name"];
            Second_army[keyName] = StringExtend.ToPermil(info.all_count);
        }
        // Traps go into the same Second_army table after the units. If a trap's key_name matches a
        // unit's, the trap count replaces it.
        for (int i = 0; i < temp.trap_InfoGroup.Count; i++) {
            army_num_info info = temp.trap_InfoGroup[i];
            string keyName = ConfigMgr.Instance.getTable("fight_arms")[info.config_id.ToString()]["key_name"];
            Second_army[keyName] = StringExtend.ToPermil(info.all_count);
        }

        // The reinforcement table repeats the two reinforcement rows that are already in
        // Second_army_Info, so they can be shown under their own heading.
        Second_reinforcements.Add(armyfield_reinforcementsCount, Castle.Cur_Aid.ToString());
        Second_reinforcements.Add(armyfield_reinforcementsMaxCount, Castle.MAX_AID_CAP.ToString());

        // The hospital table uses the same key_name lookup as Second_army but stores hurt_count,
        // with units first and then traps overwriting any shared key.
        for (int i = 0; i < temp.army_InfoGroup.Count; i++) {
            army_num_info info = temp.army_InfoGroup[i];
            string keyName = ConfigMgr.Instance.getTable("fight_arms")[info.config_id.ToString()]["key_name"];
            Second_hospital[keyName] = StringExtend.ToPermil(info.hurt_count);
        }
        for (int i = 0; i < temp.trap_InfoGroup.Count; i++) {
            army_num_info info = temp.trap_InfoGroup[i];
            string keyName = ConfigMgr.Instance.getTable("fight_arms")[info.config_id.ToString()]["key_name"];
            Second_hospital[keyName] = StringExtend.ToPermil(info.hurt_count);
        }
        Second_armyInfoGroup.Add(army_Info, Second_army_Info);
        Second_armyInfoGroup.Add(my_army, Second_army);
        Second_armyInfoGroup.Add(my_reinforcements, Second_reinforcements);
        Second_armyInfoGroup.Add(my_hospital, Second_hospital);
    }
    /// <summary>
    /// Rebuilds the food detail view from the stored Castle, which this method does not reload. The
    /// first table holds totals; the second holds each farm-type building's hourly output, read
    /// from config.
    /// </summary>
    public void GetAadRechangeSecond_FoodInfo() {
        Second_foodInfoGroup.Clear();
        Second_food_Adding.Clear();
        Second_food_Have.Clear();
        // Current amount and storage use plain ToString, while speed and cost get N0 separators.
        string have_count = Castle.Res_food.CurrentNum.ToString();
        string maxHave_count = Castle.Res_food.StoreNum.ToString();
        string speed = string.Format("{0}/h", Castle.Res_food.OutputNum.ToString("N0"));
        string cost = string.Format("{0}/h", Castle.Res_food.ExpendNum.ToString("N0"));

        Second_food_Adding.Add(ResComon_haveCount, have_count);
        Second_food_Adding.Add(ResComon_MaxCount, maxHave_count);
        Second_food_Adding.Add(ResComon_addSpeed, speed);
        Second_food_Adding.Add(ResComon_cost, cost);


        // All buildings of this type in the current castle. An empty list leaves the worksite
        // table empty but still added.
        List<CityBuildInfo> cityBuildList = DataMgr.Instance.GetCityBuildListByType(DataMgr.CCastleGuid, BuildingType.btype_nongtian);
        for (int i = 0; i < cityBuildList.Count; i++) {
            // Two-step config lookup: the building row gives a function_id, and that id picks the
            // row in city_building_func_c whose func_20 column is the output.
            string functionID = ConfigMgr.Instance.getTable("city_building"
                )[cityBuildList[i].BuildID.ToString()]["function_id"];
            string outNum = ConfigMgr.Instance.getTable("city_building_func_c"
                )[functionID.ToString()]["func_20"];
            int temp;
            // Numeric config text is reformatted with separators, for example "12000" becomes
            // "12,000". Text that does not parse as an int is shown unchanged.
            if (int.TryParse(outNum, out temp)) {
                outNum = temp.ToString("N0");
            }
            string outNumString = string.Format("{0}{1}", outNum, "/h");
            string keyName = ConfigMgr.Instance.getTable("city_building")[cityBuildList[i].BuildID.ToString()]["key_name"];
            // Appending the 1-based position makes the row keys unique when several buildings
            // share a key_name, for example "k" at index 0 and 1 gives "k1" and "k2". Without it,
            // the second Add would throw.
            string real_keyName = string.Format("{0}{1}", keyName, i + 1);
            Second_food_Have.Add(real_keyName, outNumString);
        }
        Second_foodInfoGroup.Add(addingfood, Second_food_Adding);
        Second_foodInfoGroup.Add(food_worksite, Second_food_Have);
    }
    /// <summary>
    /// Same steps as the food view, for wood: its building type and the func_22 column, with no
    /// cost row.
    /// </summary>
    public void GetAadRechangeSecond_WoodInfo() {
        Second_woodInfoGroup.Clear();
        Second_wood_Adding.Clear();
        Second_wood_Have.Clear();
        string have_count = Castle.Res_wood.CurrentNum.ToString();
        string maxHave_count = Castle.Res_wood.StoreNum.ToString();
        string speed = string.Format("{0}/h", Castle.Res_wood.OutputNum.ToString("N0"));

        Second_wood_Adding.Add(ResComon_haveCount, have_count);
        Second_wood_Adding.Add(ResComon_MaxCount, maxHave_count);
        Second_wood_Adding.Add(ResComon_addSpeed, speed);


        List<CityBuildInfo> cityBuildList = DataMgr.Instance.GetCityBuildListByType(DataMgr.CCastleGuid, BuildingType.btype_caimuchang);
        for (int i = 0; i < cityBuildList.Count; i++) {
            string functionID = ConfigMgr.Instance.getTable("city_building")[cityBuildList[i].BuildID.ToString()]["function_id"];
            string outNum = ConfigMgr.Instance.getTable("city_building_func_c")[functionID.ToString()]["func_22"];
            int temp;
            if (int.TryParse(outNum, out temp)) {
                outNum = temp.ToString("N0");
            }
            string outNumString = string.Format("{0}{1}", outNum, "/h");
            string keyName = ConfigMgr.Instance.getTable("city_building")[cityBuildList[i].BuildID.ToString()]["key_name"];
            string real_keyName = string.Format("{0}{1}", keyName, i + 1);
            Second_wood_Have.Add(real_keyName, outNumString);
        }
        Second_woodInfoGroup.Add(addingwood, Second_wood_Adding);
        Second_woodInfoGroup.Add(wood_worksite, Second_wood_Have);
    }
    /// <summary>
    /// Same steps as the wood view, for stone, using the func_24 column.
    /// </summary>
    public void GetAadRechangeSecond_stoneInfo() {
        Second_stoneInfoGroup.Clear();
        Second_stone_Adding.Clear();
        Second_stone_Have.Clear();
        string have_count = Castle.Res_stone.CurrentNum.ToString();
        string maxHave_count = Castle.Res_stone.StoreNum.ToString();
        string speed = string.Format("{0}/h", Castle.Res_stone.OutputNum.ToString("N0"));

        Second_stone_Adding.Add(ResComon_haveCount, have_count);
        Second_stone_Adding.Add(ResComon_MaxCount, maxHave_count);
        Second_stone_Adding.Add(ResComon_addSpeed, speed);


        List<CityBuildInfo> cityBuildList = DataMgr.Instance.GetCityBuildListByType(DataMgr.CCastleGuid, BuildingType.btype_caishichang);
        for (int i = 0; i < cityBuildList.Count; i++) {
            string functionID = ConfigMgr.Instance.getTable("city_building")[cityBuildList[i].BuildID.ToString()]["function_id"];
            string outNum = ConfigMgr.Instance.getTable("city_building_func_c")[functionID.ToString()]["func_24"];
            int temp;
            if (int.TryParse(outNum, out temp)) {
                outNum = temp.ToString("N0");
            }
            string outNumString = string.Format("{0}{1}", outNum, "/h");
            string keyName = ConfigMgr.Instance.getTable("city_building")[cityBuildList[i].BuildID.ToString()]["key_name"];
            string real_keyName = string.Format("{0}{1}", keyName, i + 1);
            Second_stone_Have.Add(real_keyName, outNumString);
        }
        Second_stoneInfoGroup.Add(addingstone, Second_stone_Adding);
        Second_stoneInfoGroup.Add(stone_worksite, Second_stone_Have);
    }
    /// <summary>
    /// Same steps as the wood view, for iron, using the func_26 column.
    /// </summary>
    public void GetAadRechangeSecond_ironInfo() {
        Second_ironInfoGroup.Clear();
        Second_iron_Adding.Clear();
        Second_iron_Have.Clear();
        string have_count = Castle.Res_iron.CurrentNum.ToString();
        string maxHave_count = Castle.Res_iron.StoreNum.ToString();
        string speed = string.Format("{0}/h", Castle.Res_iron.OutputNum.ToString("N0"));

        Second_iron_Adding.Add(ResComon_haveCount, have_count);
        Second_iron_Adding.Add(ResComon_MaxCount, maxHave_count);
        Second_iron_Adding.Add(ResComon_addSpeed, speed);


        List<CityBuildInfo> cityBuildList = DataMgr.Instance.GetCityBuildListByType(DataMgr.CCastleGuid, BuildingType.btype_caitiechang);
        for (int i = 0; i < cityBuildList.Count; i++) {
            string functionID = ConfigMgr.Instance.getTable("city_building"
                )[cityBuildList[i].BuildID.ToString()]["function_id"];
            string outNum = ConfigMgr.Instance.getTable("city_building_func_c"
                )[functionID.ToString()]["func_26"];
            int temp;
            if (int.TryParse(outNum, out temp)) {
                outNum = temp.ToString("N0");
            }
            string outNumString = string.Format("{0}{1}", outNum, "/h");
            string keyName = ConfigMgr.Instance.getTable("city_building")[cityBuildList[i].BuildID.ToString()]["key_name"];
            string real_keyName = string.Format("{0}{1}", keyName, i + 1);
            Second_iron_Have.Add(real_keyName, outNumString);
        }
        Second_ironInfoGroup.Add(addingiron, Second_iron_Adding);
        Second_ironInfoGroup.Add(iron_worksite, Second_iron_Have);
    }
    /// <summary>
    /// Same steps for silver, using the func_6 column; here current amount and storage are
    /// formatted with N0.
    /// </summary>
    public void GetAadRechangeSecond_silverInfo() {
        Second_silverInfoGroup.Clear();
        Second_silver_Adding.Clear();
        Second_silver_Have.Clear();
        string have_count = string.Format("{0:N0}", Castle.Res_sliver.CurrentNum);
        string maxHave_count = string.Format("{0:N0}", Castle.Res_sliver.StoreNum);
        string speed = string.Format("{0}/h", Castle.Res_sliver.OutputNum.ToString("N0"));

        Second_silver_Adding.Add(ResComon_haveCount, have_count);
        Second_silver_Adding.Add(ResComon_MaxCount, maxHave_count);
        Second_silver_Adding.Add(ResComon_addSpeed, speed);


        List<CityBuildInfo> cityBuildList = DataMgr.Instance.GetCityBuildListByType(DataMgr.CCastleGuid, BuildingType.btype_mingju);
        for (int i = 0; i < cityBuildList.Count; i++) {
            string functionID = ConfigMgr.Instance.getTable("city_building"
                )[cityBuildList[i].BuildID.ToString()]["function_id"];
            string outNum = ConfigMgr.Instance.getTable("city_building_func_c"
                )[functionID.ToString()]["func_6"];
            int temp;
            if (int.TryParse(outNum, out temp)) {
                outNum = temp.ToString("N0");
            }
            string outNumString = string.Format("{0}{1}", outNum, "/h");
            string keyName = ConfigMgr.Instance.getTable("city_building")[cityBuildList[i].BuildID.ToString()]["key_name"];
            string real_keyName = string.Format("{0}{1}", keyName, i + 1);
            Second_silver_Have.Add(real_keyName, outNumString);
        }
        Second_silverInfoGroup.Add(addingsilver, Second_silver_Adding);
        Second_silverInfoGroup.Add(silver_worksite, Second_silver_Have);
    }
    /// <summary>
    /// Culture detail view: totals with the expense scaled into a percentage, and one row per
    /// building from the func_32 column.
    /// </summary>
    public void GetAadRechangeSecond_CultureInfo() {
        Second_cultureInfoGroup.Clear();
        Second_culture_Adding.Clear();
        Second_culture_Have.Clear();
        string have_count = string.Format("{0:N0}", Castle.Res_culture.CurrentNum);
        string speed = string.Format("{0}/h", Castle.Res_culture.OutputNum.ToString("N0"));
        string cost = string.Format("{0}%", Castle.Res_culture.ExpendNum * 0.01);
        Second_culture_Adding.Add(ResComon_haveCulture, have_count);
        Second_culture_Adding.Add(ResComon_cultureAdd, speed);
        Second_culture_Adding.Add(ResComon_cultureAddSpeed, cost);
        List<CityBuildInfo> cityBuildList = DataMgr.Instance.GetCityBuildListByType(DataMgr.CCastleGuid, BuildingType.btype_school);
        for (int i = 0; i < cityBuildList.Count; i++) {
            string functionID = ConfigMgr.Instance.getTable("city_building"
                )[cityBuildList[i].BuildID.ToString()]["function_id"];
            // The config value is not parsed; it is shown as-is with a "%" appended, so "15"
            // becomes "15%".
            string outNum = ConfigMgr.Instance.getTable("city_building_func_c"
                )[functionID]["func_32"];
            string outNumString = string.Format("{0}%", outNum);
            string keyName = ConfigMgr.Instance.getTable("city_building")[cityBuildList[i].BuildID.ToString()]["key_name"];
            string real_keyName = string.Format("{0}{1}", keyName, i + 1);
            Second_culture_Have.Add(real_keyName, outNumString);
        }
        Second_cultureInfoGroup.Add(addingculture, Second_culture_Adding);
        Second_cultureInfoGroup.Add(culture_worksite, Second_culture_Have);
    }
    /// <summary>
    /// Sets the sprite to a mid grey of 130/255, about 0.51 on each channel. The three-argument
    /// Color constructor leaves alpha at 1.
    /// </summary>
    public void setSpritColor(UISprite sp) {
        sp.color = new Color(130f / 255, 130f / 255, 130f / 255);
    }
    /// <summary>
    /// Copies the server's breakdown of each resource speed into that resource's Second_*_Adding
    /// table. Because those tables are the same instances held in the Second_*InfoGroup
    /// dictionaries, groups built earlier show the new rows at once. If a GetAadRechangeSecond_*
    /// method runs afterwards, its Clear removes these rows until the next reply arrives.
    /// </summary>
    private void RechangeAttrInfo() {
        for (int i = 0; i < m_AttrData.Count; i++) {
            // Matches on the attribute name, so entries with other names in m_AttrData are
            // skipped.
            if (m_AttrData[i].attr_name == attrName_food_speed) {
                List<AttrComprise> temp = m_AttrData[i].comprise_list;
                for (int j = 0; j < temp.Count; j++) {
                    // Each comprise type writes to one row key. The key is updated if present and
                    // added if not, so repeated replies never throw. If one list has two entries
                    // of the same type, the later value wins. Types other than 0 to 4 write
                    // nothing.
                    if (temp[j].type == 0) {
                        if (Second_food_Adding.ContainsKey(addingHero)) {
                            Second_food_Adding[addingHero] = temp[j].value.ToString();
                        } else {
                            Second_food_Adding.Add(addingHero, temp[j].value.ToString());
                        }
                    }
                    if (temp[j].type == 1) {
                        if (Second_food_Adding.ContainsKey(addingTec)) {
                            Second_food_Adding[addingTec] = temp[j].value.ToString();
                        } else {
                            Second_food_Adding.Add(addingTec, temp[j].value.ToString());
                        }
                    }
                    if (temp[j].type == 2) {
                        if (Second_food_Adding.ContainsKey(addingBuff)) {
                            Second_food_Adding[addingBuff] = temp[j].value.ToString();
                        } else {
                            Second_food_Adding.Add(addingBuff, temp[j].value.ToString());
                        }
                    }
                    if (temp[j].type == 3) {
                        if (Second_food_Adding.ContainsKey(addingSystem)) {
                            Second_food_Adding[addingSystem] = temp[j].value.ToString();
                        } else {
                            Second_food_Adding.Add(addingSystem, temp[j].value.ToString());
                        }
                    }
                    if (temp[j].type == 4) {
                        if (Second_food_Adding.ContainsKey(addingVip)) {
                            Second_food_Adding[addingVip] = temp[j].value.ToString();
                        } else {
                            Second_food_Adding.Add(addingVip, temp[j].value.ToString());
                        }
                    }
                }
            }
            // Same type-to-row mapping, written into the wood table.
            if (m_AttrData[i].attr_name == attrName_wood_speed) {
                List<AttrComprise> temp = m_AttrData[i].comprise_list;
                for (int j = 0; j < temp.Count; j++) {
                    if (temp[j].type == 0) {
                        if (Second_wood_Adding.ContainsKey(addingHero)) {
                            Second_wood_Adding[addingHero] = temp[j].value.ToString();
                        } else {
                            Second_wood_Adding.Add(addingHero, temp[j].value.ToString());
                        }
                    }
                    if (temp[j].type == 1) {
                        if (Second_wood_Adding.ContainsKey(addingTec)) {
                            Second_wood_Adding[addingTec] = temp[j].value.ToString();
                        } else {
                            Second_wood_Adding.Add(addingTec, temp[j].value.ToString());
                        }
                    }
                    if (temp[j].type == 2) {
                        if (Second_wood_Adding.ContainsKey(addingBuff)) {
                            Second_wood_Adding[addingBuff] = temp[j].value.ToString();
                        } else {
                            Second_wood_Adding.Add(addingBuff, temp[j].value.ToString());
                        }
                    }
                    if (temp[j].type == 3) {
                        if (Second_wood_Adding.ContainsKey(addingSystem)) {
                            Second_wood_Adding[addingSystem] = temp[j].value.ToString();
                        } else {
                            Second_wood_Adding.Add(addingSystem, temp[j].value.ToString());
                        }
                    }
                    if (temp[j].type == 4) {
                        if (Second_wood_Adding.ContainsKey(addingVip)) {
                            Second_wood_Adding[addingVip] = temp[j].value.ToString();
                        } else {
                            Second_wood_Adding.Add(addingVip, temp[j].value.ToString());
                        }
                    }
                }
            }
            // Same mapping for stone.
            if (m_AttrData[i].attr_name == attrName_stone_speed) {
                List<AttrComprise> temp = m_AttrData[i].comprise_list;
                for (int j = 0; j < temp.Count; j++) {
                    if (temp[j].type == 0) {
                        if (Second_stone_Adding.ContainsKey(addingHero)) {
                            Second_stone_Adding[addingHero] = temp[j].value.ToString();
                        } else {
                            Second_stone_Adding.Add(addingHero, temp[j].value.ToString());
                        }
                    }
                    if (temp[j].type == 1) {
                        if (Second_stone_Adding.ContainsKey(addingTec)) {
                            Second_stone_Adding[addingTec] = temp[j].value.ToString();
                        } else {
                            Second_stone_Adding.Add(addingTec, temp[j].value.ToString());
                        }
                    }
                    if (temp[j].type == 2) {
                        if (Second_stone_Adding.ContainsKey(addingBuff)) {
                            Second_stone_Adding[addingBuff] = temp[j].value.ToString();
                        } else {
                            Second_stone_Adding.Add(addingBuff, temp[j].value.ToString());
                        }
                    }
                    if (temp[j].type == 3) {
                        if (Second_stone_Adding.ContainsKey(addingSystem)) {
                            Second_stone_Adding[addingSystem] = temp[j].value.ToString();
                        } else {
                            Second_stone_Adding.Add(addingSystem, temp[j].value.ToString());
                        }
                    }
                    if (temp[j].type == 4) {
                        if (Second_stone_Adding.ContainsKey(addingVip)) {
                            Second_stone_Adding[addingVip] = temp[j].value.ToString();
                        } else {
                            Second_stone_Adding.Add(addingVip, temp[j].value.ToString());
                        }
                    }
                }
            }
            // Same mapping for iron.
            if (m_AttrData[i].attr_name == attrName_iron_speed) {
                List<AttrComprise> temp = m_AttrData[i].comprise_list;
                for (int j = 0; j < temp.Count; j++) {
                    if (temp[j].type == 0) {
                        if (Second_iron_Adding.ContainsKey(addingHero)) {
                            Second_iron_Adding[addingHero] = temp[j].value.ToString();
                        } else {
                            Second_iron_Adding.Add(addingHero, temp[j].value.ToString());
                        }
                    }
                    if (temp[j].type == 1) {
                        if (Second_iron_Adding.ContainsKey(addingTec)) {
                            Second_iron_Adding[addingTec] = temp[j].value.ToString();
                        } else {
                            Second_iron_Adding.Add(addingTec, temp[j].value.ToString());
                        }
                    }
                    if (temp[j].type == 2) {
                        if (Second_iron_Adding.ContainsKey(addingBuff)) {
                            Second_iron_Adding[addingBuff] = temp[j].value.ToString();
                        } else {
                            Second_iron_Adding.Add(addingBuff, temp[j].value.ToString());
                        }
                    }
                    if (temp[j].type == 3) {
                        if (Second_iron_Adding.ContainsKey(addingSystem)) {
                            Second_iron_Adding[addingSystem] = temp[j].value.ToString();
                        } else {
                            Second_iron_Adding.Add(addingSystem, temp[j].value.ToString());
                        }
                    }
                    if (temp[j].type == 4) {
                        if (Second_iron_Adding.ContainsKey(addingVip)) {
                            Second_iron_Adding[addingVip] = temp[j].value.ToString();
                        } else {
                            Second_iron_Adding.Add(addingVip, temp[j].value.ToString());
                        }
                    }
                }
            }
            // Same mapping for silver.
            if (m_AttrData[i].attr_name == attrName_silver_speed) {
                List<AttrComprise> temp = m_AttrData[i].comprise_list;
                for (int j = 0; j < temp.Count; j++) {
                    if (temp[j].type == 0) {
                        if (Second_silver_Adding.ContainsKey(addingHero)) {
                            Second_silver_Adding[addingHero] = temp[j].value.ToString();
                        } else {
                            Second_silver_Adding.Add(addingHero, temp[j].value.ToString());
                        }
                    }
                    if (temp[j].type == 1) {
                        if (Second_silver_Adding.ContainsKey(addingTec)) {
                            Second_silver_Adding[addingTec] = temp[j].value.ToString();
                        } else {
                            Second_silver_Adding.Add(addingTec, temp[j].value.ToString());
                        }
                    }
                    if (temp[j].type == 2) {
                        if (Second_silver_Adding.ContainsKey(addingBuff)) {
                            Second_silver_Adding[addingBuff] = temp[j].value.ToString();
                        } else {
                            Second_silver_Adding.Add(addingBuff, temp[j].value.ToString());
                        }
                    }
                    if (temp[j].type == 3) {
                        if (Second_silver_Adding.ContainsKey(addingSystem)) {
                            Second_silver_Adding[addingSystem] = temp[j].value.ToString();
                        } else {
                            Second_silver_Adding.Add(addingSystem, temp[j].value.ToString());
                        }
                    }
                    if (temp[j].type == 4) {
                        if (Second_silver_Adding.ContainsKey(addingVip)) {
                            Second_silver_Adding[addingVip] = temp[j].value.ToString();
                        } else {
                            Second_silver_Adding.Add(addingVip, temp[j].value.ToString());
                        }
                    }
                }
            }
            // Same mapping for culture.
            if (m_AttrData[i].attr_name == attrName_culture_speed) {
                List<AttrComprise> temp = m_AttrData[i].comprise_list;
                for (int j = 0; j < temp.Count; j++) {
                    if (temp[j].type == 0) {
                        if (Second_culture_Adding.ContainsKey(addingHero)) {
                            Second_culture_Adding[addingHero] = temp[j].value.ToString();
                        } else {
                            Second_culture_Adding.Add(addingHero, temp[j].value.ToString());
                        }
                    }
                    if (temp[j].type == 1) {
                        if (Second_culture_Adding.ContainsKey(addingTec)) {
                            Second_culture_Adding[addingTec] = temp[j].value.ToString();
                        } else {
                            Second_culture_Adding.Add(addingTec, temp[j].value.ToString());
                        }
                    }
                    if (temp[j].type == 2) {
                        if (Second_culture_Adding.ContainsKey(addingBuff)) {
                            Second_culture_Adding[addingBuff] = temp[j].value.ToString();
                        } else {
                            Second_culture_Adding.Add(addingBuff, temp[j].value.ToString());
                        }
                    }
                    if (temp[j].type == 3) {
                        if (Second_culture_Adding.ContainsKey(addingSystem)) {
                            Second_culture_Adding[addingSystem] = temp[j].value.ToString();
                        } else {
                            Second_culture_Adding.Add(addingSystem, temp[j].value.ToString());
                        }
                    }
                    if (temp[j].type == 4) {
                        if (Second_culture_Adding.ContainsKey(addingVip)) {
                            Second_culture_Adding[addingVip] = temp[j].value.ToString();
                        } else {
                            Second_culture_Adding.Add(addingVip, temp[j].value.ToString());
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Starts the speed-breakdown round trip. The reply handler fills m_AttrData and then updates
    /// the adding tables.
    /// </summary>
    public void Send_GetAttr_Request() {
        // Clearing first keeps the list at exactly the six names, even when this is called more
        // than once.
        m_attr_name.Clear();
        m_attr_name.Add(attrName_food_speed);
        m_attr_name.Add(attrName_wood_speed);
        m_attr_name.Add(attrName_stone_speed);
        m_attr_name.Add(attrName_iron_speed);
        m_attr_name.Add(attrName_silver_speed);
        m_attr_name.Add(attrName_culture_speed);
        c2s_get_attr_comprise_request(m_attr_name);
    }
    /// <summary>
    /// Serializes the city id and attribute names into the request and sends it, with
    /// Get_attr_comprise_response registered as the reply callback.
    /// </summary>
    public void c2s_get_attr_comprise_request(System.Collections.Generic.List<string> m_attr_name)
    {
        byte[] bytes = null;
        proto.new_message.c2s_get_attr_comprise_request msg = new proto.new_message.c2s_get_attr_comprise_request();
// Loads the current castle only when none is set yet, so an existing Castle is kept even if the
// current castle id has changed.
if (Castle == null)
{
Castle = DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid);
}
msg.city_id = Castle.GUID;
msg.attr_name.AddRange(m_attr_name);
        bytes = Serialize.GetProtocolBuffer<proto.new_message.c2s_get_attr_comprise_request>(msg);
        // The reply is routed through this NetCall to Get_attr_comprise_response.
        NetMgr.Instance.SendMessageToGameSvr(2654, bytes, new NetCall(Get_attr_comprise_response));
    }
    /// <summary>
    /// Deserializes the reply and applies it only when its city_id matches the current Castle.
    /// </summary>
    public void Get_attr_comprise_response(byte[] msg)
    {
        proto.new_message.s2c_get_attr_comprise_response ret = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_get_attr_comprise_response>(msg);
	// A reply for a different castle, for example one that arrives after Castle has been reloaded
	// for another city, is ignored. m_AttrData then keeps its previous contents.
	if (ret.city_id == Castle.GUID) {
	    m_AttrData.Clear();
	    // The list is replaced instead of merged, so names missing from this reply are dropped
	    // before RechangeAttrInfo runs.
	    m_AttrData.AddRange(ret.attr_list);
	    RechangeAttrInfo();
	}
    }
    /// <summary>
    /// Asks the server for the buff state of the stored Castle. The reply is handled by
    /// s2c_self_release_magic_info_response.
    /// </summary>
    public void c2s_self_release_magic_Info_request()
    {
        byte[] bytes = null;
        proto.new_message.c2s_self_release_magic_Info_request msg = new proto.new_message.c2s_self_release_magic_Info_request();
msg.castle_id = Castle.GUID;
        bytes = Serialize.GetProtocolBuffer<proto.new_message.c2s_self_release_magic_Info_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr(2816, bytes, new NetCall(s2c_self_release_magic_info_response));
    }
    /// <summary>
    /// Stores the buff id and remaining time for the castle named in the reply, records op_type,
    /// and then notifies listeners.
    /// </summary>
    public void s2c_self_release_magic_info_response(byte[] msg)
    {
        proto.new_message.s2c_self_release_magic_info_response ret = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_self_release_magic_info_response>(msg);
        SelfBuffInfo buffInfo = new SelfBuffInfo();
        buffInfo.buff_id = ret.buff_id;
        buffInfo.left_time = ret.left_time;
        uint castleid = ret.castle_id;
        // Update-or-add, so a repeated reply for the same castle replaces its entry instead of
        // throwing.
        if (SelfBuffByCityIDGroup.ContainsKey(castleid)) {
            SelfBuffByCityIDGroup[castleid] = buffInfo;
        } else {
            SelfBuffByCityIDGroup.Add(castleid, buffInfo);
        }
        op_type = ret.op_type;
        // The event is raised last, so listeners already see the stored buff entry and op_type.
        EventSysteam.Raise_SelfMagic();
    }
}
