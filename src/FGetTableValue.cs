/*
 * Typed lookups over ConfigMgr's named tables, each one a fixed table name paired with a row id
 * turned into text, all going through V and so through ConfigMgr.Instance.getValue. Most accessors
 * come as int and uint pairs that give the same key, because both types print the same digits. A
 * few build on the plain lookups: name formatters pass a key_name cell through I18N.T and add the
 * level, while colour, rotation and magic-card helpers parse cells into numbers. Any number that
 * fails to parse becomes 0, or is skipped in the colour list.
 */
using System.Collections.Generic;

/// <summary>
/// 表格取值. Typed accessors over ConfigMgr's tables: row id and column name in, cell text out
/// ("" when the row or column is missing, as ConfigMgr.getValue). Several are extension methods on
/// the id (id.Get_Buff_Effect_Str("type")).
/// </summary>
public static class FGetTableValue
{
    /// <summary>
    /// Single path to the tables: the id, the column and the table name go to ConfigMgr unchanged,
    /// so a row key is only ever the decimal text of the id.
    /// </summary>
    private static string V(string id, string col, string table)
    {
        return ConfigMgr.Instance.getValue(id, col, table);
    }

    #region 道具
    /// <summary>
    /// The int and uint overloads reach the same row; a negative int only ever produces a key such
    /// as "-1".
    /// </summary>
    public static string Get_item_bag_Str(this uint id, string col) { return V(id.ToString(), col, "item_bag"); }
    public static string Get_item_bag_Str(this int id, string col) { return V(id.ToString(), col, "item_bag"); }
    public static string Get_item_shop_Str(this uint id, string col) { return V(id.ToString(), col, "item_shop"); }
    public static string Get_item_shop_Str(this int id, string col) { return V(id.ToString(), col, "item_shop"); }
    #endregion

    #region 魔法 BUFF
    /// <summary>
    /// Cells of the magic_skill table keyed by the skill id, such as the EMagicID values.
    /// </summary>
    public static string Get_magic_skill_Str(this uint id, string col) { return V(id.ToString(), col, "magic_skill"); }
    public static string Get_magic_skill_Str(this int id, string col) { return V(id.ToString(), col, "magic_skill"); }

    /// <summary>
    /// colour_top / colour_bottom cells hold "r|g|b" (also ',' ';' '_' '#' separated); missing → empty.
    /// </summary>
    public static List<int> Get_magic_skill_Color(uint id, string col)
    {
        // The list holds only the numbers that parse, so a malformed cell can give fewer than
        // three entries; callers should check Count before reading r, g and b.
        List<int> rgb = new List<int>();
        string cell = V(id.ToString(), col, "magic_skill");
        // Each listed character splits the cell, for example "255|128|0" gives 255, 128, 0, and
        // "255, 128" with a space gives 255 and 128 after Trim.
        foreach (string s in cell.Split('|', ',', ';', '_', '#', '^', '&'))
        {
            int n;
            // Empty pieces, such as those from "" or from doubled separators, fail TryParse and
            // are dropped, so an empty cell gives an empty list.
            if (int.TryParse(s.Trim(), out n))
            {
                rgb.Add(n);
            }
        }
        return rgb;
    }

    /// <summary>
    /// Fills a magic card from its level row of magic_exp
    /// (row id*1000+level; a locked card's level 0 row holds what unlocking takes): cost, effect,
    /// tower level (and whether the magic tower has it), wait and keep times, the cards and the stardust
    /// ("exp") to level up.
    /// </summary>
    public static void Add_Table_info(this MagicCard card)
    {
        if (card == null)
        {
            return;
        }
        // The row key packs level into the last three digits: card 10029 at level 3 reads row
        // 10029003, and level 0 reads 10029000.
        Dictionary<string, string> exp = ConfigMgr.Instance.getLine((int)card.id * 1000 + card.level, "magic_exp");
        // Without a row, the card's table fields keep whatever values they already had; only the
        // two lines after this block run.
        if (exp != null)
        {
            card.consumption = Int(exp, "consumption");
            card.tower_level = Int(exp, "tower_level");
            card.item = Int(exp, "item");
            card.Stars = Int(exp, "exp");
            card.wait_time = Int(exp, "wait");
            card.keep_time = Int(exp, "keep");
            float f;
            string s;
            // Arrtibute is written only when value_1 parses as a float, otherwise the earlier
            // value stays.
            if (exp.TryGetValue("value_1", out s) && float.TryParse(s, out f))
            {
                card.Arrtibute = f;
            }
        }
        // This copy is taken after the row is read, so it matches the item count just loaded, or
        // the old one when the row was missing.
        card.Level_itemCount = card.item;
        // Compares the row's tower level with the highest mage tower the player owns; with no row,
        // the tower_level held before the call is compared.
        card.isTowerLevel_R = card.tower_level <= DataMgr.Instance.GetHighestLvByBuildType(BuildingType.btype_mage_tower);
    }

