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

        /// <summary>The full record: base info and the reverse JSON (league_data "info" for every alliance, with its gift level).</summary>
        league_base_info_ex LeagueBaseEx(JsonData a)
        {
            var info = JsonMapper.ToObject(Player.Obj(player.LeagueData, "info").ToJson());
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

        /// <summary>Every known player: the player and the members of the alliances.</summary>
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
            return list;
        }

        static bool Matches(string text, string part) { return !string.IsNullOrEmpty(part) && text.IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0; }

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
                Send(c, 2624, n);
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
                case 2468:
                    var lgD = Player.Obj(player.LeagueData, "donate");
                    var lgP = Player.Obj(lgD, "price");
                    return new s2c_league_donate_info_response { res_Tax = (int)Player.Num(lgD, "tax"), res_max = Player.Num(lgD, "max"),
                        price_update_ltime = (int)Player.Num(lgD, "price_seconds"), price = new league_donate_price_info {
                            food_cur = Player.Num(lgP, "food"), food_fur = Player.Num(lgP, "food_next"), wood_cur = Player.Num(lgP, "wood"), wood_fur = Player.Num(lgP, "wood_next"),
                            stone_cur = Player.Num(lgP, "stone"), stone_fur = Player.Num(lgP, "stone_next"), iron_cur = Player.Num(lgP, "iron"), iron_fur = Player.Num(lgP, "iron_next") } };
                case 2472:
                    var lgShop = new s2c_league_build_shop_list_response { left_time = (int)Player.Num(player.LeagueData, "shop_seconds") };
                    foreach (JsonData lgI in Player.List(player.LeagueData, "shop"))
                        lgShop.item_list.Add(new shop_item { item_id = (uint)Player.Num(lgI, "id"), item_count = (int)Player.Num(lgI, "count") });
                    return lgShop;
                case 2511:
                    var lgEnemies = new s2c_get_league_enemy_list_response();
                    foreach (JsonData lgE in Player.List(player.LeagueData, "enemies"))
                        lgEnemies.enemy_list.Add(new EnemyLeagueInfo { league_id = (uint)Player.Num(lgE, "id"), league_name = Player.Str(lgE, "name"),
                            league_tag = Player.Str(lgE, "tag"), league_lv = (int)Player.Num(lgE, "level", 1), league_power = (int)Player.Num(lgE, "power"),
                            league_flag = new league_flag_info { flag_form = (int)Player.Num(lgE, "flag_form", 101), flag_effect = (int)Player.Num(lgE, "flag_effect", 401) } });
                    foreach (var lgEnemy in lgEnemies.enemy_list) MessageMap.Complete(lgEnemy, 1);   // the flag's colours are read without a check
                    return lgEnemies;
                case 2460:
                    var lgC = Player.Obj(player.LeagueData, "castle");
                    var lgCastle = new league_castle_info { state = (int)Player.Num(lgC, "state"), grid_x = (int)Player.Num(lgC, "x"), grid_y = (int)Player.Num(lgC, "y"), kingdom = (int)player.Kingdom };
                    foreach (JsonData lgB in Player.List(lgC, "builds"))
                        lgCastle.build.Add(new league_build_info { type = (uint)Player.Num(lgB, "type"), level = (uint)Player.Num(lgB, "level", 1) });
                    return new s2c_league_get_castle_response { info = lgCastle };
                case 2429:
                {
                    var a = Alliance(((c2s_league_member_info_request)req).league_id);
                    var r = new s2c_league_member_info_response { error_code = a == null ? 1 : 0, league_id = ((c2s_league_member_info_request)req).league_id };
                    if (a != null) foreach (JsonData m in Player.List(a, "members")) r.member_list.Add(MemberInfo(a, m));
                    return r;
                }
            }
            return null;
        }
    }
}
