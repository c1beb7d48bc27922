// Stands in for the game server's part of city research, policies, cities and the profile:
// player.json "techs", "policies", "policy_target", "buffs", "city_attrs", "res_additions", "culture",
// "server_configs" and the signature, with the game's config tables (config.ab, copied beside the
// stand-in) for what a config id stands for (a research's position and level, a policy's group).
using System;
using System.Collections.Generic;
using System.IO;
using LitJson;

namespace GameServerStandIn
{
    using proto.new_message;

    public partial class Server
    {
        static readonly Dictionary<string, Dictionary<string, Dictionary<string, string>>> tables =
            new Dictionary<string, Dictionary<string, Dictionary<string, string>>>();

        /// <summary>A cell of a config table (config.ab/name.csv: row 2 the column names, data
        /// from row 4, as the client reads it), "" when missing.</summary>
        static string Config(string table, long id, string column)
        {
            Dictionary<string, Dictionary<string, string>> t;
            if (!tables.TryGetValue(table, out t))
            {
                t = new Dictionary<string, Dictionary<string, string>>();
                string file = Path.Combine(AppContext.BaseDirectory, "config.ab", table + ".csv");
                string[] lines = File.Exists(file) ? File.ReadAllText(file).Split(new[] { "\r\n" }, StringSplitOptions.None) : new string[0];
                for (int i = 3; i < lines.Length; i++)
                {
                    string[] cells = lines[i].Split(','), names = lines[1].Split(',');
                    if (cells.Length != names.Length) continue;
                    var row = new Dictionary<string, string>();
                    for (int k = 0; k < names.Length; k++) row[names[k]] = cells[k];
                    t[cells[0]] = row;
                }
                tables[table] = t;
            }
            Dictionary<string, string> r;
            string v;
            return t.TryGetValue(id.ToString(), out r) && r.TryGetValue(column, out v) ? v : "";
        }

        static long ConfigNum(string table, long id, string column)
        {
            long n;
            return long.TryParse(Config(table, id, column), out n) ? n : 0;
        }

        /// <summary>At login: the configs the server sends on its own (2653, e.g. "changeRace") and
        /// the city's culture (2624, ATTR_TYPE_CULTURE_RESERVE).</summary>
        void ResearchPushes(Connection c)
        {
            JsonData configs = Player.Obj(player.Root, "server_configs");
            foreach (string type in configs.Keys)
                Send(c, 2653, new s2c_get_config_response { type = type, config = configs[type].ToJson() });
            AddCulture(c, 0);
        }

        /// <summary>Changes the city's culture (negative takes, down to 0) and tells the client what it holds
        /// (2624, ATTR_TYPE_CULTURE_RESERVE).</summary>
        void AddCulture(Connection c, long add)
        {
            JsonData culture = Player.Obj(player.Castle, "culture");
            culture["now"] = Math.Max(0, Player.Num(culture, "now") + add);
            var j = new JsonData();
            j["cur_value"] = Player.Num(culture, "now");
            j["hour_output"] = Player.Num(culture, "per_hour");
            j["output_add"] = Player.Num(culture, "output_add");
            j["accumulated_culture"] = Player.Num(culture, "accumulated");
            var n = new s2c_attr_response_ntf { user_id = player.UserId, city_id = player.CityId };
            n.attr.Add(new attr_info { fieldType = (int)ATTR_MSG_TYPE.ATTR_TYPE_CULTURE_RESERVE, stringvalue = j.ToJson() });
            Send(c, 2624, n);
        }

        /// <summary>The city's bonus attributes a 2623 request asks for, from player.json
        /// "city_attrs" (attribute id to value); its own bonuses (CityBuffAttribute's ids 200-213, e.g. 211 the
        /// shrine's relic bonus), which the client never names, go with every request for the city.</summary>
        void CityAttrs(c2s_attr_request r, s2c_attr_response_ntf a)
        {
            JsonData attrs = Player.Obj(player.Castle, "city_attrs");
            foreach (int t in r.Attr)
                if (attrs.ContainsKey(t.ToString()))
                    a.attr.Add(new attr_info { fieldType = t, int32value = (int)Player.Num(attrs, t.ToString()) });
            foreach (string k in attrs.Keys)
            {
                int t = int.Parse(k);
                if (t >= 200 && t <= 213 && r.city_id == player.CityId && !r.Attr.Contains(t))
                    a.attr.Add(new attr_info { fieldType = t, int32value = (int)Player.Num(attrs, k) });
            }
        }

