/*
 * Declares three protobuf-net enums in which each ProtoEnum Value equals the member's own
 * constant. Because of that, the number in a message and the C# value agree, and an int read from
 * a message can be cast directly. List order is not numeric order, and gaps between values carry
 * no member. No enum has a member at 0. Casting a number with no member gives an unnamed value
 * rather than an error, and Enum.IsDefined returns false for it.
 */
namespace proto.new_message
{
  // Values are not known from the client; numbered in order of first use in src, except that
  // the city attributes take values NetUsefulTool.HandleAttiMsg routes to a city (2, 6-9, above 500),
  // and the rates it hands on to CityBuffAttribute.UpdataValue take, in order, the ids that reads
  // (life_value 200-213, e.g. 211 the shrine's relic bonus).
  [global::ProtoBuf.ProtoContract(Name=@"ATTR_MSG_TYPE")]
  public enum ATTR_MSG_TYPE
  {
    /// <summary>
    /// The six city members have values 7, 2, 8, 9, 501 and 6 in list order, and that order has no
    /// effect on the encoding since each member carries its own Value.
    /// ATTR_TYPE_PRODUCE_RESERVE_RATE at 501 is the only member above 500, so every other number in
    /// that range has no name: casting 502 gives an unnamed ATTR_MSG_TYPE that ToString prints as
    /// 502.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_CITY_TOWN_WALKSPEED_RATE", Value=7)]
    ATTR_TYPE_CITY_TOWN_WALKSPEED_RATE = 7,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_CITY_MONSTER_WALKSPEED_RATE", Value=2)]
    ATTR_TYPE_CITY_MONSTER_WALKSPEED_RATE = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_CITY_TRADE_WALKSPEED_RATE", Value=8)]
    ATTR_TYPE_CITY_TRADE_WALKSPEED_RATE = 8,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_TRAIN_TROOP_SPEED", Value=9)]
    ATTR_TYPE_TRAIN_TROOP_SPEED = 9,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_PRODUCE_RESERVE_RATE", Value=501)]
    ATTR_TYPE_PRODUCE_RESERVE_RATE = 501,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_CITY_IDENTITY", Value=6)]
    ATTR_TYPE_CITY_IDENTITY = 6,
    /// <summary>
    /// ATTR_TYPE_GUIDE_STATE at 1 is the smallest value; nothing takes 0, so
    /// default(ATTR_MSG_TYPE), which an unset variable of this type holds, has no name and ToString
    /// gives 0.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_GUIDE_STATE", Value=1)]
    ATTR_TYPE_GUIDE_STATE = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_USER_RENAME", Value=3)]
    ATTR_TYPE_USER_RENAME = 3,
    /// <summary>
    /// ATTR_TYPE_CFITY_RENAME takes 4 and 5 is left without a member; together with 1, 3 and the
    /// city values 2 and 6 to 9, every number from 1 to 9 except 5 is named.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_CFITY_RENAME", Value=4)]
    ATTR_TYPE_CFITY_RENAME = 4,
    /// <summary>
    /// From ATTR_TYPE_GOLD at 10 up to ATTR_TYPE_HERO_ICON at 91 the values rise by one per member
    /// with no gap, so a member inserted into this run must take an unused number. C# accepts two
    /// members with the same value, so the compiler would not report a collision.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_GOLD", Value=10)]
    ATTR_TYPE_GOLD = 10,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_RESET_TIMER_WEEK", Value=11)]
    ATTR_TYPE_RESET_TIMER_WEEK = 11,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_VIP_POINT", Value=12)]
    ATTR_TYPE_VIP_POINT = 12,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_VIP_TIME", Value=13)]
    ATTR_TYPE_VIP_TIME = 13,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_VIP", Value=14)]
    ATTR_TYPE_VIP = 14,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_ADVANCE_TIME", Value=15)]
    ATTR_TYPE_ADVANCE_TIME = 15,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_CONTINU_LOGIN", Value=16)]
    ATTR_TYPE_CONTINU_LOGIN = 16,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_ACT_RANK", Value=17)]
    ATTR_TYPE_ACT_RANK = 17,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_MAX_POWER", Value=18)]
    ATTR_TYPE_MAX_POWER = 18,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_FILER", Value=19)]
    ATTR_TYPE_FILER = 19,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_PRIVILEGE", Value=20)]
    ATTR_TYPE_PRIVILEGE = 20,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_PRIVILEGE_EXP", Value=21)]
    ATTR_TYPE_PRIVILEGE_EXP = 21,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_LOGIN_TIME", Value=22)]
    ATTR_TYPE_LOGIN_TIME = 22,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_RESET_TIMER_DAY", Value=23)]
    ATTR_TYPE_RESET_TIMER_DAY = 23,
    /// <summary>
    /// ATTR_TYPE_RESET_TIMER_WEEK_MAX is 24, next to ATTR_TYPE_RESET_TIMER_DAY at 23 and thirteen
    /// above ATTR_TYPE_RESET_TIMER_WEEK at 11; related names here are not grouped by number.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_RESET_TIMER_WEEK_MAX", Value=24)]
    ATTR_TYPE_RESET_TIMER_WEEK_MAX = 24,
    /// <summary>
    /// 25 to 29 are the five contribution members in list order, while ATTR_TYPE_USER_CONTRIBUTE
    /// (43), ATTR_TYPE_SCHEDULE_CONTRIBUTE (87), ATTR_TYPE_MAGIC_CONTRIBUTE (88) and
    /// ATTR_TYPE_CONTRIBUTE_NUM (112) sit apart from them.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_HELP_CONTRIBUTE", Value=25)]
    ATTR_TYPE_HELP_CONTRIBUTE = 25,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_TASK_CONTRIBUTE", Value=26)]
    ATTR_TYPE_TASK_CONTRIBUTE = 26,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_DONATE_ITEM_CONTRIBUTE", Value=27)]
    ATTR_TYPE_DONATE_ITEM_CONTRIBUTE = 27,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_DONATE_GLOD_CONTRIBUTE", Value=28)]
    ATTR_TYPE_DONATE_GLOD_CONTRIBUTE = 28,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_DONATE_RES_CONTRIBUTE", Value=29)]
    ATTR_TYPE_DONATE_RES_CONTRIBUTE = 29,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_WEEK_DONATE_NUM", Value=30)]
    ATTR_TYPE_WEEK_DONATE_NUM = 30,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_WEEK_EXPLOIT_NUM", Value=31)]
    ATTR_TYPE_WEEK_EXPLOIT_NUM = 31,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_POWER", Value=32)]
    ATTR_TYPE_POWER = 32,
    /// <summary>
    /// Each Name string copies its identifier exactly, while the wire carries only the number.
    /// Renaming a member together with its Name leaves every message unchanged, whereas a changed
    /// Value moves the member to another number.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_LEVER", Value=33)]
    ATTR_TYPE_LEVER = 33,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_COURSE_NODE", Value=34)]
    ATTR_TYPE_COURSE_NODE = 34,
    /// <summary>
    /// ATTR_TYPE_LEAGUE_ID through ATTR_TYPE_LEAGUE_GIFT occupy 35 to 40, six in a row.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_LEAGUE_ID", Value=35)]
    ATTR_TYPE_LEAGUE_ID = 35,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_LEAGUE_TAG", Value=36)]
    ATTR_TYPE_LEAGUE_TAG = 36,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_LEAGUE_HELP_NUM", Value=37)]
    ATTR_TYPE_LEAGUE_HELP_NUM = 37,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_LEAGUE_TIME_HELP_NUM", Value=38)]
    ATTR_TYPE_LEAGUE_TIME_HELP_NUM = 38,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_LEAGUE_CARD_HELP_NUM", Value=39)]
    ATTR_TYPE_LEAGUE_CARD_HELP_NUM = 39,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_LEAGUE_GIFT", Value=40)]
    ATTR_TYPE_LEAGUE_GIFT = 40,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_CITY_LEVEL", Value=41)]
    ATTR_TYPE_CITY_LEVEL = 41,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_CITY_STATE", Value=42)]
    ATTR_TYPE_CITY_STATE = 42,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_USER_CONTRIBUTE", Value=43)]
    ATTR_TYPE_USER_CONTRIBUTE = 43,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_CULTURE_RESERVE", Value=44)]
    ATTR_TYPE_CULTURE_RESERVE = 44,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_RELICS_GOLD_OUTPUT", Value=45)]
    ATTR_TYPE_RELICS_GOLD_OUTPUT = 45,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_RELICS_POPULATION", Value=46)]
    ATTR_TYPE_RELICS_POPULATION = 46,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_MARCH_QUEUE", Value=47)]
    ATTR_TYPE_MARCH_QUEUE = 47,
    /// <summary>
    /// ATTR_TYPE_FOOD through ATTR_TYPE_MAGIC take 48 to 53 in a row, so the test 48 &lt;= v
    /// &amp;&amp; v &lt;= 53 matches exactly these six members and no other.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_FOOD", Value=48)]
    ATTR_TYPE_FOOD = 48,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_WOOD", Value=49)]
    ATTR_TYPE_WOOD = 49,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_STONE", Value=50)]
    ATTR_TYPE_STONE = 50,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_IRON", Value=51)]
    ATTR_TYPE_IRON = 51,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_SILVER", Value=52)]
    ATTR_TYPE_SILVER = 52,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_MAGIC", Value=53)]
    ATTR_TYPE_MAGIC = 53,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_HERO_POINT", Value=54)]
    ATTR_TYPE_HERO_POINT = 54,
    /// <summary>
    /// 55 to 60 are six CITY count members in a row, ending with the two HURT maxima at 59 and 60.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_CITY_TROOP_MAX_NUM", Value=55)]
    ATTR_TYPE_CITY_TROOP_MAX_NUM = 55,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_CITY_TROOP_SIZE", Value=56)]
    ATTR_TYPE_CITY_TROOP_SIZE = 56,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_CITY_TRAP_MAX_NUM", Value=57)]
    ATTR_TYPE_CITY_TRAP_MAX_NUM = 57,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_CITY_TRAP_SIZE", Value=58)]
    ATTR_TYPE_CITY_TRAP_SIZE = 58,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_CITY_HURT_MAX_NUM", Value=59)]
    ATTR_TYPE_CITY_HURT_MAX_NUM = 59,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_CITY_HURT_TRAP_MAX_NUM", Value=60)]
    ATTR_TYPE_CITY_HURT_TRAP_MAX_NUM = 60,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_MARCHING_NUM", Value=61)]
    ATTR_TYPE_MARCHING_NUM = 61,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_CITY_LEAGUE_DISSOLVE", Value=62)]
    ATTR_TYPE_CITY_LEAGUE_DISSOLVE = 62,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_CITY_LEAGUE_RANGE", Value=63)]
    ATTR_TYPE_CITY_LEAGUE_RANGE = 63,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_LEAGUE_USER_RANK", Value=64)]
    ATTR_TYPE_LEAGUE_USER_RANK = 64,
    /// <summary>
    /// The LADY_n_CITY_ members fill 65 to 80 in blocks of four, one block per n in order, so block
    /// n starts at 65 + 4 × (n − 1): for n = 3 that is 73, ATTR_TYPE_LADY_3_CITY_DunKiNG. The
    /// suffixes differ between blocks, so a position does not map to one suffix: KUANGGONG is first
    /// in block 2 at 69 but second in block 3 at 74.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_LADY_1_CITY_ZHANFEN", Value=65)]
    ATTR_TYPE_LADY_1_CITY_ZHANFEN = 65,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_LADY_1_CITY_SHENGJING", Value=66)]
    ATTR_TYPE_LADY_1_CITY_SHENGJING = 66,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_LADY_1_CITY_WANGQUAN", Value=67)]
    ATTR_TYPE_LADY_1_CITY_WANGQUAN = 67,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_LADY_1_CITY_YOUJI", Value=68)]
    ATTR_TYPE_LADY_1_CITY_YOUJI = 68,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_LADY_2_CITY_KUANGGONG", Value=69)]
    ATTR_TYPE_LADY_2_CITY_KUANGGONG = 69,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_LADY_2_CITY_KUAILIAN", Value=70)]
    ATTR_TYPE_LADY_2_CITY_KUAILIAN = 70,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_LADY_2_CITY_KUAILI", Value=71)]
    ATTR_TYPE_LADY_2_CITY_KUAILI = 71,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_LADY_2_CITY_GAOTING", Value=72)]
    ATTR_TYPE_LADY_2_CITY_GAOTING = 72,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_LADY_3_CITY_DunKiNG", Value=73)]
    ATTR_TYPE_LADY_3_CITY_DunKiNG = 73,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_LADY_3_CITY_KUANGGONG", Value=74)]
    ATTR_TYPE_LADY_3_CITY_KUANGGONG = 74,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_LADY_3_CITY_KUAILIAN", Value=75)]
    ATTR_TYPE_LADY_3_CITY_KUAILIAN = 75,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_LADY_3_CITY_GAOTING", Value=76)]
    ATTR_TYPE_LADY_3_CITY_GAOTING = 76,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_LADY_4_CITY_KUANGGONG", Value=77)]
    ATTR_TYPE_LADY_4_CITY_KUANGGONG = 77,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_LADY_4_CITY_KUAILIAN", Value=78)]
    ATTR_TYPE_LADY_4_CITY_KUAILIAN = 78,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_LADY_4_CITY_KUAILI", Value=79)]
    ATTR_TYPE_LADY_4_CITY_KUAILI = 79,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_LADY_4_CITY_GAOTING", Value=80)]
    ATTR_TYPE_LADY_4_CITY_GAOTING = 80,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_MAGIC_DUST", Value=81)]
    ATTR_TYPE_MAGIC_DUST = 81,
    /// <summary>
    /// The four hire counts take 82 to 85, but the CURRENT and MAX order flips: BARBARIAN has
    /// CURRENT at 82 and MAX at 83, while LEAGUE has MAX at 84 and CURRENT at 85.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_CURRENT_BARBARIAN_HIRE_NUM", Value=82)]
    ATTR_TYPE_CURRENT_BARBARIAN_HIRE_NUM = 82,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_MAX_BARBARIAN_HIRE_NUM", Value=83)]
    ATTR_TYPE_MAX_BARBARIAN_HIRE_NUM = 83,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_MAX_LEAGUE_HIRE_NUM", Value=84)]
    ATTR_TYPE_MAX_LEAGUE_HIRE_NUM = 84,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_CURRENT_LEAGUE_HIRE_NUM", Value=85)]
    ATTR_TYPE_CURRENT_LEAGUE_HIRE_NUM = 85,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_NAME_COUNT", Value=86)]
    ATTR_TYPE_NAME_COUNT = 86,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_SCHEDULE_CONTRIBUTE", Value=87)]
    ATTR_TYPE_SCHEDULE_CONTRIBUTE = 87,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_MAGIC_CONTRIBUTE", Value=88)]
    ATTR_TYPE_MAGIC_CONTRIBUTE = 88,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_CITY_MAX_AID_CAP", Value=89)]
    ATTR_TYPE_CITY_MAX_AID_CAP = 89,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_CITY_LEFT_AID_CAP", Value=90)]
    ATTR_TYPE_CITY_LEFT_AID_CAP = 90,
    /// <summary>
    /// ATTR_TYPE_HERO_ICON at 91 closes the run that began at 10; 92 to 104 have no members.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_HERO_ICON", Value=91)]
    ATTR_TYPE_HERO_ICON = 91,
    /// <summary>
    /// The rate members run from 200 to 213 with 202 unused. LADY_1 has 200, 201, 203 and 204,
    /// LADY_2 has 205 to 208 and LADY_3 has 209 to 212, while LADY_4 has only
    /// ATTR_TYPE_LADY_4_RESERVE_RATE at 213. Because 202 is skipped, no formula 200 + 4 × (n − 1) +
    /// slot fits: for the LADY_2 reserve rate it gives 204, which is ATTR_TYPE_LADY_1_CITY_HP_RATE,
    /// while the member is 205.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_LADY_1_RESERVE_RATE", Value=200)]
    ATTR_TYPE_LADY_1_RESERVE_RATE = 200,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_LADY_1_ATTACK_WALLS_RATE", Value=201)]
    ATTR_TYPE_LADY_1_ATTACK_WALLS_RATE = 201,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_LADY_1_FOOD_OUTPUT_RATE", Value=203)]
    ATTR_TYPE_LADY_1_FOOD_OUTPUT_RATE = 203,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_LADY_1_CITY_HP_RATE", Value=204)]
    ATTR_TYPE_LADY_1_CITY_HP_RATE = 204,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_LADY_2_RESERVE_RATE", Value=205)]
    ATTR_TYPE_LADY_2_RESERVE_RATE = 205,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_LADY_2_ATTACK_WALLS_RATE", Value=206)]
    ATTR_TYPE_LADY_2_ATTACK_WALLS_RATE = 206,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_LADY_2_FOOD_OUTPUT_RATE", Value=207)]
    ATTR_TYPE_LADY_2_FOOD_OUTPUT_RATE = 207,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_LADY_2_CITY_HP_RATE", Value=208)]
    ATTR_TYPE_LADY_2_CITY_HP_RATE = 208,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_LADY_3_RESERVE_RATE", Value=209)]
    ATTR_TYPE_LADY_3_RESERVE_RATE = 209,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_LADY_3_ATTACK_WALLS_RATE", Value=210)]
    ATTR_TYPE_LADY_3_ATTACK_WALLS_RATE = 210,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_LADY_3_FOOD_OUTPUT_RATE", Value=211)]
    ATTR_TYPE_LADY_3_FOOD_OUTPUT_RATE = 211,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_LADY_3_CITY_HP_RATE", Value=212)]
    ATTR_TYPE_LADY_3_CITY_HP_RATE = 212,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_LADY_4_RESERVE_RATE", Value=213)]
    ATTR_TYPE_LADY_4_RESERVE_RATE = 213,
    /// <summary>
    /// Although listed after the 200s, ATTR_TYPE_HERO_LEVEL through ATTR_TYPE_HAS_NEW_HERO_EVENT
    /// take 105 to 119 with no gap, numerically between ATTR_TYPE_HERO_ICON at 91 and the rates at
    /// 200; 120 to 199 have no members.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_HERO_LEVEL", Value=105)]
    ATTR_TYPE_HERO_LEVEL = 105,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_HERO_LEVEL_EXP", Value=106)]
    ATTR_TYPE_HERO_LEVEL_EXP = 106,
    /// <summary>
    /// The three skill ids are 107, 108 and 109 in FIRST, SECOND, THIRD order, so the k-th skill
    /// member is 106 + k.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_HERO_SKILL_ID_FIRST", Value=107)]
    ATTR_TYPE_HERO_SKILL_ID_FIRST = 107,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_HERO_SKILL_ID_SECOND", Value=108)]
    ATTR_TYPE_HERO_SKILL_ID_SECOND = 108,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_HERO_SKILL_ID_THIRD", Value=109)]
    ATTR_TYPE_HERO_SKILL_ID_THIRD = 109,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_CITY_SCOUT_SWITCH", Value=110)]
    ATTR_TYPE_CITY_SCOUT_SWITCH = 110,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_LDY_HEADERR", Value=111)]
    ATTR_TYPE_LDY_HEADERR = 111,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_CONTRIBUTE_NUM", Value=112)]
    ATTR_TYPE_CONTRIBUTE_NUM = 112,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_IS_HELP", Value=113)]
    ATTR_TYPE_IS_HELP = 113,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_NEW_TASK_BORN", Value=114)]
    ATTR_TYPE_NEW_TASK_BORN = 114,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_MAIN_TASK_REWARD", Value=115)]
    ATTR_TYPE_MAIN_TASK_REWARD = 115,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_MANA_MAX", Value=116)]
    ATTR_TYPE_MANA_MAX = 116,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_Get_NEW_CARD_HELP", Value=117)]
    ATTR_TYPE_Get_NEW_CARD_HELP = 117,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_HAS_NEW_CARD_HELP", Value=118)]
    ATTR_TYPE_HAS_NEW_CARD_HELP = 118,
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_TYPE_HAS_NEW_HERO_EVENT", Value=119)]
    ATTR_TYPE_HAS_NEW_HERO_EVENT = 119,
  }

