// Stands in for the game's login and game server (a plain stand-in; no game rules rebuilt).
// The one player it serves, read from player.json at start and held in memory (never saved).
using System;
using System.Collections.Generic;
using System.IO;
using LitJson;

namespace GameServerStandIn
{
    using proto.new_message;

    /// <summary>
    /// Player wraps a LitJson tree parsed from a file, and From makes sure the castle, castle
    /// "resources" and "configs" objects exist, so that later code can index Castle["resources"]
    /// without a check. Num and Str read a key with a default when the node, key or value is
    /// missing: Num accepts ints, longs, doubles (truncated), booleans as 1 or 0, and numeric
    /// strings, while Str gives nested objects and arrays back as JSON text. Obj, List and Troop
    /// add any missing container or entry to the tree, so reading can change it. The remaining
    /// methods turn JSON entries into reply messages. They count times left in Unix seconds from
    /// now and clamp them at zero, and Held adds per_hour output since "since" (or the process
    /// start) up to "max".
    /// </summary>
    public class Player
    {
        public JsonData Root, Castle;

        public static Player Load(string path)
        {
            return From(JsonMapper.ToObject(File.ReadAllText(path)));
        }

        public static Player From(JsonData root)
        {
            var p = new Player { Root = root };
            p.Castle = Obj(p.Root, "castle");
            Obj(p.Castle, "resources");
            Obj(p.Root, "configs");
            return p;
        }

        public static long Num(JsonData d, string key, long def = 0)
        {
            if (d == null || !d.IsObject || !d.ContainsKey(key) || d[key] == null) return def;
            var v = d[key];
            if (v.IsInt) return (int)v;
            if (v.IsLong) return (long)v;
            if (v.IsDouble) return (long)(double)v;
            if (v.IsBoolean) return (bool)v ? 1 : 0;
            long n;
            return long.TryParse(v.ToString(), out n) ? n : def;
        }

        public static string Str(JsonData d, string key, string def = "")
        {
            return d != null && d.IsObject && d.ContainsKey(key) && d[key] != null ? (d[key].IsObject || d[key].IsArray ? d[key].ToJson() : d[key].ToString()) : def;
        }

        /// <summary>The object under key, created empty when missing.</summary>
        public static JsonData Obj(JsonData d, string key)
        {
            if (!d.ContainsKey(key) || d[key] == null || !d[key].IsObject)
            {
                var o = new JsonData();
                o.SetJsonType(JsonType.Object);
                d[key] = o;
            }
            return d[key];
        }

        /// <summary>The array under key, created empty when missing.</summary>
        public static JsonData List(JsonData d, string key)
        {
            if (!d.ContainsKey(key) || d[key] == null || !d[key].IsArray)
            {
                var a = new JsonData();
                a.SetJsonType(JsonType.Array);
                d[key] = a;
            }
            return d[key];
        }

        public static long Now { get { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); } }
        static readonly long started = Now;

        /// <summary>What the castle holds of a resource (an entry of castle "resources") now: its "now", plus
        /// what its "per_hour" has made since "since" (the stand-in's start when not set), up to "max", as the
        /// client counts it on between the server's amounts.</summary>
        public static long Held(JsonData e)
        {
            long now = Num(e, "now"), max = Num(e, "max", long.MaxValue);
            return now >= max ? now : Math.Min(max, now + Num(e, "per_hour") * (Now - Num(e, "since", started)) / 3600);
        }

        public ulong UserId { get { return (ulong)Num(Root, "user_id", 10001); } }
        public uint Kingdom { get { return (uint)Num(Root, "kingdom", 1); } }
        public uint CityId { get { return (uint)Num(Castle, "city_id", 1); } }
        public string Name { get { return Str(Root, "name", "Player"); } }
        public int BuildSeconds { get { return (int)Num(Root, "build_seconds", 5); } }
        public JsonData LeagueData { get { return Obj(Root, "league_data"); } }