    /// <summary>
    /// Reads one column of a row as an int, giving 0 when the column is absent or its text is not
    /// an integer.
    /// </summary>
    private static int Int(Dictionary<string, string> line, string col)
    {
        string s;
        int n;
        return line.TryGetValue(col, out s) && int.TryParse(s, out n) ? n : 0;
    }

    public static string Get_Buff_Effect_Str(this uint id, string col) { return V(id.ToString(), col, "buff_effect"); }
    public static string Get_Buff_Effect_Str(this int id, string col) { return V(id.ToString(), col, "buff_effect"); }
    public static string Get_Attribute_Id_string(this string id, string col) { return V(id, col, "attribute_id"); }
    public static string Get_Attribute_Id_string(this int id, string col) { return V(id.ToString(), col, "attribute_id"); }
    public static string Get_Attribute_Id_string(this uint id, string col) { return V(id.ToString(), col, "attribute_id"); }
    #endregion

    #region 联盟
    public static string Get_Union_Research_string(this int id, string col) { return V(id.ToString(), col, "union_research"); }
    public static string Get_Union_Research_string(this uint id, string col) { return V(id.ToString(), col, "union_research"); }
    public static string Get_Union_Research_Goal_string(this int id, string col) { return V(id.ToString(), col, "union_research_goal"); }
    public static string Get_Union_Research_Goal_string(this uint id, string col) { return V(id.ToString(), col, "union_research_goal"); }

    /// <summary>
    /// Flag parts (d_league_flag_form): 101.. shape, 201.. pattern, 301.. logo, 401.. effect.
    /// </summary>
    public static string Get_Union_Flag_string(this int id, string col) { return V(id.ToString(), col, "union_flag"); }
    public static string Get_Union_Flag_string(this uint id, string col) { return V(id.ToString(), col, "union_flag"); }
    public static string Get_Union_Flag_Color_string(this int id, string col) { return V(id.ToString(), col, "union_flag_colour"); }
    public static string Get_Union_Flag_Color_string(this uint id, string col) { return V(id.ToString(), col, "union_flag_colour"); }

    /// <summary>
    /// Default flag n (1..): shape 100+n, pattern 200+n, logo 300+n, first effect, colours n, n+1
    /// and n+2 of union_flag_colour.
    /// </summary>
    public static LeagueFlagInfo Get_Union_Flag_Default(int n)
    {
        LeagueFlagInfo info = new LeagueFlagInfo();
        // Array layout: 0 shape, 1 pattern, 2 to 3 colours n and n+1, 4 logo, 5 colour n+2, 6
        // effect. For n = 1 this gives 101, 201, 1, 2, 301, 3, 401.
        info.flag_value_id = new int[7] { 100 + n, 200 + n, n, n + 1, 300 + n, n + 2, 401 };
        // SetColor fills arrays that LeagueFlagInfo already holds, so bg_color1, bg_color2 and
        // Logo_color must exist with at least three entries each.
        SetColor(info.bg_color1, n);
        SetColor(info.bg_color2, n + 1);
        SetColor(info.Logo_color, n + 2);
        return info;
    }