        object GameResearch(Connection c, int id, object req)
        {
            switch (id)
            {
                case 2900:
                {
                    var at = new s2c_all_technologyinfo_response { error_code = 0 };
                    foreach (JsonData t in Player.List(player.Root, "techs")) at.tech_list.Add(player.Tech(t));
                    return at;
                }
                case 4307:
                {
                    var r = new s2c_system_info_response { open_type = ((c2s_system_info_request)req).open_type,
                        target_system = (uint)Player.Num(player.Root, "policy_target"),
                        interior_reform = (int)Math.Max(0, Player.Num(player.Root, "reform_due_4") - Player.Now),
                        military_reform = (int)Math.Max(0, Player.Num(player.Root, "reform_due_5") - Player.Now) };
                    foreach (JsonData k in Player.List(player.Root, "policies"))
                    {
                        long kind = Player.Num(k, "type", 1);
                        if (kind >= 4)
                        {
                            (kind == 4 ? r.interior_list : r.military_list).Add(Country(k));
                            continue;
                        }
                        var rs = new RuleSystem { sys_pos = (uint)Player.Num(k, "pos"), sys_id = (uint)Player.Num(k, "id"), sys_level = (int)Player.Num(k, "level", 1) };
                        (kind == 1 ? r.freedom_list : kind == 2 ? r.resson_list : r.honour_list).Add(rs);
                    }
                    return r;
                }
                case 2850:
                {
                    // The city's (buff_type 0) or the magic (1) effects on it, player.json "buffs"; the magic ones also the spells
                    // cast on it (magic "buffs", Handlers.Magic.cs), by their magic_exp row (card * 1000 + level) as the client reads them.
                    var q = (c2s_self_buff_info_request)req;
                    var r = new s2c_self_buff_info_response { error_code = 0, castle_id = q.castle_id, buff_type = q.buff_type };
                    foreach (JsonData b in Player.List(player.Castle, "buffs"))
                    {
                        if (Player.Num(b, "type") != q.buff_type) continue;
                        if (Player.Num(b, "due") == 0) b["due"] = Player.Now + Player.Num(b, "seconds");
                        long left = Player.Num(b, "due") - Player.Now;
                        if (left <= 0) continue;
                        r.buff_info_list.Add(new buff_info { buff_id = (uint)Player.Num(b, "id"), total_time = (int)Player.Num(b, "seconds"), left_time = (int)left,
                            player_name = Player.Str(b, "from", player.Name), kingdom = player.Kingdom,
                            buff_from_x = (int)Player.Num(player.Castle, "x"), buff_from_y = (int)Player.Num(player.Castle, "y") });
                    }
                    foreach (JsonData b in Player.List(Magic, "buffs"))
                    {
                        long left = Player.Num(b, "due") - Player.Now;
                        if (q.buff_type != 1 || Player.Num(b, "castle") != q.castle_id || left <= 0) continue;
                        r.buff_info_list.Add(new buff_info { buff_id = (uint)(Player.Num(b, "id") * 1000 + Player.Num(b, "level", 1)), total_time = (int)Player.Num(b, "total"),
                            left_time = (int)left, player_name = player.Name, kingdom = player.Kingdom, buff_from_id = player.CityId,
                            buff_from_x = (int)Player.Num(player.Castle, "x"), buff_from_y = (int)Player.Num(player.Castle, "y") });
                    }
                    return r;
                }
            }
            return null;
        }

        static CountrySystem Country(JsonData k)
        {
            return new CountrySystem { sys_id = (uint)Player.Num(k, "id"), sys_state = 1, sys_active = (int)Player.Num(k, "active") };
        }