        public role_info RoleInfo()
        {
            return new role_info
            {
                role_id = UserId, role_name = Name, kingdom = Kingdom, kingdom_name = Str(Root, "kingdom_name", "Kingdom"),
                headIcon = (int)Num(Root, "head_icon", 1), level = (int)Num(Root, "level", 1), gold = Num(Root, "gold"),
                vip_level = (int)Num(Root, "vip_level"), vip_exp = (int)Num(Root, "vip_exp"), player_power = Num(Root, "power"),
                league_tag = "", league_id = (uint)Num(Root, "league_id"), signature = Str(Root, "signature"), reserve = Str(Root, "reserve", "{}"),
            };
        }

        public castle_info CastleInfo()
        {
            return new castle_info
            {
                city_id = CityId, iconId = (int)Num(Castle, "icon", 1), grid_x = (int)Num(Castle, "x"), grid_y = (int)Num(Castle, "y"),
                city_name = Str(Castle, "name", Name), state = (int)Num(Castle, "state"), race = (int)Num(Castle, "race", 1),
                level = (int)Num(Castle, "level", 1), kingdom = Kingdom, marching_maxcount = (int)Num(Castle, "march_max", 1),
                marching_maxrow = (int)Num(Castle, "march_rows", 1), army_maxnum = Num(Castle, "army_max"),
                trap_maxnum = Num(Castle, "trap_max"), hurt_maxnum = Num(Castle, "hurt_max"),
                // embassy, max_tribe, left_tribe, max_guard, left_guard, league_range are read without a check.
                reserve = Str(Castle, "reserve", "{\"embassy\":0,\"max_tribe\":0,\"left_tribe\":0,\"max_guard\":0,\"left_guard\":0,\"league_range\":0}"),
            };
        }

        /// <summary>The castle as a kingdom map point shows it; extend holds the keys the client reads.</summary>
        public CastleInfo MapCastle()
        {
            return new CastleInfo
            {
                userID = UserId, userName = Name, castle_id = CityId, castle_Name = Str(Castle, "name", Name), castle_Lv = (int)Num(Castle, "level", 1),
                leagueName = "", league_flag = "", kingID = Kingdom, kingName = Str(Root, "kingdom_name", "Kingdom"),
                gridX = (int)Num(Castle, "x"), gridY = (int)Num(Castle, "y"),
                extend = "{\"last_defence\":0,\"loseinfo\":{\"isLosing\":0,\"endTime\":0,\"tag\":\"\"},\"power\":" + Num(Root, "power") +
                         ",\"has_6relic\":0,\"relic_count\":0,\"result\":2}",
            };
        }

        resource_info Res(string key)
        {
            var r = Castle["resources"].ContainsKey(key) ? Castle["resources"][key] : null;
            return new resource_info
            {
                res_current_value = Held(r), res_hour_output = (int)Num(r, "per_hour"),
                res_store_max = Num(r, "max"), res_store_protect = (int)Num(r, "safe"), reserve = ""
            };
        }

        public s2c_castle_resourece_response Resources()
        {
            var m = Castle["resources"].ContainsKey("magic") ? Castle["resources"]["magic"] : null;
            return new s2c_castle_resourece_response
            {
                city_id = CityId, food = Res("food"), sliver = Res("silver"), wood = Res("wood"), stone = Res("stone"),
                iron = Res("iron"), population = Res("population"), expendFood = Num(Castle["resources"], "food_upkeep"),
                magic = new magic_resource_info
                {
                    magic_cur = (int)Num(m, "now"), magic_max = (int)Num(m, "max"), magic_recover = (int)Num(m, "per_hour"),
                    last_update = (int)Now, reserve = ""
                },
            };
        }

        public static city_land_info Land(JsonData l)
        {
            long left = Math.Max(0, Num(l, "due") - Now);
            return new city_land_info { tile_id = (uint)Num(l, "tile"), tile_state = (uint)Num(l, "state", 4),
                                        left_time = (uint)left, total_time = (uint)Num(l, "total"), reserve = "" };
        }

        public static city_build_info Build(JsonData b)
        {
            long left = Math.Max(0, Num(b, "due") - Now);
            return new city_build_info { tile_id = (uint)Num(b, "tile"), build_id = (uint)Num(b, "id"), build_state = (uint)Num(b, "state"),
                                         left_time = (uint)left, total_time = (uint)Num(b, "total"), reserve = "" };
        }