    /// <summary>
    /// A missing colour row or an unparsable cell writes 0 to that component, because int.TryParse
    /// sets its out value to 0 on failure.
    /// </summary>
    private static void SetColor(int[] rgb, int colorId)
    {
        int.TryParse(Get_Union_Flag_Color_string(colorId, "r"), out rgb[0]);
        int.TryParse(Get_Union_Flag_Color_string(colorId, "g"), out rgb[1]);
        int.TryParse(Get_Union_Flag_Color_string(colorId, "b"), out rgb[2]);
    }

    public static string Get_Union_Building_List(this int id, string col) { return V(id.ToString(), col, "union_building_list"); }
    public static string Get_Union_Building_List(this uint id, string col) { return V(id.ToString(), col, "union_building_list"); }
    public static string Get_Union_Warehouse_string(this int level, string col) { return V(level.ToString(), col, "union_build_warehouse"); }
    public static string Get_Alliance_Level_string(this int level, string col) { return V(level.ToString(), col, "union_level"); }
    public static string Get_Alliance_Level_string(this uint level, string col) { return V(level.ToString(), col, "union_level"); }
    public static string Get_Alliance_Authority_string(this int rank, string col) { return V(rank.ToString(), col, "union_authority"); }
    /// <summary>
    /// Not an extension method: the rank enum is cast to its number, which is then the row key of
    /// union_authority.
    /// </summary>
    public static string Get_Alliance_Authority_string(AllianceRank rank, string col) { return V(((int)rank).ToString(), col, "union_authority"); }
    #endregion

    #region 任务 头像
    public static string Get_Empire_Taskstring(this uint id, string col) { return V(id.ToString(), col, "task_empire"); }
    public static string Get_Empire_Taskstring(this int id, string col) { return V(id.ToString(), col, "task_empire"); }
    public static string Get_Player_Avatar_Info(this uint id, string col) { return V(id.ToString(), col, "player_avatar"); }
    public static string Get_Player_Avatar_Info(this int id, string col) { return V(id.ToString(), col, "player_avatar"); }
    public static string Get_Hero_Avatar_Info(this uint id, string col) { return V(id.ToString(), col, "hero_avatar"); }
    public static string Get_Hero_Avatar_Info(this int id, string col) { return V(id.ToString(), col, "hero_avatar"); }
    #endregion

    #region 兵种
    /// <summary>
    /// Get_Fght_Armstring and Get_Fight_Arms_Info both read fight_arms by id, so either name gives
    /// the same cell.
    /// </summary>
    public static string Get_Fght_Armstring(this int id, string col) { return V(id.ToString(), col, "fight_arms"); }
    public static string Get_Fght_Armstring(this uint id, string col) { return V(id.ToString(), col, "fight_arms"); }
    public static string Get_Fight_Arms_Info(this uint id, string col) { return V(id.ToString(), col, "fight_arms"); }
    public static string Get_Fight_Arms_Info(this int id, string col) { return V(id.ToString(), col, "fight_arms"); }

    /// <summary>
    /// Sprite of the arm.
    /// </summary>
    public static string Get_Arms_Icon(this int id) { return V(id.ToString(), "icon", "fight_arms"); }
    public static string Get_Arms_Icon(this uint id) { return V(id.ToString(), "icon", "fight_arms"); }
    #endregion

    #region 世界地图
    public static string Get_Gather_point_String(this uint id, string col) { return V(id.ToString(), col, "map_gather_point"); }
    public static string Get_Gather_point_String(this int id, string col) { return V(id.ToString(), col, "map_gather_point"); }

    /// <summary>
    /// "name Lv.n" of a gathering point.
    /// </summary>
    public static string Get_Gather_point_Name(this uint id, int level)
    {
        // key_name holds a translation key that I18N.T turns into text; id 7 at level 5 shows as
        // the translated name followed by " Lv.5".
        return string.Format("{0} Lv.{1}", I18N.T(V(id.ToString(), "key_name", "map_gather_point")), level);
    }

    public static string Get_Boss_Content(this uint id, string col) { return V(id.ToString(), col, "map_boss"); }
    public static string Get_Boss_Content(this int id, string col) { return V(id.ToString(), col, "map_boss"); }
    public static string Get_Boss_Name(this uint id) { return I18N.T(V(id.ToString(), "key_name", "map_boss")); }
    public static string Get_Boss_Name(this int id) { return I18N.T(V(id.ToString(), "key_name", "map_boss")); }
    public static string Get_Boss_Icon(this uint id) { return V(id.ToString(), "icon", "map_boss"); }
    public static string Get_Boss_Icon(this int id) { return V(id.ToString(), "icon", "map_boss"); }