  // Values are not known from the client; numbered in order of first use in src.
  [global::ProtoBuf.ProtoContract(Name=@"ALLIANCE_ATTRIB")]
  public enum ALLIANCE_ATTRIB
  {
    /// <summary>
    /// ALLIANCE_ATTRIB numbers its 21 members 1 to 21 in list order with no gap, so an int v names
    /// a member exactly when 1 &lt;= v &lt;= 21.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_ATTRIB_ALLIANCE_POWER", Value=1)]
    ALLIANCE_ATTRIB_ALLIANCE_POWER = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_ATTRIB_ALLIANCE_GOLD", Value=2)]
    ALLIANCE_ATTRIB_ALLIANCE_GOLD = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_ATTRIB_ALLIANCE_LEVEL", Value=3)]
    ALLIANCE_ATTRIB_ALLIANCE_LEVEL = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_ATTRIB_ALLIANCE_MAX_LEVEL", Value=4)]
    ALLIANCE_ATTRIB_ALLIANCE_MAX_LEVEL = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_ATTRIB_LEAGUE_CONTRACT", Value=5)]
    ALLIANCE_ATTRIB_LEAGUE_CONTRACT = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_ATTRIB_LEAGUE_DRAFT", Value=6)]
    ALLIANCE_ATTRIB_LEAGUE_DRAFT = 6,
    [global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_ATTRIB_LEAGUE_CASTLE_STATE", Value=7)]
    ALLIANCE_ATTRIB_LEAGUE_CASTLE_STATE = 7,
    [global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_ATTRIB_LEAGUE_COUNT_GRID_ID", Value=8)]
    ALLIANCE_ATTRIB_LEAGUE_COUNT_GRID_ID = 8,
    [global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_ATTRIB_LEAGUE_COMMENT_TIME", Value=9)]
    ALLIANCE_ATTRIB_LEAGUE_COMMENT_TIME = 9,
    [global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_ATTRIB_LEAGUE_REFESH_PRICE_TIME", Value=10)]
    ALLIANCE_ATTRIB_LEAGUE_REFESH_PRICE_TIME = 10,
    [global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_ATTRIB_LEAGUE_GROUP_BUY_TIME", Value=11)]
    ALLIANCE_ATTRIB_LEAGUE_GROUP_BUY_TIME = 11,
    [global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_ATTRIB_LEAGUE_CASTLE_GRID_POS", Value=12)]
    ALLIANCE_ATTRIB_LEAGUE_CASTLE_GRID_POS = 12,
    /// <summary>
    /// ALLIANCE_ATTRIB_ALLIANCE_POPULATION sits at 13 among LEAGUE and CASTLE members, not beside
    /// the other ALLIANCE_ members at 1 to 4.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_ATTRIB_ALLIANCE_POPULATION", Value=13)]
    ALLIANCE_ATTRIB_ALLIANCE_POPULATION = 13,
    [global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_ATTRIB_CASTLE_EXILE_TIME", Value=14)]
    ALLIANCE_ATTRIB_CASTLE_EXILE_TIME = 14,
    /// <summary>
    /// 15 to 17 are the three CITY_DEFEND members in a row.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_ATTRIB_CITY_DEFEND_FORCE", Value=15)]
    ALLIANCE_ATTRIB_CITY_DEFEND_FORCE = 15,
    [global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_ATTRIB_CITY_DEFEND_TROOP_FORCE", Value=16)]
    ALLIANCE_ATTRIB_CITY_DEFEND_TROOP_FORCE = 16,
    [global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_ATTRIB_CITY_DEFEND_TROOP_COUNT", Value=17)]
    ALLIANCE_ATTRIB_CITY_DEFEND_TROOP_COUNT = 17,
    [global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_ATTRIB_CASTLE_ENEMY_RECORD", Value=18)]
    ALLIANCE_ATTRIB_CASTLE_ENEMY_RECORD = 18,
    [global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_ATTRIB_CURRENT_LEAGUE_ENEMY", Value=19)]
    ALLIANCE_ATTRIB_CURRENT_LEAGUE_ENEMY = 19,
    [global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_ATTRIB_LEAGUE_LEVEL_GIFT_LEVEL", Value=20)]
    ALLIANCE_ATTRIB_LEAGUE_LEVEL_GIFT_LEVEL = 20,
    [global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_ATTRIB_LEAGUE_LEVEL_GIFT_EXP", Value=21)]
    ALLIANCE_ATTRIB_LEAGUE_LEVEL_GIFT_EXP = 21,
  }

  // Values are not known from the client; numbered in order of first use in src.
  [global::ProtoBuf.ProtoContract(Name=@"PLAYER_ATTRIB")]
  public enum PLAYER_ATTRIB
  {
    /// <summary>
    /// PLAYER_ATTRIB takes 1 to 4, numbers that ALLIANCE_ATTRIB and ATTR_MSG_TYPE also use; the
    /// enums are separate types, so the number 1 is PLAYER_ATTRIB_CITY_LEFT_CAP,
    /// ALLIANCE_ATTRIB_ALLIANCE_POWER or ATTR_TYPE_GUIDE_STATE depending on which enum it is cast
    /// to.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"PLAYER_ATTRIB_CITY_LEFT_CAP", Value=1)]
    PLAYER_ATTRIB_CITY_LEFT_CAP = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"PLAYER_ATTRIB_CITY_MAX_CAP", Value=2)]
    PLAYER_ATTRIB_CITY_MAX_CAP = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"PLAYER_ATTRIB_LEAGUE_BARBARIAN", Value=3)]
    PLAYER_ATTRIB_LEAGUE_BARBARIAN = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"PLAYER_ATTRIB_HIRE_NUMBER", Value=4)]
    PLAYER_ATTRIB_HIRE_NUMBER = 4,
  }

}