        /// <summary>The "troops" entry of a troop or trap id, created empty when missing.</summary>
        public JsonData Troop(long id)
        {
            foreach (JsonData t in List(Root, "troops"))
                if (Num(t, "id") == id) return t;
            var n = new JsonData();
            n["id"] = id;
            List(Root, "troops").Add(n);
            return n;
        }

        public technology_info Tech(JsonData t)
        {
            return new technology_info { tech_id = (uint)Num(t, "id"), tech_position = (uint)Num(t, "pos"), develop_state = (int)Num(t, "state", 1),
                                         tech_level = (int)Num(t, "level", 1), total_time = (int)Num(t, "total"),
                                         left_time = (int)Math.Max(0, Num(t, "due") - Now), develop_city_id = CityId };
        }

        public JsonData Find(string list, long tile)
        {
            foreach (JsonData e in List(Castle, list))
                if (Num(e, "tile") == tile) return e;
            return null;
        }

        /// <summary>Running queues (builds, demolitions, land unlocks) as the time queue reply shows them.</summary>
        public List<progress_info> Queues()
        {
            var q = new List<progress_info>();
            foreach (var kind in new[] { "buildings", "lands" })
            {
                foreach (JsonData e in List(Castle, kind))
                {
                    long left = Num(e, "due") - Now;
                    if (left <= 0) continue;
                    int op = kind == "lands" ? 8 : Num(e, "state") == 3 ? 21 : 1;
                    q.Add(new progress_info { config_id = (int)Num(e, "id"), pos_index = (int)Num(e, "tile"), operate_type = op,
                                              left_time = (int)left, total_time = (int)Num(e, "total"), reserve = "" });
                }
            }
            return q;
        }

        public List<HeroInfo> Heroes()
        {
            var list = new List<HeroInfo>();
            foreach (JsonData h in List(Root, "heroes"))
            {
                var hero = new HeroInfo { heroID = (uint)Num(h, "id"), heroName = Str(h, "name"), heroFace = (int)Num(h, "face", 1),
                                          heroLevel = (int)Num(h, "level", 1), heroExp = (uint)Num(h, "exp"), heroState = (int)Num(h, "state"),
                                          heroCity = CityId, heroPos = (uint)Num(h, "pos"), heroPower = (int)Num(h, "power") };
                foreach (JsonData j in List(h, "jobs")) hero.heroJob.Add((uint)(int)j);   // the posts the hero holds
                list.Add(hero);
            }
            return list;
        }

        public List<ItemInfo> Items(uint type)
        {
            var list = new List<ItemInfo>();
            foreach (JsonData i in List(Root, "items"))
                if (Num(i, "count") > 0 && Num(i, "type", 1) == type)
                    list.Add(new ItemInfo { Item_Id = (uint)Num(i, "id"), Item_count = (uint)Num(i, "count"), property = "", extend = "" });
            return list;
        }

        public JsonData Item(long id)
        {
            foreach (JsonData i in List(Root, "items"))
                if (Num(i, "id") == id) return i;
            return null;
        }

        /// <summary>The mail with this guid (player.json "mails": state 1 unread, 2 read, 3 kept; "get" 0 an attachment to collect, 1 collected, 2 (default) none).</summary>
        public JsonData Mail(string guid)
        {
            foreach (JsonData m in List(Root, "mails"))
                if (Str(m, "guid") == guid) return m;
            return null;
        }

        public static MailDataEx MailTitle(JsonData m)
        {
            return new MailDataEx { guid = Str(m, "guid"), type = (uint)Num(m, "type"), subType = (uint)Num(m, "sub"), state = (int)Num(m, "state"),
                                    get = (uint)Num(m, "get", 2), stamp = (uint)Num(m, "stamp"), digest = Str(m, "digest") };
        }

        public List<Task> Tasks()
        {
            var list = new List<Task>();
            foreach (JsonData t in List(Root, "tasks"))
            {
                var task = new Task { taskid = (uint)Num(t, "id"), taskState = (uint)Num(t, "state") };
                // The reply handler reads taskData[0] of every task.
                task.taskData.Add(new EmpireTaskData { id = (uint)Num(t, "id"), need = (int)Num(t, "need", 1), cur = (int)Num(t, "cur") });
                list.Add(task);
            }
            return list;
        }
    }
}