        /// <summary>The research, policy, city and profile requests that change the player; the next query shows it.</summary>
        void ChangeResearch(Connection c, int id, object req, object reply)
        {
            switch (id)
            {
                case 2902:
                {
                    // The research (a Research row: its position and level) runs build_seconds,
                    // then 2616 (operate type 5) ends it.
                    var r = (c2s_develop_technology_request)req;
                    AddResources(c, RowCost("Research", r.tech_id, 1));   // the row's costs
                    long pos = ConfigNum("Research", r.tech_id, "position");
                    JsonData t = null;
                    foreach (JsonData e in Player.List(player.Root, "techs"))
                        if (Player.Num(e, "pos") == pos) t = e;
                    if (t == null) Player.List(player.Root, "techs").Add(t = new JsonData());
                    t["pos"] = (int)pos;
                    t["id"] = (int)r.tech_id;
                    t["level"] = (int)ConfigNum("Research", r.tech_id, "level");
                    t["state"] = 0;
                    t["total"] = player.BuildSeconds;
                    t["due"] = Player.Now + player.BuildSeconds;
                    ((s2c_develop_technology_response)reply).tech_info = player.Tech(t);
                    After(player.BuildSeconds, () =>
                    {
                        t["state"] = 1;
                        t["due"] = 0;
                        Send(c, 2616, new s2c_internal_operate_timeout_notify { building_operate_type = 5, city_id = player.CityId,
                            pos_index = (int)r.tech_position, building_config_id = (int)Player.Num(t, "id") });
                    });
                    break;
                }
                case 4305:
                {
                    // The policy becomes the player's, in place of a lower level of its group (type2).
                    var r = (c2s_develop_system_request)req;
                    AddCulture(c, -ConfigNum("policies", r.sys_id, "culturepoint"));   // the policy's culture
                    long group = ConfigNum("policies", r.sys_id, "type2");
                    JsonData k = null;
                    foreach (JsonData e in Player.List(player.Root, "policies"))
                        if (Player.Num(e, "pos") == group) k = e;
                    if (k == null) Player.List(player.Root, "policies").Add(k = new JsonData());
                    k["type"] = (int)r.type;
                    k["id"] = (int)r.sys_id;
                    k["pos"] = (int)group;
                    k["level"] = (int)ConfigNum("policies", r.sys_id, "level");
                    break;
                }
                case 4301:
                    player.Root["policy_target"] = (int)((c2s_set_target_system_request)req).sys_id;
                    break;
                case 4303:
                {
                    // The reformed policy becomes the active one of its type, for reform_seconds.
                    var r = (c2s_reform_system_request)req;
                    var s = (s2c_reform_system_response)reply;
                    s.left_time = (int)Player.Num(player.Root, "reform_seconds", 3600);
                    player.Root["reform_due_" + (int)r.type] = Player.Now + s.left_time;
                    foreach (JsonData e in Player.List(player.Root, "policies"))
                    {
                        if (Player.Num(e, "type") != (int)r.type) continue;
                        e["active"] = Player.Num(e, "id") == r.sys_id ? 1 : 0;
                        s.system_list.Add(Country(e));
                    }
                    break;
                }
                case 2639:
                {
                    // The race changes when the change's time (build_seconds) is up: 2616, operate type 9.
                    var r = (c2s_castle_change_race_request)req;
                    var s = (s2c_castle_change_race_response)reply;
                    AddGold(c, -Player.Num(Player.Obj(Player.Obj(player.Root, "server_configs"), "changeRace"), "need_gold"));   // the price of its config (2653)
                    s.race = (uint)r.race_config_id;
                    s.left_time = (uint)player.BuildSeconds;
                    After(player.BuildSeconds, () =>
                    {
                        player.Castle["race"] = r.race_config_id;
                        Send(c, 2616, new s2c_internal_operate_timeout_notify { building_operate_type = 9, city_id = player.CityId,
                            building_config_id = r.race_config_id });
                    });
                    break;
                }
                case 2661:
                {
                    // A resource's bonuses by source, player.json castle "res_additions" (by Res_Type).
                    var r = (c2s_attribute_addition_request)req;
                    var s = (s2c_attribute_addition_response)reply;
                    JsonData a = Player.Obj(Player.Obj(player.Castle, "res_additions"), r.attr_type.ToString());
                    s.tech_add = (int)Player.Num(a, "tech");
                    s.hero_add = (int)Player.Num(a, "hero");
                    s.system_add = (int)Player.Num(a, "system");
                    s.race_add = (int)Player.Num(a, "race");
                    s.itembuff_add = (int)Player.Num(a, "buff");
                    s.vip_add = (int)Player.Num(a, "vip");
                    break;
                }
                case 2437:
                {
                    var r = (c2s_change_name_request)req;
                    if (r.op_type == Change_Name_Type.Change_Name_Player_Sign) player.Root["signature"] = r.op_name;
                    break;
                }
            }
        }
    }
}
