// Stands in for the game server's alliance part (a plain stand-in; no game rules rebuilt): the
// alliances of player.json "alliances" (members, ranks, flag, settings), the player's own alliance
// (root "league_id"; its castle, help, donations, shop, gifts, technology and wars in "league_data"),
// kept in memory as the client changes them.
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace GameServerStandIn
{
    using proto.new_message;

    public partial class Server
    {
        JsonData Alliances { get { return Player.List(player.Root, "alliances"); } }
        uint LeagueId { get { return (uint)Player.Num(player.Root, "league_id"); } }

        JsonData Alliance(long id)
        {
            foreach (JsonData a in Alliances) if (Player.Num(a, "id") == id) return a;
            return null;
        }

        JsonData MyAlliance { get { return Alliance(LeagueId); } }

        /// <summary>The alliance's "castle" or "info" (its funds): an alliance the player created keeps its own
        /// (its "league_data"); the alliances of player.json share player.json's league_data.</summary>
        JsonData LeagueOwn(JsonData a, string key)
        {
            return Player.Obj(a != null && a.ContainsKey("league_data") ? a["league_data"] : player.LeagueData, key);
        }

        JsonData Member(JsonData a, ulong user)
        {
            if (a == null) return null;
            foreach (JsonData m in Player.List(a, "members")) if ((ulong)Player.Num(m, "user_id") == user) return m;
            return null;
        }

        JsonData Leader(JsonData a)
        {
            foreach (JsonData m in Player.List(a, "members")) if (Player.Num(m, "rank") == 5) return m;
            return null;
        }

        /// <summary>The player's rank in its alliance (0 without one).</summary>
        int MyRank { get { return (int)Player.Num(Member(MyAlliance, player.UserId), "rank"); } }

        // A member entry of the player holds its user id and rank; name, head and power are the player's own.
        string MemberName(JsonData m) { return (ulong)Player.Num(m, "user_id") == player.UserId ? player.Name : Player.Str(m, "name"); }
        long MemberPower(JsonData m) { return (ulong)Player.Num(m, "user_id") == player.UserId ? Player.Num(player.Root, "power") : Player.Num(m, "power"); }
        int MemberHead(JsonData m) { return (int)((ulong)Player.Num(m, "user_id") == player.UserId ? Player.Num(player.Root, "head_icon", 1) : Player.Num(m, "head", 1)); }

        long LeaguePower(JsonData a) { return Player.List(a, "members").Cast<JsonData>().Sum(m => MemberPower(m)); }

        /// <summary>The role info with the player's alliance: id, tag, rank, leader.</summary>
        role_info LeagueRole(role_info r)
        {
            var a = MyAlliance;
            r.league_id = a == null ? 0 : LeagueId;
            r.league_tag = a == null ? "" : Player.Str(a, "tag");
            r.league_rank = MyRank;
            r.isleader = MyRank == 5 ? 1 : 0;
            return r;
        }

        static ColorInfo FlagColor(JsonData c)
        {
            // [colour id, r, g, b]
            Func<int, int> at = i => c != null && c.IsArray && c.Count > i ? (int)c[i] : 0;
            return new ColorInfo { color_type = at(0), color_r = at(1), color_g = at(2), color_b = at(3) };
        }

        static JsonData FlagColorJson(ColorInfo c)
        {
            var j = new JsonData();
            j.SetJsonType(JsonType.Array);
            foreach (int v in new[] { c.color_type, c.color_r, c.color_g, c.color_b }) j.Add(v);
            return j;
        }

        static league_flag_info Flag(JsonData f)
        {
            return new league_flag_info { flag_form = (int)Player.Num(f, "form", 101), flag_pattern = (int)Player.Num(f, "pattern", 201),
                flag_bf_color1 = FlagColor(f != null && f.ContainsKey("color1") ? f["color1"] : null), flag_bf_color2 = FlagColor(f != null && f.ContainsKey("color2") ? f["color2"] : null),
                flag_icon = (int)Player.Num(f, "icon", 301), flag_icon_color = FlagColor(f != null && f.ContainsKey("icon_color") ? f["icon_color"] : null),
                flag_effect = (int)Player.Num(f, "effect", 401) };
        }

        static JsonData FlagJson(league_flag_info f)
        {
            var j = new JsonData();
            j["form"] = f.flag_form; j["pattern"] = f.flag_pattern; j["icon"] = f.flag_icon; j["effect"] = f.flag_effect;
            j["color1"] = FlagColorJson(f.flag_bf_color1 ?? new ColorInfo());
            j["color2"] = FlagColorJson(f.flag_bf_color2 ?? new ColorInfo());
            j["icon_color"] = FlagColorJson(f.flag_icon_color ?? new ColorInfo());
            return j;
        }

        league_base_info LeagueBase(JsonData a)
        {
            var leader = Leader(a);
            var b = new league_base_info
            {
                league_id = (uint)Player.Num(a, "id"), league_kingdom = player.Kingdom, league_name = Player.Str(a, "name"), league_tag = Player.Str(a, "tag"),
                league_title = "", league_level = (int)Player.Num(a, "level", 1), league_emblem = Flag(Player.Obj(a, "flag")), league_declar = Player.Str(a, "declar"),
                league_createtime = (int)Player.Num(a, "created"), league_autoaccept = (int)Player.Num(a, "auto"), league_power = LeaguePower(a),
                league_mbercount = Player.List(a, "members").Count, leader_userid = (ulong)Player.Num(leader, "user_id"),
                leader_name = leader == null ? "" : MemberName(leader), leader_power = (int)(leader == null ? 0 : MemberPower(leader)),
                leader_iconid = leader == null ? 1 : MemberHead(leader), league_language = (int)Player.Num(a, "language", 1), league_army_color = (int)Player.Num(a, "color", 1),
            };
            var names = Player.Obj(a, "rank_names");
            for (int r = 1; r <= 5; r++)
                b.league_rank.Add(new league_rank_info { rank_level = r, rank_name = Player.Str(names, r.ToString()), is_default = names.ContainsKey(r.ToString()) ? 0 : 1 });
            return b;
        }

        /// <summary>The full record: base info and the reverse JSON (the alliance's league_data "info", with its gift level).</summary>
        league_base_info_ex LeagueBaseEx(JsonData a)
        {
            var info = JsonMapper.ToObject(LeagueOwn(a, "info").ToJson());
            info["gift_level"] = (int)Player.Num(a, "gift_level", 1);
            info["gift_point"] = Player.Num(a, "gift_point");
            return new league_base_info_ex { base_info = LeagueBase(a), reverse = info.ToJson(),
                declare_war = Player.List(player.LeagueData, "enemies").Cast<JsonData>().Any(e => Player.Num(e, "id") == Player.Num(a, "id")) ? 1 : 0 };
        }

        league_member_info MemberInfo(JsonData a, JsonData m)
        {
            return new league_member_info { user_id = (ulong)Player.Num(m, "user_id"), user_name = MemberName(m), league_id = (uint)Player.Num(a, "id"),
                rank_level = (int)Player.Num(m, "rank", 1), kill_num = (int)Player.Num(m, "kills"), head_id = MemberHead(m), sign_info = Player.Str(m, "sign"),
                user_power = (int)MemberPower(m), last_logout_time = (int)Player.Num(m, "logout"), last_login_time = (int)Player.Num(m, "login", Player.Now) };
        }

        SearchLeagueInfo SearchLeague(JsonData a)
        {
            var leader = Leader(a);
            return new SearchLeagueInfo { league_id = (uint)Player.Num(a, "id"), league_name = Player.Str(a, "name"), league_tag = Player.Str(a, "tag"),
                league_flag = Flag(Player.Obj(a, "flag")), leader_name = leader == null ? "" : MemberName(leader), league_power = (ulong)LeaguePower(a),
                member_num = Player.List(a, "members").Count, language = (int)Player.Num(a, "language", 1) };
        }

        /// <summary>Every known player: the player, the members of the alliances and player.json's "players".</summary>
        List<SearchPlayerInfo> Players()
        {
            var list = new List<SearchPlayerInfo>();
            var me = new SearchPlayerInfo { player_id = player.UserId, player_name = player.Name, player_icon = (int)Player.Num(player.Root, "head_icon", 1),
                player_power = (int)Player.Num(player.Root, "power"), player_level = (int)Player.Num(player.Root, "level", 1), league_name = "", league_tag = "" };
            list.Add(me);
            foreach (JsonData a in Alliances)
                foreach (JsonData m in Player.List(a, "members"))
                {
                    if ((ulong)Player.Num(m, "user_id") == player.UserId) { me.league_name = Player.Str(a, "name"); me.league_tag = Player.Str(a, "tag"); continue; }
                    list.Add(new SearchPlayerInfo { player_id = (ulong)Player.Num(m, "user_id"), player_name = MemberName(m), player_icon = MemberHead(m),
                        player_power = (int)MemberPower(m), player_level = (int)Player.Num(m, "level", 1), league_name = Player.Str(a, "name"), league_tag = Player.Str(a, "tag") });
                }
            foreach (JsonData p in Player.List(player.Root, "players"))
                list.Add(new SearchPlayerInfo { player_id = (ulong)Player.Num(p, "id"), player_name = Player.Str(p, "name"), player_icon = (int)Player.Num(p, "icon", 1),
                    player_power = (int)Player.Num(p, "power"), player_level = (int)Player.Num(p, "level", 1), league_name = "", league_tag = "" });
            return list;
        }

        static bool Matches(string text, string part) { return !string.IsNullOrEmpty(part) && text.IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0; }

        JsonData LeagueGift(long id)
        {
            foreach (JsonData g in Player.List(player.LeagueData, "gifts")) if (Player.Num(g, "id") == id) return g;
            return null;
        }

        AllianceGift Gift(JsonData g)
        {
            if (!g.ContainsKey("received")) g["received"] = Player.Now - Player.Num(g, "age");
            var a = new AllianceGift { this_id = Player.Num(g, "id"), gift_id = (uint)Player.Num(g, "gift"), receive_time = (int)Player.Num(g, "received"), gift_state = (int)Player.Num(g, "state") };
            foreach (JsonData i in Player.List(g, "items"))
                a.item_list.Add(new Reward_Item_Data { item_type = Player.Str(i, "type", "item"), item_id = (uint)Player.Num(i, "id"), item_num = Player.Num(i, "num", 1) });
            return a;
        }

        JsonData EnemyEntry(long id)
        {
            foreach (JsonData e in Player.List(player.LeagueData, "enemies")) if (Player.Num(e, "id") == id) return e;
            return null;
        }

        EnemyLeagueInfo Enemy(JsonData e)
        {
            var a = Alliance(Player.Num(e, "id"));
            var at = Player.Obj(a ?? new JsonData(), "castle");
            return new EnemyLeagueInfo { league_id = (uint)Player.Num(e, "id"), league_name = Player.Str(a, "name"), league_tag = Player.Str(a, "tag"),
                league_lv = (int)Player.Num(a, "level", 1), league_power = a == null ? 0 : (int)LeaguePower(a), league_language = (int)Player.Num(a, "language", 1),
                leaguecastle_x = (int)Player.Num(at, "x"), leaguecastle_y = (int)Player.Num(at, "y"), kingdom_id = (int)player.Kingdom,
                protocol_state = (int)Player.Num(e, "state"), protocol_content = Player.Str(e, "content"), league_flag = Flag(a == null ? null : Player.Obj(a, "flag")) };
        }

        PlayerFightInfo FightSide(JsonData s)
        {
            return new PlayerFightInfo { player_name = Player.Str(s, "name"), icon_id = (int)Player.Num(s, "head", 1), league_tag = Player.Str(s, "tag"),
                posx = (int)Player.Num(s, "x"), posy = (int)Player.Num(s, "y"), kingdom_id = (int)player.Kingdom };
        }

        static string ResKey(int type)
        {
            // Res_Type: 1 food, 2 wood, 3 stone, 4 iron, 5 silver; the treasures 6 gold, 14001 contract, 14002 draft, 14003 spice.
            switch (type) { case 1: return "food"; case 2: return "wood"; case 3: return "stone"; case 4: return "iron"; case 6: return "gold";
                case 14001: return "indenture"; case 14002: return "manuscript"; case 14003: return "spice"; default: return "silver"; }
        }

        /// <summary>The members of the player's alliance, most contribution first.</summary>
        List<JsonData> ContributionBoard()
        {
            return Player.List(MyAlliance ?? new JsonData(), "members").Cast<JsonData>().OrderByDescending(m => Player.Num(m, "contribution")).ToList();
        }

        /// <summary>The alliance ranking's rows (order_list): the members by contribution, or for a donation category
        /// (oreder_type_donate_food 2 .. _spice 10, the log's type + 1) by what they gave of it (league_data "donations").</summary>
        s2c_order_list_response AllianceOrder(s2c_order_list_response r)
        {
            int log = (int)r.order_type - 1;
            if (log < 1 || log > 9)
                r.order_list.AddRange(ContributionBoard().Select(m => new OrderInfo { name = MemberName(m), scores = (ulong)Player.Num(m, "contribution") }));
            else
                r.order_list.AddRange(Player.List(MyAlliance ?? new JsonData(), "members").Cast<JsonData>().Select(m => new OrderInfo { name = MemberName(m),
                    scores = (ulong)Player.List(player.LeagueData, "donations").Cast<JsonData>().Where(g => Player.Num(g, "type") == log && Player.Str(g, "name") == MemberName(m)).Sum(g => Player.Num(g, "count")) })
                    .OrderByDescending(o => o.scores));
            return r;
        }

        /// <summary>The member's contribution (ATTR_TYPE_WEEK_DONATE_NUM) after it changed; a donation's contribution
        /// also raises the day's and the week's (member "day", "week").</summary>
        void PushContribution(Connection c, long donated = 0)
        {
            var me = Member(MyAlliance, player.UserId);
            if (me != null) { me["day"] = Player.Num(me, "day") + donated; me["week"] = Player.Num(me, "week") + donated; }
            var n = new s2c_attr_response_ntf { user_id = player.UserId, city_id = player.CityId };
            n.attr.Add(new attr_info { fieldType = (int)ATTR_MSG_TYPE.ATTR_TYPE_WEEK_DONATE_NUM, int32value = (int)Player.Num(me, "contribution") });
            DonatedAttrs(n);
            Send(c, 2624, n);
        }

        /// <summary>The member's contribution of the day and of the week (ATTR_TYPE_RESET_TIMER_DAY, _WEEK), the
        /// week's ceiling (_WEEK_MAX, league_data "week_contribution_max") and each kind's total (ATTR_TYPE_HELP_CONTRIBUTE,
        /// _DONATE_RES_, _DONATE_GLOD_, _DONATE_ITEM_CONTRIBUTE; member "help", "res", "gold", "item").</summary>
        void DonatedAttrs(s2c_attr_response_ntf n)
        {
            var me = Member(MyAlliance, player.UserId);
            n.attr.Add(new attr_info { fieldType = (int)ATTR_MSG_TYPE.ATTR_TYPE_RESET_TIMER_DAY, int32value = (int)Player.Num(me, "day") });
            n.attr.Add(new attr_info { fieldType = (int)ATTR_MSG_TYPE.ATTR_TYPE_RESET_TIMER_WEEK, int32value = (int)Player.Num(me, "week") });
            n.attr.Add(new attr_info { fieldType = (int)ATTR_MSG_TYPE.ATTR_TYPE_RESET_TIMER_WEEK_MAX, int32value = (int)Player.Num(player.LeagueData, "week_contribution_max") });
            n.attr.Add(new attr_info { fieldType = (int)ATTR_MSG_TYPE.ATTR_TYPE_HELP_CONTRIBUTE, int32value = (int)Player.Num(me, "help") });
            n.attr.Add(new attr_info { fieldType = (int)ATTR_MSG_TYPE.ATTR_TYPE_DONATE_RES_CONTRIBUTE, int32value = (int)Player.Num(me, "res") });
            n.attr.Add(new attr_info { fieldType = (int)ATTR_MSG_TYPE.ATTR_TYPE_DONATE_GLOD_CONTRIBUTE, int32value = (int)Player.Num(me, "gold") });
            n.attr.Add(new attr_info { fieldType = (int)ATTR_MSG_TYPE.ATTR_TYPE_DONATE_ITEM_CONTRIBUTE, int32value = (int)Player.Num(me, "item") });
        }

        /// <summary>One of the alliance's settings, the "league" config sent at login (2653, server_configs).</summary>
        long LeagueSetting(string key)
        {
            return Player.Num(Player.Obj(Player.Obj(player.Root, "server_configs"), "league"), key);
        }

        league_castle_info LeagueCastle()
        {
            var lc = LeagueOwn(MyAlliance, "castle");
            var info = new league_castle_info { state = (int)Player.Num(lc, "state"), grid_x = (int)Player.Num(lc, "x"), grid_y = (int)Player.Num(lc, "y"), kingdom = (int)player.Kingdom };
            foreach (JsonData b in Player.List(lc, "builds"))
                info.build.Add(new league_build_info { type = (uint)Player.Num(b, "type"), level = (uint)Player.Num(b, "level", 1) });
            return info;
        }

        /// <summary>The technology whose current id this is, league_data "tech.list" [{id, type, level, max, point, status, reward}].</summary>
        JsonData TechEntry(long id)
        {
            foreach (JsonData e in Player.List(Player.Obj(player.LeagueData, "tech"), "list")) if (Player.Num(e, "id") == id) return e;
            return null;
        }

        List<JsonData> SystemTechs()
        {
            return Player.List(Player.Obj(player.LeagueData, "tech"), "list").Cast<JsonData>().Where(e => Player.Num(e, "status") != 3).Take(3).ToList();
        }

        static LeagueTechnology Tech(JsonData e)
        {
            return new LeagueTechnology { tech_id = (int)Player.Num(e, "id"), tech_type = (int)Player.Num(e, "type"), tech_level = (int)Player.Num(e, "level", 1),
                tech_point = (int)Player.Num(e, "point"), tech_status = (int)Player.Num(e, "status"), reward_item = (int)Player.Num(e, "reward") };
        }

        /// <summary>Troops given to the alliance barracks (league_army_go) leave the castle and earn their
        /// "sell" price in contribution each; troops hired from it (league_army_hire) cost their "buy" price
        /// (league_data "barracks.arms" [{id, buy, sell, donated}], "hire" counts the hired).</summary>
        void AllianceArmyMarch(Connection c, c2s_march_request r)
        {
            if (r.march_type != MarchType.league_army_go && r.march_type != MarchType.league_army_hire) return;
            var me = Member(MyAlliance, player.UserId);
            var br = Player.Obj(player.LeagueData, "barracks");
            if (me == null) return;
            long before = Player.Num(me, "contribution");
            foreach (var a in r.army_list)
            {
                JsonData arm = null;
                foreach (JsonData x in Player.List(br, "arms")) if (Player.Num(x, "id") == a.AID) arm = x;
                if (arm == null) continue;
                if (r.march_type == MarchType.league_army_go)
                {
                    var t = player.Troop(a.AID);
                    t["normal"] = Math.Max(0, Player.Num(t, "normal") - a.ACount);
                    arm["donated"] = Player.Num(arm, "donated") + a.ACount;
                    me["contribution"] = Player.Num(me, "contribution") + a.ACount * Player.Num(arm, "sell");
                }
                else
                {
                    br["hire"] = Player.Num(br, "hire") + a.ACount;
                    me["contribution"] = Math.Max(0, Player.Num(me, "contribution") - a.ACount * Player.Num(arm, "buy"));
                }
            }
            PushContribution(c, r.march_type == MarchType.league_army_go ? Player.Num(me, "contribution") - before : 0);
            MarchOver(c, r.castle_id, marchIds, (int)r.march_type, (int)Player.Num(player.Root, "march_seconds", 60), r.target_grid_x, r.target_grid_y, r.army_list, r.rlist);
        }

        /// <summary>A march to the alliance castle (x, y) sets out (2719, event 0, after the reply: the march
        /// with its speed list, as the map draws it when it is followed) and is over once it has delivered
        /// (2719, event 3): its march row is free again, and it leaves the map (2715).</summary>
        void MarchOver(Connection c, uint castle, uint march, int type, int secs, int x, int y, List<ArmyInfo> army, List<CollectRes> res)
        {
            var info = new MarchInfo { march_id = march, Mtype = type, userID = player.UserId, userName = player.Name, league_id = LeagueId,
                kingdom = (int)player.Kingdom, sourceX = (int)Player.Num(player.Castle, "x"), sourceY = (int)Player.Num(player.Castle, "y"),
                TargetX = x, TargetY = y, total_time = secs, left_time = secs, icon_id = (uint)Player.Num(player.Root, "head_icon", 1) };
            info.Alist.AddRange(army);
            info.Rlist.AddRange(res);
            info.Speedlist.Add(new MarchSpeedInfo { march_speed = 1, march_time = secs });
            var set = new s2c_marchinging_self_event_notify { castle_id = castle, march_event = 0, marching_info = info };
            MessageMap.Complete(set, 1);
            After(0, () => Send(c, 2719, set));
            After(secs, () =>
            {
                info.left_time = 0;
                Send(c, 2719, new s2c_marchinging_self_event_notify { castle_id = castle, march_event = 3, marching_info = info });
                var gone = new s2c_marching_disappear_notify { map_info = new ManyPointInfo() };
                gone.map_info.map_info.Add(new PointInfo { Ptype = 7, march_info = info });
                Send(c, 2715, gone);
            });
        }

        /// <summary>The player's alliance castle on the kingdom map (a point of type 3), once it stands.</summary>
        public List<PointInfo> AllianceMapPoints()
        {
            var list = new List<PointInfo>();
            var a = MyAlliance;
            var lc = LeagueOwn(a, "castle");
            if (a == null || Player.Num(lc, "state") != 1) return list;
            list.Add(new PointInfo { Ptype = 3, league_castle = new LeagueCastleInfo { league_id = LeagueId, leagueName = Player.Str(a, "name"), league_flag = Player.Str(a, "tag"),
                league_Lv = (int)Player.Num(a, "level", 1), gridX = (int)Player.Num(lc, "x"), gridY = (int)Player.Num(lc, "y"), isLose = 0, fighter_tag = "",
                extend = "{\"defence_time\":0,\"defence_result\":2}" } });
            return list;
        }

        /// <summary>Tells the client its alliance id, tag and rank changed (2624 attribute push), after the reply.</summary>
        void PushLeague(Connection c)
        {
            After(0, () =>
            {
                var n = new s2c_attr_response_ntf { user_id = player.UserId, city_id = player.CityId };
                var a = MyAlliance;
                n.attr.Add(new attr_info { fieldType = (int)ATTR_MSG_TYPE.ATTR_TYPE_LEAGUE_ID, int32value = a == null ? 0 : (int)LeagueId });
                n.attr.Add(new attr_info { fieldType = (int)ATTR_MSG_TYPE.ATTR_TYPE_LEAGUE_TAG, stringvalue = a == null ? "" : Player.Str(a, "tag") });
                n.attr.Add(new attr_info { fieldType = (int)ATTR_MSG_TYPE.ATTR_TYPE_LEAGUE_USER_RANK, int32value = MyRank });
                DonatedAttrs(n);
                Send(c, 2624, n);
                if (a == null) return;
                // The alliance's own attributes for its new member (2465): supplies, contracts, level, castle state and
                // place; and its castle (2461).
                var info = LeagueOwn(a, "info");
                var lc = LeagueOwn(a, "castle");
                var la = new s2c_league_attr_response_ntf { league_id = LeagueId };
                la.attr.Add(new attr_info { fieldType = (int)ALLIANCE_ATTRIB.ALLIANCE_ATTRIB_ALLIANCE_GOLD, int64value = Player.Num(info, "u_capital") });
                la.attr.Add(new attr_info { fieldType = (int)ALLIANCE_ATTRIB.ALLIANCE_ATTRIB_LEAGUE_CONTRACT, int64value = Player.Num(info, "indenture") });
                la.attr.Add(new attr_info { fieldType = (int)ALLIANCE_ATTRIB.ALLIANCE_ATTRIB_ALLIANCE_LEVEL, int32value = (int)Player.Num(a, "level", 1) });
                la.attr.Add(new attr_info { fieldType = (int)ALLIANCE_ATTRIB.ALLIANCE_ATTRIB_LEAGUE_CASTLE_STATE, int32value = (int)Player.Num(lc, "state") });
                la.attr.Add(new attr_info { fieldType = (int)ALLIANCE_ATTRIB.ALLIANCE_ATTRIB_LEAGUE_CASTLE_GRID_POS,
                    stringvalue = "{\"kingdom\":" + player.Kingdom + ",\"gridX\":" + Player.Num(lc, "x") + ",\"gridY\":" + Player.Num(lc, "y") + "}" });
                Send(c, 2465, la);
                Send(c, 2461, new s2c_league_get_castle_response { info = LeagueCastle() });
            });
        }

        /// <summary>The player becomes a member of the alliance at this rank.</summary>
        void JoinAlliance(JsonData a, int rank)
        {
            var m = new JsonData();
            m["user_id"] = (long)player.UserId;
            m["rank"] = rank;
            m["login"] = Player.Now;
            Player.List(a, "members").Add(m);
            player.Root["league_id"] = (int)Player.Num(a, "id");
            foreach (JsonData o in Alliances) Player.List(o, "applies").Clear();
        }

        object GameAlliance(Connection c, int id, object req)
        {
            switch (id)
            {
                case 2400:
                {
                    // The new alliance becomes the player's, the player its leader (rank 5). The flag
                    // id n is default flag n: shape 100+n, pattern 200+n, logo 300+n, colours n, n+1, n+2.
                    var r = (c2s_league_create_request)req;
                    var a = new JsonData();
                    int n = r.creat_league_flag;
                    a["id"] = (int)Player.Num(player.LeagueData, "new_id", 1);
                    a["name"] = r.creat_league_name; a["tag"] = r.creat_league_tag; a["language"] = r.creat_league_language; a["level"] = 1;
                    a["declar"] = ""; a["auto"] = 1; a["created"] = Player.Now;
                    var colours = Player.Obj(player.LeagueData, "flag_colours");
                    Func<int, ColorInfo> colour = k => FlagColor(colours.ContainsKey(k.ToString()) ? colours[k.ToString()] : null);
                    a["flag"] = FlagJson(new league_flag_info { flag_form = 100 + n, flag_pattern = 200 + n, flag_icon = 300 + n, flag_effect = 401,
                        flag_bf_color1 = colour(n), flag_bf_color2 = colour(n + 1), flag_icon_color = colour(n + 2) });
                    // Its own castle, not built yet (state 0, its buildings at level 1; 2462 builds it), and no funds or
                    // contracts yet: player.json's league_data castle and info as the pattern.
                    var own = new JsonData();
                    own["castle"] = JsonMapper.ToObject(Player.Obj(player.LeagueData, "castle").ToJson());
                    own["info"] = JsonMapper.ToObject(Player.Obj(player.LeagueData, "info").ToJson());
                    own["castle"]["state"] = 0; own["info"]["castle_state"] = 0; own["info"]["u_capital"] = 0; own["info"]["indenture"] = 0;
                    foreach (JsonData b in Player.List(own["castle"], "builds")) b["level"] = 1;
                    a["league_data"] = own;
                    Alliances.Add(a);
                    JoinAlliance(a, 5);
                    PushLeague(c);
                    return new s2c_league_create_response { error_code = 0, league_info = LeagueBase(a) };
                }
                case 2406:
                {
                    // Open recruitment ("auto" 1) takes the player in at rank 1; otherwise the application waits.
                    var r = (c2s_league_apply_add_request)req;
                    var a = Alliance(r.apply_league_id);
                    if (a == null || MyAlliance != null) return new s2c_league_apply_add_response { error_code = a == null ? 1 : 2 };
                    if (Player.Num(a, "auto") != 1)
                    {
                        var ap = Player.List(a, "applies");
                        if (!ap.Cast<JsonData>().Any(x => (ulong)Player.Num(x, "user_id") == player.UserId))
                        {
                            var x = new JsonData();
                            x["user_id"] = (long)player.UserId; x["time"] = Player.Now;
                            ap.Add(x);
                        }
                        return new s2c_league_apply_add_response { error_code = 0, apply_type = 2, league_info = LeagueBase(a) };
                    }
                    JoinAlliance(a, 1);
                    PushLeague(c);
                    return new s2c_league_apply_add_response { error_code = 0, apply_type = 1, league_info = LeagueBase(a) };
                }
                case 2408:
                case 2402:
                {
                    // Leaving (2408) takes the player out; dissolving (2402) removes the alliance.
                    var a = MyAlliance;
                    if (a != null)
                    {
                        var m = Member(a, player.UserId);
                        Player.List(a, "members").Remove(m);
                        if (id == 2402) Alliances.Remove(a);
                    }
                    player.Root["league_id"] = 0;
                    PushLeague(c);
                    if (id == 2402) return new s2c_league_destroy_response { error_code = 0, league_id = (uint)Player.Num(a, "id") };
                    return new google_proto.c2s_game_league_proto.s2c_league_quit_response { error_code = 0 };
                }
                case 2410:
                {
                    var r = new s2c_league_random_leagueList_response { error_code = 0 };
                    foreach (JsonData a in Alliances)
                    {
                        if (Player.Num(a, "id") == LeagueId) continue;
                        var b = LeagueBase(a);
                        r.league_data_list.Add(new league_simple_info { league_id = b.league_id, league_name = b.league_name, league_tag = b.league_tag,
                            league_emblem = b.league_emblem, league_declar = b.league_declar, league_power = b.league_power, leader_userid = b.leader_userid,
                            leader_name = b.leader_name, leader_power = b.leader_power, leader_iconid = b.leader_iconid, league_language = b.league_language,
                            league_mbercount = b.league_mbercount,
                            is_applyed = Player.List(a, "applies").Cast<JsonData>().Any(x => (ulong)Player.Num(x, "user_id") == player.UserId) ? 1 : 0 });
                    }
                    return r;
                }
                case 2527:
                case 2478:
                {
                    // Search by name: 1 players, 2 alliances (name or tag), 3 alliance tag.
                    int type = id == 2527 ? ((c2s_search_player_or_league_requestEx)req).search_type : ((c2s_search_player_or_league_request)req).search_type;
                    string text = id == 2527 ? ((c2s_search_player_or_league_requestEx)req).search_name : ((c2s_search_player_or_league_request)req).search_name;
                    var players = Players().Where(p => type == 1 && Matches(p.player_name, text)).ToList();
                    var leagues = Alliances.Cast<JsonData>().Where(a => (type == 2 && Matches(Player.Str(a, "name"), text)) || (type != 1 && Matches(Player.Str(a, "tag"), text)))
                                           .Select(SearchLeague).ToList();
                    if (id == 2478)
                    {
                        var o = new s2c_search_player_or_league_response { search_type = type };
                        o.player_list.AddRange(players); o.league_list.AddRange(leagues);
                        return o;
                    }
                    var s = new s2c_search_player_or_league_responseEx { search_type = type, is_last = true };
                    s.player_list.AddRange(players); s.league_list.AddRange(leagues);
                    return s;
                }
                case 2523:
                {
                    var a = Alliance(((c2s_league_info_request_ex)req).league_id);
                    if (a == null) return new s2c_league_info_response_ex { error_id = 1 };
                    return new s2c_league_info_response_ex { error_id = 0, league_base = LeagueBaseEx(a) };
                }
                case 2531:
                {
                    var a = MyAlliance;
                    return new s2c_self_league_info_response_ex { league_id = a == null ? 0 : LeagueId, league_base = a == null ? null : LeagueBaseEx(a) };
                }
                // Lists read from player.json "league_data".
                case 2414:
                    var lgHelps = new s2c_league_help_list_response();
                    foreach (JsonData lgH in Player.List(player.LeagueData, "helps"))
                        lgHelps.help_list.Add(new league_help_info { help_id = (ulong)Player.Num(lgH, "id"), applicant_id = (ulong)Player.Num(lgH, "user_id"),
                            applicant_name = Player.Str(lgH, "name"), operate_type = (int)Player.Num(lgH, "op", 1), config_id = (int)Player.Num(lgH, "config"),
                            cur_help_count = (int)Player.Num(lgH, "cur"), max_help_count = (int)Player.Num(lgH, "max", 1) });
                    return lgHelps;
                case 2416:
                {
                    // Each help given counts on its request; the helper earns league_data "help_reward" per help.
                    var r = (c2s_league_help_afford_request)req;
                    var me = Member(MyAlliance, player.UserId);
                    var reward = Player.Obj(player.LeagueData, "help_reward");
                    int given = 0;
                    foreach (JsonData h in Player.List(player.LeagueData, "helps"))
                        if (r.help_id.Contains((ulong)Player.Num(h, "id")) && Player.Num(h, "cur") < Player.Num(h, "max", 1))
                        {
                            h["cur"] = Player.Num(h, "cur") + 1;
                            given++;
                        }
                    if (me != null && given > 0)
                    {
                        me["contribution"] = Player.Num(me, "contribution") + given * Player.Num(reward, "contribute");
                        me["help"] = Player.Num(me, "help") + given * Player.Num(reward, "contribute");
                        PushContribution(c);
                    }
                    return new s2c_league_help_afford_response { error_code = given == 0 ? 2425 : 0, contribute = (int)(given * Player.Num(reward, "contribute")), boom = (int)(given * Player.Num(reward, "boom")) };
                }
                case 2468:
                    var lgD = Player.Obj(player.LeagueData, "donate");
                    var lgP = Player.Obj(lgD, "price");
                    // The donation marches (type 29, league_donation_go) to the alliance castle.
                    var lgAt = LeagueOwn(MyAlliance, "castle");
                    return new s2c_league_donate_info_response { res_Tax = (int)Player.Num(lgD, "tax"), res_max = Player.Num(lgD, "max"),
                        march_time = (int)Player.Num(lgD, "march_seconds", 60), march_type = 29, target_kingdom = player.Kingdom,
                        target_grid_x = (int)Player.Num(lgAt, "x"), target_grid_y = (int)Player.Num(lgAt, "y"),
                        price_update_ltime = (int)LeagueSetting("Price_Refresh_Time"), price = new league_donate_price_info {
                            food_cur = Player.Num(lgP, "food"), food_fur = Player.Num(lgP, "food_next"), wood_cur = Player.Num(lgP, "wood"), wood_fur = Player.Num(lgP, "wood_next"),
                            stone_cur = Player.Num(lgP, "stone"), stone_fur = Player.Num(lgP, "stone_next"), iron_cur = Player.Num(lgP, "iron"), iron_fur = Player.Num(lgP, "iron_next") } };
                case 2472:
                    var lgShop = new s2c_league_build_shop_list_response { left_time = (int)Player.Num(player.LeagueData, "shop_seconds") };
                    foreach (JsonData lgI in Player.List(player.LeagueData, "shop"))
                        lgShop.item_list.Add(new shop_item { item_id = (uint)Player.Num(lgI, "id"), item_count = (int)Player.Num(lgI, "count") });
                    return lgShop;
                case 2737:
                {
                    // A march to the alliance castle: resources given (rlist) leave the castle; a donation
                    // earns the member contribution (amount before tax / donate "unit" x price, as the
                    // donation page counts it), a technology donation (target_id) adds points to it.
                    var r = (c2s_map_march_request)req;
                    var me = Member(MyAlliance, player.UserId);
                    long before = Player.Num(me, "contribution");
                    var d = Player.Obj(player.LeagueData, "donate");
                    long tax = Player.Num(d, "tax");
                    var take = new long[ResKeys.Length];
                    foreach (var res in r.rlist)
                    {
                        string key = ResKey(res.rtype);
                        if (res.rtype >= 1 && res.rtype < ResKeys.Length) take[res.rtype] -= res.rcount;
                        else if (res.rtype == 6) AddGold(c, -res.rcount);
                        else { AddItem((uint)res.rtype, -res.rcount); Send(c, 3201, Bag()); }
                        long times = res.rcount * 10000L / (10000 + tax);
                        if (me == null) continue;
                        if (r.target_id != 0)
                        {
                            // A point for every "donate_base" silver of the research institute's level, SysLeagueTechAdd more to the
                            // alliance's target; the member earns Donate_Silver_Ctri a point.
                            var tech = TechEntry(r.target_id);
                            JsonData academy = null;
                            foreach (JsonData b in Player.List(LeagueOwn(MyAlliance, "castle"), "builds")) if (Player.Num(b, "type") == 6) academy = b;
                            var bases = Player.List(academy ?? new JsonData(), "donate_base");
                            int lv = (int)Player.Num(academy, "level", 1);
                            long price = bases.Count >= lv ? long.Parse(bases[lv - 1].ToString()) : 0;
                            long steps = price > 0 ? res.rcount / price : 0;
                            bool target = r.target_id == Player.Num(Player.Obj(player.LeagueData, "tech"), "target");
                            if (tech != null) tech["point"] = Player.Num(tech, "point") + steps * (1 + (target ? LeagueSetting("SysLeagueTechAdd") : 0));
                            me["contribution"] = Player.Num(me, "contribution") + steps * LeagueSetting("Donate_Silver_Ctri");
                        }
                        else
                        {
                            long gain = times * Player.Num(Player.Obj(d, "price"), key) / Player.Num(d, "unit", 1000);
                            // Gold and the treasures earn the contribution of their setting each (Donate_Gold_Ctri etc.), untaxed.
                            if (res.rtype >= ResKeys.Length) gain = res.rcount * LeagueSetting("Donate_" + char.ToUpper(key[0]) + key.Substring(1) + "_Ctri");
                            if (res.rtype == 6)
                            {
                                // Gold adds Donate_Gold_Mony each to the alliance's funds (2465).
                                var info = LeagueOwn(MyAlliance, "info");
                                info["u_capital"] = Player.Num(info, "u_capital") + res.rcount * LeagueSetting("Donate_Gold_Mony");
                                var la = new s2c_league_attr_response_ntf { league_id = LeagueId };
                                la.attr.Add(new attr_info { fieldType = (int)ALLIANCE_ATTRIB.ALLIANCE_ATTRIB_ALLIANCE_GOLD, int64value = Player.Num(info, "u_capital") });
                                Send(c, 2465, la);
                            }
                            me["contribution"] = Player.Num(me, "contribution") + gain;
                            string kind = res.rtype < 6 ? "res" : res.rtype == 6 ? "gold" : "item";
                            me[kind] = Player.Num(me, kind) + gain;
                            var log = new JsonData();
                            // The log's type is the Log_Type: 6 gold, 7 indenture, 8 manuscript, 9 spice.
                            log["name"] = player.Name; log["type"] = res.rtype > 14000 ? res.rtype - 13994 : res.rtype; log["count"] = res.rcount; log["time"] = Player.Now;
                            Player.List(player.LeagueData, "donations").Add(log);
                        }
                    }
                    AddResources(c, take);   // the castle's resources as they are now
                    PushContribution(c, Player.Num(me, "contribution") - before);
                    int secs = (int)Player.Num(d, "march_seconds", 60);
                    var m = new s2c_map_march_response { castle_id = r.castle_id, marching_id = ++marchIds, marching_left_time = secs, error_code = 0 };
                    m.Speedlist.Add(new MarchSpeedInfo { march_speed = 1, march_time = secs });
                    MarchOver(c, r.castle_id, m.marching_id, (int)r.march_type, secs, r.target_grid_x, r.target_grid_y, r.army_list, r.rlist);
                    return m;
                }
                case 4203:
                {
                    // The donation log of one resource type.
                    var r = (c2s_log_list_request)req;
                    var l = new s2c_log_list_response { log_type = r.log_type };
                    foreach (JsonData g in Player.List(player.LeagueData, "donations"))
                        if (Player.Num(g, "type") == (int)r.log_type)
                            l.log_list.Add(new LogInfo { role_name = Player.Str(g, "name"), config_id = (ulong)Player.Num(g, "type"), config_num = Player.Num(g, "count"), log_time = (int)Player.Num(g, "time") });
                    return l;
                }
                case 4207:
                {
                    // The player's place among the members by contribution.
                    var r = (c2s_self_order_rank_request)req;
                    var board = ContributionBoard();
                    int place = board.FindIndex(m => (ulong)Player.Num(m, "user_id") == player.UserId) + 1;
                    return new s2c_self_order_rank_response { order_type = r.order_type, order_rank = place };
                }
                case 2496:
                {
                    // The alliance's resources kept outside, league_data "outside".
                    var o = Player.Obj(player.LeagueData, "outside");
                    return new s2c_outside_resource_response { out_food = Player.Num(o, "food"), out_wood = Player.Num(o, "wood"), out_stone = Player.Num(o, "stone"),
                        out_iron = Player.Num(o, "iron"), out_silver = Player.Num(o, "silver"), out_spice = Player.Num(o, "spice"),
                        out_manuscript = Player.Num(o, "manuscript"), out_indenture = Player.Num(o, "indenture") };
                }
                case 2474:
                {
                    // A buy paid with the member's contribution (league_data "shop" entries carry the price).
                    var r = (c2s_league_shop_buy_item_request)req;
                    var me = Member(MyAlliance, player.UserId);
                    JsonData good = null;
                    foreach (JsonData g in Player.List(player.LeagueData, "shop")) if (Player.Num(g, "id") == r.item_id) good = g;
                    long cost = Player.Num(good, "price") * r.item_count;
                    var reply = new s2c_league_shop_buy_item_response();
                    if (me == null || good == null || r.item_count <= 0 || Player.Num(good, "count") < r.item_count || Player.Num(me, "contribution") < cost)
                        reply.error_code = 1;
                    else
                    {
                        good["count"] = Player.Num(good, "count") - r.item_count;
                        me["contribution"] = Player.Num(me, "contribution") - cost;
                        var bagItem = player.Item(r.item_id);
                        if (bagItem == null)
                        {
                            bagItem = new JsonData();
                            bagItem["id"] = (int)r.item_id; bagItem["type"] = 1; bagItem["count"] = 0;
                            Player.List(player.Root, "items").Add(bagItem);
                        }
                        bagItem["count"] = Player.Num(bagItem, "count") + r.item_count;
                        Send(c, 3201, Bag());
                        PushContribution(c);
                    }
                    foreach (JsonData g in Player.List(player.LeagueData, "shop"))
                        reply.item_list.Add(new shop_item { item_id = (uint)Player.Num(g, "id"), item_count = (int)Player.Num(g, "count") });
                    return reply;
                }
                case 2507:
                {
                    var tech = Player.Obj(player.LeagueData, "tech");
                    var r = new s2c_league_technology_base_info_response { error_code = 0, refresh_time = (int)Player.Num(tech, "refresh_seconds"),
                        league_tech = TechEntry(Player.Num(tech, "target")) == null ? null : Tech(TechEntry(Player.Num(tech, "target"))) };
                    foreach (var e in SystemTechs()) r.sys_tech.Add(Tech(e));
                    return r;
                }
                case 2509:
                {
                    var r = new s2c_all_league_technology_response { error_code = 0 };
                    foreach (JsonData e in Player.List(Player.Obj(player.LeagueData, "tech"), "list")) r.tech_list.Add(Tech(e));
                    return r;
                }
                case 2501:
                {
                    var r = (c2s_set_league_target_tech_request)req;
                    var e = TechEntry(r.tech_id);
                    if (e == null) return new s2c_set_league_target_tech_response { error_code = 1, league_id = r.league_id };
                    Player.Obj(player.LeagueData, "tech")["target"] = (int)r.tech_id;
                    return new s2c_set_league_target_tech_response { error_code = 0, league_id = r.league_id, league_tech = Tech(e) };
                }
                case 2503:
                {
                    // The system's choice: the unfinished technologies, up to three, in list order; the refresh costs
                    // RefreshUnionSysTechGold gold, as its dialog shows.
                    AddGold(c, -LeagueSetting("RefreshUnionSysTechGold"));
                    var r = new s2c_refulsh_league_system_tech_response { error_code = 0, league_id = ((c2s_refulsh_league_system_tech_request)req).league_id };
                    foreach (var e in SystemTechs()) r.sys_tech.Add(Tech(e));
                    return r;
                }
                case 2505:
                {
                    // The technology goes up a level: the next id (id + 1), its points spent.
                    var r = (c2s_upgrade_league_tech_request)req;
                    var e = TechEntry(r.tech_id);
                    if (e == null) return new s2c_upgrade_league_tech_response { error_code = 1, league_id = r.league_id };
                    var tech = Player.Obj(player.LeagueData, "tech");
                    if (Player.Num(tech, "target") == r.tech_id) tech["target"] = (int)r.tech_id + 1;
                    e["id"] = (int)r.tech_id + 1;
                    e["level"] = (int)Player.Num(e, "level", 1) + 1;
                    e["point"] = 0;
                    e["status"] = Player.Num(e, "level") >= Player.Num(e, "max", 99) ? 3 : 2;
                    return new s2c_upgrade_league_tech_response { error_code = 0, league_id = r.league_id, tech_info = Tech(e) };
                }
                case 2462:
                case 2525:
                {
                    // The alliance castle built (2462, at the spot chosen, for the "league" config's Creat_Castle_Cost
                    // from the alliance's funds) or rebuilt where it stood (2525); its state, place and funds are pushed (2465),
                    // and a built castle moves in on the map (2725).
                    var lc = LeagueOwn(MyAlliance, "castle");
                    var info = LeagueOwn(MyAlliance, "info");
                    if (id == 2462)
                    {
                        var r = (c2s_league_create_castle_request)req;
                        if (Player.Num(info, "u_capital") < LeagueSetting("Creat_Castle_Cost")) return new s2c_league_create_castle_response { error_code = 1 };
                        info["u_capital"] = Player.Num(info, "u_capital") - LeagueSetting("Creat_Castle_Cost");
                        lc["x"] = r.grid_x; lc["y"] = r.grid_y;
                    }
                    lc["state"] = 1;
                    info["castle_state"] = 1;
                    info["league_local"] = "{\"kingdom\":" + player.Kingdom + ",\"gridX\":" + Player.Num(lc, "x") + ",\"gridY\":" + Player.Num(lc, "y") + "}";
                    PushLeague(c);
                    if (id == 2462) foreach (var p in AllianceMapPoints()) Send(c, 2725, new s2c_move_in_castle_notify { league_castle = p.league_castle, castle_type = 1 });
                    if (id == 2525) return new s2c_league_castle_rebuild_reponse { error_code = 0, kingdom_id = (int)player.Kingdom, pos_x = (int)Player.Num(lc, "x"), pos_y = (int)Player.Num(lc, "y") };
                    return new s2c_league_create_castle_response { error_code = 0, info = LeagueCastle() };
                }
                case 2466:
                {
                    var a = MyAlliance;
                    if (a == null) return new s2c_league_upgrade_response { error_code = 1 };
                    a["level"] = (int)Player.Num(a, "level", 1) + 1;
                    return new s2c_league_upgrade_response { error_code = 0, cur_level = (int)Player.Num(a, "level"), max_level = (int)Player.Num(LeagueOwn(a, "info"), "max_level") };
                }
                case 2470:
                {
                    // An alliance building one level up.
                    var r = (c2s_league_build_upgrade_request)req;
                    JsonData b = null;
                    foreach (JsonData x in Player.List(LeagueOwn(MyAlliance, "castle"), "builds")) if (Player.Num(x, "type") == r.type) b = x;
                    if (b == null) return new s2c_league_build_upgrade_response { error_code = 1 };
                    // The price of the level it leaves (its "funds" and "indenture" by level) comes off the
                    // alliance's supplies and contracts (2465).
                    int lv = (int)Player.Num(b, "level", 1);
                    var info = LeagueOwn(MyAlliance, "info");
                    Func<string, long> price = k => Player.List(b, k).Count >= lv ? long.Parse(Player.List(b, k)[lv - 1].ToString()) : 0;
                    if (Player.Num(info, "u_capital") < price("funds") || Player.Num(info, "indenture") < price("indenture"))
                        return new s2c_league_build_upgrade_response { error_code = 1 };
                    info["u_capital"] = Player.Num(info, "u_capital") - price("funds");
                    info["indenture"] = Player.Num(info, "indenture") - price("indenture");
                    var la = new s2c_league_attr_response_ntf { league_id = LeagueId };
                    la.attr.Add(new attr_info { fieldType = (int)ALLIANCE_ATTRIB.ALLIANCE_ATTRIB_ALLIANCE_GOLD, int64value = Player.Num(info, "u_capital") });
                    la.attr.Add(new attr_info { fieldType = (int)ALLIANCE_ATTRIB.ALLIANCE_ATTRIB_LEAGUE_CONTRACT, int64value = Player.Num(info, "indenture") });
                    Send(c, 2465, la);
                    b["level"] = lv + 1;
                    return new s2c_league_build_upgrade_response { error_code = 0, league_build = new league_build_info { type = r.type, level = (uint)Player.Num(b, "level") } };
                }
                case 2484:
                {
                    // The alliance barracks, league_data "barracks": {hire, max_hire, arms [{id, created, donated, build, seconds}]}.
                    var br = Player.Obj(player.LeagueData, "barracks");
                    var r = new s2c_alliance_barracks_info_response { error_code = 0, city_id = ((c2s_alliance_barracks_info_request)req).city_id,
                        cur_hire = Player.Num(br, "hire"), max_hire = Player.Num(br, "max_hire") };
                    foreach (JsonData x in Player.List(br, "arms"))
                        r.barracks_info.Add(new AllianceBarracksInfo { armsId = (uint)Player.Num(x, "id"), createnumber = (uint)Player.Num(x, "created"),
                            donateNumber = (uint)Player.Num(x, "donated"), createTimer = (int)Player.Num(x, "seconds"), buildnumber = (int)Player.Num(x, "build") });
                    return r;
                }
                case 4501:
                {
                    // The city's trade order, league_data "order": {id, reward, flush_seconds, artware [{table, state, quality, total, seconds}]}.
                    var o = Player.Obj(player.LeagueData, "order");
                    var r = new s2c_indent_list_response { indent_id = (uint)Player.Num(o, "id"), itemID = (uint)Player.Num(o, "reward"), flushCD = (uint)Player.Num(o, "flush_seconds") };
                    foreach (JsonData x in Player.List(o, "artware"))
                    {
                        if (!x.ContainsKey("due")) x["due"] = Player.Now + Player.Num(x, "seconds");
                        long left = Math.Max(0, Player.Num(x, "due") - Player.Now);
                        if (Player.Num(x, "state") == 1 && left == 0) x["state"] = 2;
                        r.artware_list.Add(new ArtwareInfo { table_id = (uint)Player.Num(x, "table"), state = (uint)Player.Num(x, "state"), quality = (uint)Player.Num(x, "quality", 1),
                            total_time = (ulong)Player.Num(x, "total"), left_time = (ulong)left });
                    }
                    return r;
                }
                case 4503:
                {
                    // Who sells the crafts of this table id, league_data "order.sellers" [{table, quality, league, name, x, y}].
                    var r = new s2c_artware_list_response();
                    foreach (JsonData x in Player.List(Player.Obj(player.LeagueData, "order"), "sellers"))
                        if (Player.Num(x, "table") == ((c2s_artware_list_request)req).table_id)
                            r.sell_list.Add(new ArtwareSellInfo { table_id = (uint)Player.Num(x, "table"), quality = (uint)Player.Num(x, "quality", 1), isLeague = (uint)Player.Num(x, "league"),
                                seller_name = Player.Str(x, "name"), posK = player.Kingdom, posX = (uint)Player.Num(x, "x"), posY = (uint)Player.Num(x, "y") });
                    return r;
                }
                case 4505:
                {
                    // A finished order (every craft done) pays its award, league_data "order.award"; the next order comes after flush_seconds.
                    var o = Player.Obj(player.LeagueData, "order");
                    bool done = Player.Num(o, "id") == ((c2s_indent_finish_request)req).indent_id && Player.List(o, "artware").Cast<JsonData>().All(x => Player.Num(x, "state") == 2);
                    if (!done) return new s2c_indent_finish_response { error_id = 1 };
                    var aw = Player.Obj(o, "award");
                    var award = new Indent_Award { silver = (uint)Player.Num(aw, "silver"), leagueFund = (uint)Player.Num(aw, "fund"), manuscript = (uint)Player.Num(aw, "manuscript"),
                        itemID = (uint)Player.Num(o, "reward"), itemCount = (uint)Player.Num(aw, "count") };
                    // The award is paid: silver to the castle, the fund and manuscripts to the alliance, the item to the bag.
                    var silver = Player.Obj(Player.Obj(player.Castle, "resources"), "silver");
                    silver["now"] = Player.Num(silver, "now") + award.silver;
                    var info = LeagueOwn(MyAlliance, "info");
                    info["u_capital"] = Player.Num(info, "u_capital") + award.leagueFund;
                    info["manuscript"] = Player.Num(info, "manuscript") + award.manuscript;
                    var bagItem = player.Item(award.itemID);
                    if (bagItem != null) bagItem["count"] = Player.Num(bagItem, "count") + award.itemCount;
                    if (bagItem != null) Send(c, 3201, Bag());
                    o["id"] = 0;
                    Player.List(o, "artware").Clear();
                    return new s2c_indent_finish_response { error_id = 0, award_info = award };
                }
                case 2511:
                {
                    // The enemies of league_data "enemies": {id, state (0 at war, 1 our peace offer, 2
                    // theirs), content}; name, tag, level, power, language and flag from the alliance.
                    var r = new s2c_get_league_enemy_list_response();
                    foreach (JsonData e in Player.List(player.LeagueData, "enemies")) r.enemy_list.Add(Enemy(e));
                    return r;
                }
                case 2513:
                {
                    // War is declared on an alliance that is not an enemy yet.
                    var a = Alliance(((c2s_league_declare_war_request)req).league_id);
                    if (a == null || a == MyAlliance || EnemyEntry(Player.Num(a, "id")) != null) return new s2c_league_declare_war_response { error_code = 1 };
                    var e = new JsonData();
                    e["id"] = (int)Player.Num(a, "id"); e["state"] = 0; e["content"] = ""; e["since"] = Player.Now;
                    Player.List(player.LeagueData, "enemies").Add(e);
                    return new s2c_league_declare_war_response { error_code = 0 };
                }
                case 2515:
                {
                    // Our peace offer waits for the enemy's answer.
                    var r = (c2s_league_make_peace_request)req;
                    var e = EnemyEntry(r.league_id);
                    if (e == null || Player.Num(e, "state") != 0) return new s2c_league_make_peace_response { error_code = 1 };
                    e["state"] = 1;
                    e["content"] = r.content ?? "";
                    return new s2c_league_make_peace_response { error_code = 0 };
                }
                case 2517:
                {
                    // Their offer accepted (1) ends the war, which goes to the war history as a peace (result 0); refused (2) the war goes on.
                    var r = (c2s_league_peace_answer_request)req;
                    var e = EnemyEntry(r.league_id);
                    if (e == null || Player.Num(e, "state") != 2) return new s2c_league_peace_answer_response { error_code = 1 };
                    if (r.answer == 1)
                    {
                        Player.List(player.LeagueData, "enemies").Remove(e);
                        var h = new JsonData();
                        h["id"] = r.league_id; h["result"] = 0; h["end"] = Player.Now;
                        Player.List(player.LeagueData, "war_history").Add(h);
                    }
                    else
                    {
                        e["state"] = 0;
                        e["content"] = "";
                    }
                    return new s2c_league_peace_answer_response { error_code = 0 };
                }
                case 2519:
                {
                    var r = new s2c_get_league_history_war_list_response { error_code = 0 };
                    foreach (JsonData h in Player.List(player.LeagueData, "war_history"))
                    {
                        var a = Alliance(Player.Num(h, "id"));
                        r.war_list.Add(new HistoryWarInfo { league_name = Player.Str(a, "name"), league_tag = Player.Str(a, "tag"), league_lv = (int)Player.Num(a, "level", 1),
                            league_power = a == null ? 0 : (int)LeaguePower(a), league_language = (int)Player.Num(a, "language", 1), result = (int)Player.Num(h, "result"),
                            league_flag = Flag(a == null ? null : Player.Obj(a, "flag")), end_time = (int)Player.Num(h, "end") });
                    }
                    return r;
                }
                case 2521:
                {
                    // The alliance's fights of league_data "fights": {type, attacker/defender {name, tag, x, y}, seconds}.
                    var r = new s2c_get_league_fight_list_response { error_code = 0 };
                    foreach (JsonData f in Player.List(player.LeagueData, "fights"))
                    {
                        if (!f.ContainsKey("due")) f["due"] = Player.Now + Player.Num(f, "seconds");
                        long left = Player.Num(f, "due") - Player.Now;
                        if (left <= 0) continue;
                        r.fight_list.Add(new LeagueFightInfo { fight_type = (int)Player.Num(f, "type"), player_attacker = FightSide(Player.Obj(f, "attacker")),
                            player_defender = FightSide(Player.Obj(f, "defender")), left_time = (int)left, init_time = (int)Player.Num(f, "seconds") });
                    }
                    return r;
                }
                case 4205:
                {
                    // The war records of league_data "war_records".
                    var r = new s2c_league_war_record_response();
                    foreach (JsonData w in Player.List(player.LeagueData, "war_records"))
                        r.record_list.Add(new WarRecord { war_type = (WarRecordType)(int)Player.Num(w, "type", 1), attacker = Player.Str(w, "attacker"), attack_tag = Player.Str(w, "attack_tag"),
                            defender = Player.Str(w, "defender"), defend_tag = Player.Str(w, "defend_tag"), war_result = (int)Player.Num(w, "result"), war_time = (int)Player.Num(w, "time"),
                            fight_x = (int)Player.Num(w, "x"), fight_y = (int)Player.Num(w, "y"), kindom_id = (int)player.Kingdom });
                    return r;
                }
                case 2460:
                    return new s2c_league_get_castle_response { info = LeagueCastle() };
                case 2429:
                {
                    var a = Alliance(((c2s_league_member_info_request)req).league_id);
                    var r = new s2c_league_member_info_response { error_code = a == null ? 1 : 0, league_id = ((c2s_league_member_info_request)req).league_id };
                    if (a != null) foreach (JsonData m in Player.List(a, "members")) r.member_list.Add(MemberInfo(a, m));
                    return r;
                }
                case 2535:
                {
                    // The leader's last logout and the gold the impeachment costs (league_data "impeach_cost").
                    var leader = Leader(MyAlliance);
                    return new s2c_league_impeach_info_response { last_logout_time = (int)Player.Num(leader, "logout"),
                        impeach_cost = (int)Player.Num(player.LeagueData, "impeach_cost"), reverce = "" };
                }
                case 2537:
                case 2533:
                {
                    // Impeachment makes the player leader and the old leader rank 4, for the gold it costs
                    // (league_data "impeach_cost", as 2535 told); a transfer makes the member leader and the player rank 4.
                    var a = MyAlliance;
                    var me = Member(a, player.UserId);
                    var other = id == 2537 ? Leader(a) : Member(a, id == 2533 ? ((c2s_league_transfer_request)req).member_id : 0);
                    if (me == null || other == null)
                        return id == 2537 ? (object)new s2c_eague_impeach_response { error_code = 1, reverce = "" } : new s2c_league_transfer_response { error_code = 1, reverce = "" };
                    other["rank"] = id == 2537 ? 4 : 5;
                    me["rank"] = id == 2537 ? 5 : 4;
                    if (id == 2537) AddGold(c, -Player.Num(player.LeagueData, "impeach_cost"));
                    PushLeague(c);
                    if (id == 2537) return new s2c_eague_impeach_response { error_code = 0, reverce = "" };
                    return new s2c_league_transfer_response { error_code = 0, member_id = ((c2s_league_transfer_request)req).member_id, reverce = "" };
                }
                case 2529:
                {
                    var a = MyAlliance;
                    var m = Member(a, ((c2s_kick_out_League_request)req).role_id);
                    if (m == null) return new s2c_kick_out_League_response { error_code = 1 };
                    Player.List(a, "members").Remove(m);
                    return new s2c_kick_out_League_response { error_code = 0 };
                }
                case 2445:
                {
                    // The applications to the alliance, each one a known player.
                    var a = Alliance(((c2s_league_apply_list_request)req).league_id);
                    var r = new s2c_league_apply_list_response { error_code = a == null ? 1 : 0 };
                    var known = Players();
                    if (a != null)
                        foreach (JsonData x in Player.List(a, "applies"))
                        {
                            var p = known.FirstOrDefault(k => k.player_id == (ulong)Player.Num(x, "user_id"));
                            if (p != null)
                                r.apply_list.Add(new league_apply_info { apply_id = p.player_id, apply_name = p.player_name, apply_icon = p.player_icon, apply_sign = "",
                                    apply_power = p.player_power, apply_killnum = 0, apply_time = (int)Player.Num(x, "time") });
                        }
                    return r;
                }
                case 2482:
                {
                    var r = new s2c_get_block_player_and_league_response { player_list = new SearchPlayerList(), league_list = new SearchLeagueList() };
                    var blocks = Player.Obj(player.Root, "blocks");
                    var known = Players();
                    foreach (JsonData b in Player.List(blocks, "players"))
                    {
                        var p = known.FirstOrDefault(k => k.player_id == ulong.Parse(b.ToString()));
                        if (p != null) r.player_list.player_info.Add(p);
                    }
                    foreach (JsonData b in Player.List(blocks, "leagues"))
                    {
                        var a = Alliance(long.Parse(b.ToString()));
                        if (a != null) r.league_list.league_info.Add(SearchLeague(a));
                    }
                    return r;
                }
                case 2539:
                {
                    // The alliance gifts of league_data "gifts": {id, gift (union_gift id), age (seconds
                    // before the run), state (0 closed, 1 opened), items [{type, id, num}]}.
                    var r = new s2c_league_gift_info_response { reverce = "" };
                    foreach (JsonData g in Player.List(player.LeagueData, "gifts")) r.gift_list.Add(Gift(g));
                    return r;
                }
                case 2541:
                {
                    // Opening a gift: its items go to the bag.
                    var g = LeagueGift(((c2s_open_league_gift_request)req).this_id);
                    if (g == null || Player.Num(g, "state") != 0) return new s2c_open_league_gift_response { error_code = 1, this_id = ((c2s_open_league_gift_request)req).this_id, reverce = "" };
                    g["state"] = 1;
                    foreach (JsonData i in Player.List(g, "items"))
                    {
                        var bagItem = player.Item(Player.Num(i, "id"));
                        if (bagItem == null)
                        {
                            bagItem = new JsonData();
                            bagItem["id"] = Player.Num(i, "id"); bagItem["type"] = 1; bagItem["count"] = 0;
                            Player.List(player.Root, "items").Add(bagItem);
                        }
                        bagItem["count"] = Player.Num(bagItem, "count") + Player.Num(i, "num", 1);
                    }
                    Send(c, 3201, Bag());
                    return new s2c_open_league_gift_response { error_code = 0, this_id = Player.Num(g, "id"), gift_info = Gift(g), reverce = "" };
                }
                case 2543:
                {
                    var g = LeagueGift(((c2s_clear_league_gift_request)req).this_id);
                    if (g != null) Player.List(player.LeagueData, "gifts").Remove(g);
                    return new s2c_clear_league_gift_response { error_code = g == null ? 1 : 0, this_id = ((c2s_clear_league_gift_request)req).this_id, reverce = "" };
                }
                case 2545:
                {
                    // Clearing all takes the opened gifts away.
                    var gifts = Player.List(player.LeagueData, "gifts");
                    foreach (var g in gifts.Cast<JsonData>().Where(g => Player.Num(g, "state") != 0).ToList()) gifts.Remove(g);
                    return new s2c_clear_all_league_gift_response { error_code = 0, reverce = "" };
                }
                case 2464:
                {
                    // The alliance's attributes asked for: power, supplies, level; statistics (50..61) from its "stats".
                    var r = (c2s_league_attr_request)req;
                    var a = Alliance(r.league_id);
                    var n = new s2c_league_attr_response_ntf { league_id = r.league_id };
                    if (a != null)
                        foreach (int k in r.attr)
                        {
                            long v;
                            if (k == 1) v = LeaguePower(a);
                            else if (k == 2) v = Player.Num(LeagueOwn(a, "info"), "u_capital");
                            else if (k == 3) v = Player.Num(a, "level", 1);
                            else if (Player.Obj(a, "stats").ContainsKey(k.ToString())) v = Player.Num(Player.Obj(a, "stats"), k.ToString());
                            else continue;
                            n.attr.Add(new attr_info { fieldType = k, int32value = (int)v, int64value = v, stringvalue = v.ToString() });
                        }
                    return n;
                }
            }
            return null;
        }

        /// <summary>The alliance settings the client changes: the generic reply echoes them, the alliance keeps them.</summary>
        void ChangeAlliance(Connection c, int id, object req, object reply)
        {
            var a = MyAlliance;
            switch (id)
            {
                case 2431:
                {
                    var r = (c2s_set_league_rank_name_request)req;
                    if (a != null && r.rank_info != null) Player.Obj(a, "rank_names")[r.rank_info.rank_level.ToString()] = r.rank_info.rank_name;
                    break;
                }
                case 2433:
                {
                    // Up (1) or down (2) one rank from the rank sent, within 1..4.
                    var r = (c2s_set_league_member_rank_request)req;
                    var m = Member(Alliance(r.league_id), r.user_id);
                    if (m == null) { ((s2c_set_league_member_rank_response)reply).error_code = 1; break; }
                    m["rank"] = Math.Max(1, Math.Min(4, r.rank_level + (r.opt_type == 1 ? 1 : -1)));
                    ((s2c_set_league_member_rank_response)reply).rank_level = (int)Player.Num(m, "rank");
                    break;
                }
                case 2423:
                {
                    // An alliance name or tag is taken when an alliance has it (any case).
                    var r = (c2s_repetition_name_request)req;
                    string key = r.name_type == Repetition_Name_Type.Repetition_Name_League_Name ? "name" : r.name_type == Repetition_Name_Type.Repetition_Name_League_Tag ? "tag" : null;
                    if (key != null)
                        ((s2c_repetition_name_response)reply).is_repetition = Alliances.Cast<JsonData>().Any(x => string.Equals(Player.Str(x, key), r.name, StringComparison.OrdinalIgnoreCase));
                    break;
                }
                case 2443: if (a != null) a["declar"] = ((c2s_change_league_describe_request)req).league_des ?? ""; break;
                case 2486: if (a != null) a["language"] = ((c2s_set_league_language_request)req).language; break;
                case 2476:
                {
                    // The price the page showed: the union_flag gold of each part changed (shape, pattern, logo, effect).
                    var f = ((c2s_set_league_flag_request)req).flag_info;
                    if (a == null || f == null) break;
                    var o = Flag(Player.Obj(a, "flag"));
                    Func<int, int, long> gold = (n, was) => n == was ? 0 : ConfigNum("union_flag", n, "gold");
                    AddGold(c, -(gold(f.flag_form, o.flag_form) + gold(f.flag_pattern, o.flag_pattern) + gold(f.flag_icon, o.flag_icon) + gold(f.flag_effect, o.flag_effect)));
                    a["flag"] = FlagJson(f);
                    break;
                }
                case 2427: if (a != null) a["color"] = (int)((c2s_Set_leagueColor_request)req).color_id; break;
                case 2439: if (a != null) a["auto"] = ((c2s_league_recruit_member_request)req).opt_type; break;
                case 2441:
                {
                    // Approval (1) makes the applicant a member at rank 1; either way the application ends.
                    var r = (c2s_approval_join_league_request)req;
                    if (a == null) break;
                    var ap = Player.List(a, "applies");
                    var x = ap.Cast<JsonData>().FirstOrDefault(k => (ulong)Player.Num(k, "user_id") == r.reply_id);
                    if (x == null) { ((s2c_approval_join_league_response)reply).error_code = 1; break; }
                    ap.Remove(x);
                    var p = Players().FirstOrDefault(k => k.player_id == r.reply_id);
                    if (r.reply_type == 1 && p != null)
                    {
                        var m = new JsonData();
                        m["user_id"] = (long)p.player_id; m["name"] = p.player_name; m["rank"] = 1; m["power"] = p.player_power; m["head"] = p.player_icon;
                        Player.List(a, "members").Add(m);
                    }
                    ((s2c_approval_join_league_response)reply).results = r.reply_type;
                    break;
                }
                case 2480:
                {
                    // Block (1) or unblock a player (1) or an alliance (2).
                    var r = (c2s_block_player_or_league_request)req;
                    var list = Player.List(Player.Obj(player.Root, "blocks"), r.block_type == 1 ? "players" : "leagues");
                    var has = list.Cast<JsonData>().FirstOrDefault(b => ulong.Parse(b.ToString()) == r.opt_id);
                    if (r.opt_type == 1 && has == null) list.Add((long)r.opt_id);
                    else if (r.opt_type != 1 && has != null) list.Remove(has);
                    break;
                }
            }
        }
    }
}