    /// <summary>
    /// Model of the boss in the kingdom map (the ui_model prefab name).
    /// </summary>
    public static string Get_Boss_Model(this uint id) { return V(id.ToString(), "ui_model", "map_boss"); }

    /// <summary>
    /// Y rotation of the boss model; 0 when the table has none.
    /// </summary>
    public static float Get_Boss_Model_C(this uint id)
    {
        float f;
        // A non-numeric cell also gives 0, since TryParse leaves f at 0 on failure.
        float.TryParse(V(id.ToString(), "model_c", "map_boss"), out f);
        return f;
    }

    public static string Get_Barbarian_camp_Name(this string id) { return I18N.T(V(id, "key_name", "map_barbarian_camp")); }
    public static string Get_Barbarian_camp_Name(this uint id, int level)
    {
        return string.Format("{0} Lv.{1}", I18N.T(V(id.ToString(), "key_name", "map_barbarian_camp")), level);
    }

    /// <summary>
    /// Relic type (relic_attribute type) columns: icon, name.
    /// </summary>
    public static string Get_Relic_Type_Icon_string(this uint type, string col) { return V(type.ToString(), col, "relic_type"); }
    public static string Get_Relic_Type_Icon_string(this int type, string col) { return V(type.ToString(), col, "relic_type"); }

    /// <summary>
    /// "name Lv.n" of a relic.
    /// </summary>
    public static string Get_Relic_Name(uint type, int level)
    {
        // The relic name comes from the relic_type table through the type id, not from a relic's
        // own row.
        return string.Format("{0} Lv.{1}", I18N.T(Get_Relic_Type_Icon_string(type, "name")), level);
    }

    /// <summary>
    /// Frame sprite of a relic level.
    /// </summary>
    public static string Get_Relic_Level_Bg_string(this int level) { return string.Format("relic_level_bg_{0}", level); }

    /// <summary>
    /// Table whose icon column gives the kingdom-map sprite of a point: castles by level
    /// (city_level, as the castle pages read it), resource points and barbarian camps by row id;
    /// "" for the other types.
    /// </summary>
    public static string GetKingdom_Build_tableName(this PointType type)
    {
        // The returned name is meant for Get_Kingdom_SpirteName; for castles, the id passed there
        // must be the castle level, not a point id.
        switch (type)
        {
            case PointType.type_playercastle: return "city_level";
            case PointType.type_resourcepoint: return "map_gather_point";
            case PointType.type_tribecastle: return "map_barbarian_camp";
            default: return string.Empty;
        }
    }

    /// <summary>Icon of row id in a table named by GetKingdom_Build_tableName; "" without a table.</summary>
    public static string Get_Kingdom_SpirteName(this int id, string table)
    {
        // An empty table name gives "" and makes no lookup, which covers every point type outside
        // the three listed.
        return string.IsNullOrEmpty(table) ? string.Empty : V(id.ToString(), "icon", table);
    }
    #endregion

    #region 贸易
    public static string Get_Trade_Crafts_Str(this uint id, string col) { return V(id.ToString(), col, "union_trade_crafts"); }
    public static string Get_Trade_Crafts_Str(this int id, string col) { return V(id.ToString(), col, "union_trade_crafts"); }
    /// <summary>
    /// Prize rows are keyed by quality rather than by an item id.
    /// </summary>
    public static string Get_Trade_Prize_Str(this int quality, string col) { return V(quality.ToString(), col, "union_trade_prize"); }
    public static string Get_Trade_Prize_Str(this uint quality, string col) { return V(quality.ToString(), col, "union_trade_prize"); }
    public static string Get_Trade_Order_Str(this uint id, string col) { return V(id.ToString(), col, "union_trade_order"); }
    public static string Get_Trade_Order_Str(this int id, string col) { return V(id.ToString(), col, "union_trade_order"); }
    #endregion
}
