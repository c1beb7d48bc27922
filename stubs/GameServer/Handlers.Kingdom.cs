// Stands in for the game server's kingdom map (a plain stand-in; no game rules rebuilt): the map
// points of player.json "world" around the view, bookmarks, the marches the client starts (kept
// until they end or are recalled, with the pushes the client listens to), scouting and its report
// mail, the other players' marches towards the castle (alarms), rallies, castle moves, transports,
// reinforcements and the hire of barbarians.
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace GameServerStandIn
{
    using proto.new_message;

    public partial class Server
    {
        /// <summary>A march of the player's: its current phase as the client is told it, the castle
        /// it belongs to, and a phase counter so a recall cancels the pending phase change.</summary>
        class Marching
        {
            public MarchInfo Info;
            public uint Castle;
            public int Phase;
            public long Due;
        }

        readonly Dictionary<uint, Marching> marching = new Dictionary<uint, Marching>();

        JsonData World { get { return Player.Obj(player.Root, "world"); } }
        int MarchSeconds { get { return (int)Player.Num(player.Root, "march_seconds", 60); } }

        object GameKingdom(Connection c, int id, object req)
        {
            switch (id)
            {
                case 2701:
                case 2749:
                {
                    // Entering the map (or the guide's view): the points around the requested tile.
                    var r = req as c2s_enter_map_request;
                    var v = req as c2s_Get_MapView_request;
                    int x = r != null ? r.gird_x : v != null ? v.gird_x : 0, y = r != null ? r.gird_y : v != null ? v.gird_y : 0;
                    return new s2c_enter_map_response { server_id = player.Kingdom, ErrCode = 0, map_info = PointsAround(x, y) };
                }
                case 2703:
                {
                    var r = req as c2s_move_map_request;
                    return new s2c_move_map_response { server_id = player.Kingdom, ErrCode = 0, map_info = PointsAround(r.gird_x, r.gird_y) };
                }
                case 2747:
                {
                    var r = req as c2s_get_targert_mapinfo_request;
                    JsonData p = PointAt(r.gird_x, r.gird_y);
                    var pi = p == null ? null : MapPoint(p);
                    return new s2c_get_targert_mapinfo_response { server_id = player.Kingdom, ErrCode = pi == null ? 1u : 0u, map_info = pi ?? new PointInfo { Ptype = 1 } };
                }
                case 2721: return PointDetail(req as c2s_mappoint_detail_request);
                case 2727:
                {
                    // Bookmarks (player.json "world.bookmarks": {id, k, x, y, name, type}).
                    var b = new s2c_Get_CollectType_Response();
                    foreach (JsonData m in Player.List(World, "bookmarks")) b.c_info.Add(Bookmark(m));
                    return b;
                }
                case 2729:
                {
                    var r = req as c2s_Op_CollectType_Request;
                    var list = Player.List(World, "bookmarks");
                    JsonData m = null;
                    foreach (JsonData e in list) if (Player.Num(e, "id") == r.info.ID) m = e;
                    // op 1 adds (the new bookmark gets the next id; the client sends 0), 2 deletes, 3 edits.
                    if (r.op == 1)
                    {
                        m = new JsonData();
                        m["id"] = list.Count == 0 ? 1 : list.Cast<JsonData>().Max(e => (int)Player.Num(e, "id")) + 1;
                        m["k"] = (int)r.info.kingid; m["x"] = r.info.xID; m["y"] = r.info.yID;
                        list.Add(m);
                    }
                    else if (r.op == 2 && m != null) list.Remove(m);
                    if (m != null && r.op != 2) { m["name"] = r.info.cName ?? ""; m["type"] = r.info.cType; }
                    return new s2c_Op_CollectType_Response { error_id = r.op != 1 && m == null ? 1 : 0, op = r.op, info = m != null ? Bookmark(m) : r.info };
                }
                case 2421:
                {
                    // The minimap's allies: the castles of player.json "world" in the player's alliance.
                    var a = new s2c_league_coord_response { error_code = 0 };
                    foreach (JsonData p in Player.List(World, "points"))
                        if (Player.Str(p, "type") == "castle" && Ally(p))
                            a.coord_list.Add(new league_coord_info { leaguer_type = 1, grid_x = (int)Player.Num(p, "x"), grid_y = (int)Player.Num(p, "y") });
                    return a;
                }
                case 2709:
                {
                    var r = req as c2s_march_request;
                    if (r.march_type != MarchType.league_army_go && r.march_type != MarchType.league_army_hire) return StartMarch(c, r, 0);
                    // Troops given to or hired from the alliance barracks: over once delivered (AllianceArmyMarch).
                    var m = new c2s_march_response { castle_id = r.castle_id, marching_id = ++marchIds, marching_left_time = MarchSeconds, error_code = 0 };
                    m.Speedlist.Add(new MarchSpeedInfo { march_speed = 1, march_time = MarchSeconds });
                    AllianceArmyMarch(c, r);
                    return m;
                }
                case 2713:
                {
                    // A recall: the march turns home from where it is (a stay from its point).
                    var r = req as c2s_marching_return_request;
                    Marching m;
                    if (!marching.TryGetValue(r.marching_id, out m) || IsBack(m.Info.Mtype))
                        return new s2c_marching_return_response { castle_id = r.castle_id, error_code = 1, marching_info = new MarchInfo() };
                    // From a stay it is the way home; on its way out, the way it came so far.
                    int secs = StayOf.ContainsValue(m.Info.Mtype) ? MarchSeconds : (int)Math.Max(1, m.Info.total_time - Math.Max(0, m.Due - Player.Now));
                    TurnBack(c, m, secs, false);
                    return new s2c_marching_return_response { castle_id = m.Castle, error_code = 0, marching_info = m.Info };
                }
                case 2717:
                {
                    // Type 0: the castle's own marches; type 1: the marches of others coming to it.
                    var r = req as c2s_March_Info_Request;
                    var mi = new s2c_March_Info_Response { castle_id = r.castle_id, type = r.type };
                    if (r.type == 0)
                        foreach (var m in marching.Values) { if (m.Castle == r.castle_id) mi.marching_info.Add(Now(m)); }
                    else
                        foreach (JsonData w in Player.List(World, "marches")) mi.marching_info.Add(Incoming(w));
                    return mi;
                }
                case 2735:
                {
                    // The scouting of a march coming to the castle: what its sender's castle holds.
                    var r = req as c2s_March_Spy_Info_Request;
                    JsonData w = Player.List(World, "marches").Cast<JsonData>().FirstOrDefault(e => Player.Num(e, "id") == r.march_id);
                    if (w == null) return new s2c_March_Spy_Info_Response { error_id = 1, march_id = r.march_id, spy_info = "{}" };
                    JsonData from = CastleOf(Player.Num(w, "user_id"));
                    var spy = ScoutReport(from, Player.List(w, "troops"));
                    return new s2c_March_Spy_Info_Response { error_id = 0, march_id = r.march_id, spy_info = spy.ToJson() };
                }
                case 2425:
                {
                    // Before a transport: the target's castle and the march to it.
                    var r = req as c2s_resource_trade_pre_request;
                    JsonData t = CastleOf((long)r.target_role_id);
                    if (t == null) return new s2c_resource_trade_pre_response { error_code = 1 };
                    return new s2c_resource_trade_pre_response { error_code = 0, target_role_id = r.target_role_id, target_city_id = (uint)Player.Num(t, "castle_id"),
                        target_kingdom = player.Kingdom, target_grid_x = (uint)Player.Num(t, "x"), target_grid_y = (uint)Player.Num(t, "y"),
                        march_type = 20, march_time = (uint)MarchSeconds, res_max = (uint)Player.Num(World, "transport_max", 100000), city_cess = (uint)Player.Num(World, "transport_tax") };
                }
                case 2498:
                {
                    // Before a reinforcement: the room left in the ally's embassy.
                    var r = req as c2s_check_aid_army_request;
                    JsonData t = Player.List(World, "points").Cast<JsonData>().FirstOrDefault(p => Player.Str(p, "type") == "castle" && Player.Num(p, "castle_id") == r.castle_id);
                    if (t == null) return new s2c_check_aid_army_response { error_id = 1, castle_id = r.castle_id, local = new LocalInfo() };
                    return new s2c_check_aid_army_response { error_id = 0, castle_id = r.castle_id, left_cap = (int)Player.Num(t, "aid_room"),
                        local = new LocalInfo { kingdom = (int)player.Kingdom, gird_x = (int)Player.Num(t, "x"), gird_y = (int)Player.Num(t, "y") } };
                }
                case 2871:
                {
                    // Before a castle move (UITouchPanel.move_castle): the move and siege cards asked for, none of
                    // them in effect on the castle (state 0).
                    var r = req as c2s_Check_Card_Release_Request;
                    var cr = new s2c_Check_Card_Release_Response();
                    foreach (var k in r.card_list) cr.card_list.Add(new CardReleaseData { card_id = k.card_id, state = 0 });
                    return cr;
                }
                case 2739: return CreateMass(c, req as c2s_Create_Mass_Request);
                case 2741:
                {
                    var r = req as c2s_Get_Mass_Request;
                    JsonData m = Mass(r.mass_id);
                    return new c2s_Get_Mass_response { error_code = m == null ? 1u : 0u, mass_info = m == null ? new Mass_Info() : MassInfo(m) };
                }
                case 2743: return JoinMass(c, req as c2s_Join_Mass_request);
                case 2745: return MassOperation(c, req as c2s_Mass_Operation_request);
                case 2623:
                {
                    // Castle attributes: the scout cost (SCOUT_COST 1) as ATTR_TYPE_CITY_SCOUT_SWITCH (110); the room
                    // for hired barbarians (the castle reserve's left_tribe and max_tribe) as 82 and 83.
                    var r = req as c2s_attr_request;
                    if (r.hero_id != 0) return HeroSkills(r);
                    var a = new s2c_attr_response_ntf { user_id = r.user_id, city_id = r.city_id };
                    if (r.Attr.Contains((int)proto.data.castle_attr_type.SCOUT_COST)) a.attr.Add(new attr_info { fieldType = (int)ATTR_MSG_TYPE.ATTR_TYPE_CITY_SCOUT_SWITCH, int32value = (int)Player.Num(player.Castle, "scout_consume") });
                    JsonData reserve = Player.Obj(player.Castle, "reserve");
                    a.attr.Add(new attr_info { fieldType = 82, int64value = Player.Num(reserve, "left_tribe") });
                    a.attr.Add(new attr_info { fieldType = 83, int64value = Player.Num(reserve, "max_tribe") });
                    CityAttrs(r, a);
                    // The embassy's room (the castle reserve's max_aid) as ATTR_TYPE_CITY_MAX_AID_CAP, read as int64.
                    if (r.Attr.Contains((int)ATTR_MSG_TYPE.ATTR_TYPE_CITY_MAX_AID_CAP)) a.attr.Add(new attr_info { fieldType = (int)ATTR_MSG_TYPE.ATTR_TYPE_CITY_MAX_AID_CAP, int64value = Player.Num(reserve, "max_aid") });
                    // The profile's statistics (player_information 701, an id above 500 as the client hands only those to the profile): the player's power (player.json "power"), read as int64.
                    if (r.Attr.Contains(701)) a.attr.Add(new attr_info { fieldType = 701, int64value = Player.Num(player.Root, "power") });
                    return a;
                }
                case 2488:
                {
                    // The embassy: allies' armies stationed in the castle, player.json "aid_armies".
                    var armies = new s2c_get_aid_army_response();
                    foreach (JsonData a in Player.List(player.Root, "aid_armies"))
                    {
                        var pa = new PlayerAidArmy { player_name = Player.Str(a, "name"), player_rank = (int)Player.Num(a, "rank", 1), arrived_time = (int)Player.Num(a, "arrived") };
                        pa.aid_list.Add(new AidArmyInfo { aid_id = (int)Player.Num(a, "army_id", 1001), aid_count = (int)Player.Num(a, "count") });
                        armies.player_aid_list.Add(pa);
                    }
                    return armies;
                }
                case 2492:
                    Player.List(player.Root, "aid_armies").Clear();   // all sent home
                    return new s2c_aid_army_all_repatriate_response { error_code = 0 };
            }
            return null;
        }

        /// <summary>After the game login: the alarm (2733) of the marches of others coming to the
        /// castle (player.json "world.marches": {id, user_id, name, type, seconds, troops}). They set
        /// out at the first login; when one arrives it leaves the alarm, and a scout leaves the
        /// be-scouted mail (type 3, sub 6).</summary>
        void KingdomLoginPushes(Connection c)
        {
            foreach (JsonData w in Player.List(World, "marches"))
            {
                if (w.ContainsKey("due")) continue;
                JsonData march = w;
                w["due"] = Player.Now + Player.Num(w, "seconds");
                After((int)Player.Num(w, "seconds"), () => Arrived(c, march));
            }
            Alarm(c);
            Send(c, 2624, HeroEnergy());
        }

        /// <summary>The heroes' energy (player.json "hero_energy": now, per_hour, max), which a hero's
        /// monster attack spends (attribute ATTR_TYPE_HERO_POINT, a resource's JSON).</summary>
        s2c_attr_response_ntf HeroEnergy()
        {
            JsonData e = Player.Obj(player.Root, "hero_energy");
            var n = new s2c_attr_response_ntf { user_id = player.UserId, city_id = player.CityId };
            n.attr.Add(new attr_info { fieldType = (int)ATTR_MSG_TYPE.ATTR_TYPE_HERO_POINT, stringvalue = string.Format(
                "{{\"res_current_value\":{0},\"res_hour_output\":{1},\"res_store_max\":{2},\"res_store_protect\":0}}",
                Player.Num(e, "now"), Player.Num(e, "per_hour"), Player.Num(e, "max")) });
            return n;
        }

        /// <summary>A hero reaching a monster (hero_go): the hero's blow (player.json "world.hero_damage",
        /// in hundredths of the monster's life) takes the monster's life down, as its tile tells (2708);
        /// the blow costs the monster's energy (its "tili"); a monster with no life left leaves the map (2715).</summary>
        void HeroFight(Connection c, MarchInfo m)
        {
            JsonData monster = PointAt(m.TargetX, m.TargetY);
            if (monster == null || Player.Str(monster, "type") != "monster") return;
            long life = Math.Max(0, Player.Num(monster, "life") - Player.Num(World, "hero_damage", 40) * Player.Num(monster, "total_life") / 100);
            monster["life"] = life;
            JsonData e = Player.Obj(player.Root, "hero_energy");
            e["now"] = Math.Max(0, Player.Num(e, "now") - Player.Num(monster, "tili", 10));
            Send(c, 2624, HeroEnergy());
            var map = new ManyPointInfo();
            map.map_info.Add(MapPoint(monster));
            if (life > 0)
                Send(c, 2708, new s2c_change_mapobj_notify { map_info = map });
            else
            {
                Player.List(World, "points").Remove(monster);
                Send(c, 2715, new s2c_marching_disappear_notify { map_info = map });
            }
        }

        void Alarm(Connection c)
        {
            var n = new s2c_March_Alarm_Notify { castle_id = player.CityId, march_id = 0 };
            foreach (JsonData w in Player.List(World, "marches"))
                n.march_info_list.Add(new OtherMarchInfo { relation_type = (uint)Player.Num(w, "relation", 1), userName = Player.Str(w, "name"),
                    icon_id = (uint)Player.Num(w, "icon", 1), league_flag = Player.Str(w, "tag"), march_id = (uint)Player.Num(w, "id"),
                    left_time = (int)Math.Max(0, Player.Num(w, "due") - Player.Now), total_time = (int)Player.Num(w, "seconds") });
            Send(c, 2733, n);
        }

        void Arrived(Connection c, JsonData w)
        {
            Player.List(World, "marches").Remove(w);
            if (Player.Num(w, "type") == 25)
            {
                var mail = new JsonData();
                var content = new JsonData();
                content["playerName"] = Player.Str(w, "name"); content["iconID"] = (int)Player.Num(w, "icon", 1); content["leagueFlag"] = Player.Str(w, "tag");
                var digest = new JsonData();
                digest["p1"] = Player.Str(w, "name");
                mail["guid"] = Guid.NewGuid().ToString("N"); mail["type"] = 3; mail["sub"] = 6; mail["state"] = 1; mail["stamp"] = Player.Now;
                mail["digest"] = digest; mail["content"] = content;
                Player.List(player.Root, "mails").Add(mail);
                Send(c, 3008, new s2c_new_mail_notify { type = 3 });
            }
            Alarm(c);
        }

        #region map points

        /// <summary>The points within the view the client draws around (x, y) (its Add_Vctor window):
        /// the player's castle and the points of player.json "world.points".</summary>
        ManyPointInfo PointsAround(int x, int y)
        {
            var mp = new ManyPointInfo();
            Func<long, long, bool> near = (px, py) => px >= x - 7 && px <= x + 7 && py >= y - 9 && py <= y + 9;
            if (near(Player.Num(player.Castle, "x"), Player.Num(player.Castle, "y")))
                mp.map_info.Add(new PointInfo { Ptype = 2, castle_info = player.MapCastle() });
            foreach (JsonData p in Player.List(World, "points"))
                if (near(Player.Num(p, "x"), Player.Num(p, "y"))) mp.map_info.Add(MapPoint(p));
            mp.map_info.AddRange(AllianceMapPoints().Where(p => near(p.league_castle.gridX, p.league_castle.gridY)));
            return mp;
        }

        JsonData PointAt(int x, int y)
        {
            return Player.List(World, "points").Cast<JsonData>().FirstOrDefault(p => Player.Num(p, "x") == x && Player.Num(p, "y") == y);
        }

        JsonData CastleOf(long userId)
        {
            return Player.List(World, "points").Cast<JsonData>().FirstOrDefault(p => Player.Str(p, "type") == "castle" && Player.Num(p, "user_id") == userId);
        }

        /// <summary>The alliance (player.json "alliances") a player of the world is a member of; null for none.</summary>
        JsonData AllianceOf(long userId)
        {
            foreach (JsonData a in Player.List(player.Root, "alliances"))
                foreach (JsonData m in Player.List(a, "members"))
                    if (Player.Num(m, "user_id") == userId) return a;
            return null;
        }

        /// <summary>A castle of "world.points" stands in the player's alliance.</summary>
        bool Ally(JsonData p)
        {
            JsonData a = p == null ? null : AllianceOf(Player.Num(p, "user_id"));
            return a != null && Player.Num(player.Root, "league_id") != 0 && Player.Num(a, "id") == Player.Num(player.Root, "league_id");
        }

        PointInfo MapPoint(JsonData p)
        {
            int x = (int)Player.Num(p, "x"), y = (int)Player.Num(p, "y");
            switch (Player.Str(p, "type"))
            {
                case "castle":
                    JsonData league = AllianceOf(Player.Num(p, "user_id"));
                    return new PointInfo { Ptype = 2, castle_info = new CastleInfo {
                        userID = (ulong)Player.Num(p, "user_id"), userName = Player.Str(p, "name"), castle_id = (uint)Player.Num(p, "castle_id"),
                        castle_Name = Player.Str(p, "castle"), castle_Lv = (int)Player.Num(p, "level", 1), kingID = player.Kingdom,
                        kingName = Player.Str(player.Root, "kingdom_name", "Kingdom"), gridX = x, gridY = y,
                        league_id = (uint)Player.Num(league, "id"), leagueName = Player.Str(league, "name"), league_flag = Player.Str(league, "tag"),
                        extend = "{\"last_defence\":0,\"loseinfo\":{\"isLosing\":0,\"endTime\":0,\"tag\":\"\"},\"power\":" + Player.Num(p, "power") +
                                 ",\"has_6relic\":0,\"relic_count\":0,\"result\":2}" } };
                case "resource":
                    return new PointInfo { Ptype = 6, resource_info = Resource(p) };
                case "monster":
                    return new PointInfo { Ptype = 5, monster_info = new MonsterInfo { id = (uint)Player.Num(p, "id"), monsterLevel = (int)Player.Num(p, "level", 1),
                        gridX = x, gridY = y, cur_life = (int)Player.Num(p, "life"), total_life = (int)Player.Num(p, "total_life"), left_time = (int)Player.Num(p, "seconds") } };
                case "tribe":
                    return new PointInfo { Ptype = 4, tribe_castle_info = new TribecastleInfo { tribeLevel = (int)Player.Num(p, "level", 1), AID = (uint)Player.Num(p, "army_id"),
                        Acount = (int)Player.Num(p, "count"), gridX = x, gridY = y, left_time = (int)Player.Num(p, "seconds"), left_hire = (int)(Player.Num(p, "hire") - Player.Num(p, "hired")),
                        hire_count = (int)Player.Num(p, "hire") } };
                case "relic":
                    return new PointInfo { Ptype = 9, relic_info = new RelicInfo { relic_id = (uint)Player.Num(p, "id"), relic_level = (int)Player.Num(p, "level", 1),
                        gridX = x, gridY = y, total_carry = (int)Player.Num(p, "carry"), cur_carry = (int)Player.Num(p, "carry") } };
            }
            return new PointInfo { Ptype = 1, empty_info = new EmptyInfo { gridX = x, gridY = y } };
        }

        static ResourceInfo Resource(JsonData p)
        {
            return new ResourceInfo { Rtype = (int)Player.Num(p, "res", 1), resLevel = (int)Player.Num(p, "level", 1), rescount = (int)Player.Num(p, "count"),
                gridX = (int)Player.Num(p, "x"), gridY = (int)Player.Num(p, "y"), resID = (uint)Player.Num(p, "id") };
        }

        /// <summary>A point's details (2721): a resource field, a barbarian camp (its troops and the
        /// troops for hire), a monster, a relic.</summary>
        s2c_mappoint_detail_response PointDetail(c2s_mappoint_detail_request r)
        {
            var d = new s2c_mappoint_detail_response { target_grid_x = r.target_grid_x, target_grid_y = r.target_grid_y, ptype = 1, resDetail = new MapPointDetail() };
            JsonData p = PointAt(r.target_grid_x, r.target_grid_y);
            switch (p == null ? "" : Player.Str(p, "type"))
            {
                case "resource":
                    d.ptype = 6;
                    d.resDetail.resDetail = new ResourceInfoDetail { baesInfo = Resource(p), totoal = (int)Player.Num(p, "count") };
                    break;
                case "tribe":
                    d.ptype = 4;
                    d.resDetail.tribeDetail = new TribecastleDetail { tribeLevel = (int)Player.Num(p, "level", 1), tribeID = (uint)Player.Num(p, "id"), aid = (uint)Player.Num(p, "army_id"),
                        fight = new ItemCount { total = (int)Player.Num(p, "count"), left = (int)Player.Num(p, "count") },
                        sell = new ItemCount { total = (int)Player.Num(p, "hire"), left = (int)Player.Num(p, "hire") - (int)Player.Num(p, "hired") },
                        resID = (uint)Player.Num(p, "res", 1), res = new ItemCount { total = (int)Player.Num(p, "res_count"), left = (int)Player.Num(p, "res_count") },
                        left_time = (int)Player.Num(p, "seconds") };
                    break;
                case "monster":
                    d.ptype = 5;
                    d.resDetail.monsterDetail = MapPoint(p).monster_info;
                    break;
                case "relic":
                    d.ptype = 9;
                    d.resDetail.relicDetail = new RelicInfoDetail { base_info = MapPoint(p).relic_info };
                    Digging(r.target_grid_x, r.target_grid_y, d.resDetail.relicDetail);   // (Handlers.Magic.cs)
                    break;
            }
            return d;
        }

        static C_Info Bookmark(JsonData m)
        {
            return new C_Info { ID = (uint)Player.Num(m, "id"), kingid = (uint)Player.Num(m, "k"), xID = (int)Player.Num(m, "x"), yID = (int)Player.Num(m, "y"),
                cName = Player.Str(m, "name"), cType = (int)Player.Num(m, "type") };
        }

        #endregion

        #region marches

        /// <summary>The go type and what it becomes: where a stay follows the arrival, the march stays
        /// (until recalled); otherwise it turns home at once. Each phase lasts march_seconds.</summary>
        static readonly Dictionary<int, int> StayOf = new Dictionary<int, int> { { 1, 3 }, { 4, 6 }, { 14, 15 }, { 31, 32 }, { 36, 37 } };
        static readonly Dictionary<int, int> BackOf = new Dictionary<int, int> {
            { 1, 2 }, { 3, 2 }, { 4, 5 }, { 6, 5 }, { 7, 8 }, { 9, 10 }, { 12, 13 }, { 14, 13 }, { 15, 13 }, { 16, 17 }, { 18, 19 }, { 20, 21 }, { 22, 23 },
            { 25, 26 }, { 29, 30 }, { 31, 33 }, { 32, 33 }, { 34, 35 }, { 36, 38 }, { 37, 38 } };

        static bool IsBack(int type) { return BackOf.ContainsValue(type) && !StayOf.ContainsValue(type); }

        /// <summary>A march leaves (2709, or a rally's join): its troops leave the castle's troops,
        /// and it reaches the target in march_seconds. Hired barbarians (hire_tribe_back 24) come
        /// from the camp to the castle and join its troops.</summary>
        c2s_march_response StartMarch(Connection c, c2s_march_request r, uint massId)
        {
            int secs = MarchSeconds;
            JsonData to = PointAt(r.target_grid_x, r.target_grid_y);
            // A castle whose scout switch (the castle attribute ATTR_TYPE_CITY_SCOUT_SWITCH) is on turns scouts away (2735).
            if (r.march_type == (MarchType)25 && Player.Num(to, "scout_switch") != 0)
                return new c2s_march_response { castle_id = r.castle_id, error_code = 2735 };
            var castle = player.Castle;
            // A scout costs the price its page shows (ReconMgr.Set_Scout_consume): the castle level's scout_cost less
            // the castle's scout_consume, in silver.
            if (r.march_type == (MarchType)25)
                AddResources(c, new long[] { 0, 0, 0, 0, 0, Player.Num(castle, "scout_consume") - ConfigNum("city_level", Player.Num(castle, "level", 1), "scout_cost") });
            var info = new MarchInfo { userID = player.UserId, userName = player.Name, league_id = (uint)Player.Num(player.Root, "league_id"), march_id = ++marchIds,
                Mtype = (int)r.march_type, kingdom = (int)player.Kingdom, sourceX = (int)Player.Num(castle, "x"), sourceY = (int)Player.Num(castle, "y"),
                TargetX = r.target_grid_x, TargetY = r.target_grid_y, total_time = secs, left_time = secs, hero_id = r.hero_id, mass_id = massId,
                icon_id = (uint)Player.Num(player.Root, "head_icon", 1) };
            JsonData target = PointAt(r.target_grid_x, r.target_grid_y);
            if (target != null && Player.Str(target, "type") == "castle")
            {
                info.targert_userID = (ulong)Player.Num(target, "user_id");
                info.targert_league_id = (uint)Player.Num(AllianceOf(Player.Num(target, "user_id")), "id");
            }
            info.Alist.AddRange(r.army_list);
            info.Rlist.AddRange(r.rlist);
            info.Speedlist.Add(new MarchSpeedInfo { march_speed = 1, march_time = secs });
            bool hire = r.march_type == (MarchType)24;
            foreach (var a in r.army_list)
            {
                var t = player.Troop(a.AID);
                if (!hire) t["normal"] = Math.Max(0, Player.Num(t, "normal") - a.ACount);
                else if (target != null)
                {
                    // The camp has that many fewer for hire, the castle that much less room for them.
                    target["hired"] = Player.Num(target, "hired") + a.ACount;
                    JsonData reserve = Player.Obj(player.Castle, "reserve");
                    reserve["left_tribe"] = Math.Max(0, Player.Num(reserve, "left_tribe") - a.ACount);
                }
            }
            if (hire && target != null)
            {
                // The hired walk from the camp to the castle; the march shows on the map (2707),
                // which gives the castle its march bar, and the camp's tile tells the fewer left
                // for hire (2708).
                info.sourceX = r.target_grid_x; info.sourceY = r.target_grid_y;
                info.TargetX = (int)Player.Num(castle, "x"); info.TargetY = (int)Player.Num(castle, "y");
                var march = new s2c_new_mapobj_notify { map_info = new ManyPointInfo() };
                march.map_info.map_info.Add(new PointInfo { Ptype = 7, march_info = info });
                Send(c, 2707, march);
                var changed = new s2c_change_mapobj_notify { map_info = new ManyPointInfo() };
                changed.map_info.map_info.Add(MapPoint(target));
                Send(c, 2708, changed);
            }
            if (r.hero_id != 0) HeroOut(c, r.hero_id, true);
            var m = new Marching { Info = info, Castle = r.castle_id != 0 ? r.castle_id : player.CityId };
            marching[info.march_id] = m;
            Phase(m, secs, () => { if (hire) Home(c, m); else Arrive(c, m); });
            var reply = new c2s_march_response { castle_id = m.Castle, marching_id = info.march_id, marching_left_time = secs, error_code = 0 };
            reply.Speedlist.Add(new MarchSpeedInfo { march_speed = 1, march_time = secs });
            return reply;
        }

        void Phase(Marching m, int secs, Action next)
        {
            int phase = ++m.Phase;
            m.Due = secs > 0 ? Player.Now + secs : 0;
            if (secs > 0) After(secs, () => { if (m.Phase == phase && marching.ContainsKey(m.Info.march_id)) next(); });
        }

        /// <summary>The march as it stands now (left time counted down).</summary>
        static MarchInfo Now(Marching m)
        {
            if (m.Due > 0) m.Info.left_time = (int)Math.Max(0, m.Due - Player.Now);
            return m.Info;
        }

        void Arrive(Connection c, Marching m)
        {
            int stay;
            if (m.Info.Mtype == 25) ScoutMail(c, m.Info);
            if (m.Info.Mtype == 20) Transported(c, m.Info);
            if (m.Info.Mtype == 16) HeroFight(c, m.Info);
            if (!StayOf.TryGetValue(m.Info.Mtype, out stay) || stay == 3 && PointAt(m.Info.TargetX, m.Info.TargetY) == null)
            {
                TurnBack(c, m, m.Info.total_time, true);
                return;
            }
            m.Info.Mtype = stay;
            m.Info.total_time = m.Info.left_time = 0;
            m.Info.Speedlist.Clear();
            JsonData field = PointAt(m.Info.TargetX, m.Info.TargetY);
            if (stay == 3 && field != null)
            {
                // Gathering: the field's resources, in gather_seconds (world); then the march goes home with them.
                int secs = (int)Player.Num(World, "gather_seconds", 60);
                int count = (int)Player.Num(field, "count");
                m.Info.total_time = m.Info.left_time = secs;
                m.Info.army_weight = count;
                m.Info.res_get_speed = count * 3600f / secs;
                Phase(m, secs, () =>
                {
                    field["count"] = 0;
                    m.Info.Rlist.Add(new CollectRes { rtype = (int)Player.Num(field, "res", 1), rcount = count });
                    TurnBack(c, m, MarchSeconds, true);
                });
            }
            else if (stay == 37 && field != null) Dig(c, m, field);   // (Handlers.Magic.cs)
            else Phase(m, 0, null);
            Send(c, 2719, new s2c_marchinging_self_event_notify { castle_id = m.Castle, march_event = 1, marching_info = m.Info });
            Send(c, 2711, new s2c_marchinging_event_notify { castle_id = m.Castle, march_event = 1, marching_info = m.Info });
        }

        /// <summary>The march turns home (at its arrival, or recalled): it is home secs later.</summary>
        void TurnBack(Connection c, Marching m, int secs, bool tell)
        {
            int back;
            m.Info.Mtype = BackOf.TryGetValue(m.Info.Mtype, out back) ? back : m.Info.Mtype;
            m.Info.total_time = secs;
            m.Info.left_time = secs;
            m.Info.Speedlist.Clear();
            m.Info.Speedlist.Add(new MarchSpeedInfo { march_speed = 1, march_time = secs });
            Phase(m, secs, () => Home(c, m));
            if (tell) Send(c, 2719, new s2c_marchinging_self_event_notify { castle_id = m.Castle, march_event = 0, marching_info = m.Info });
            Send(c, 2711, new s2c_marchinging_event_notify { castle_id = m.Castle, march_event = 0, marching_info = m.Info });
        }

        /// <summary>Home: the troops are back in the castle, the march ends (2719 event 3) and leaves the map (2715).</summary>
        /// <summary>A hero leading a march is on the warpath (state 2) until it is home again (1, free);
        /// the hero list (3302) tells the client, whose pages offer only free heroes.</summary>
        void HeroOut(Connection c, uint heroId, bool away)
        {
            foreach (JsonData h in Player.List(player.Root, "heroes"))
                if (Player.Num(h, "id") == heroId) h["state"] = away ? 2 : 1;
            var heroes = new s2c_get_hero_response();
            heroes.heroList.AddRange(player.Heroes());
            Send(c, 3302, heroes);
        }

        void Home(Connection c, Marching m)
        {
            marching.Remove(m.Info.march_id);
            if (m.Info.hero_id != 0) HeroOut(c, m.Info.hero_id, false);
            foreach (var a in m.Info.Alist)
            {
                var t = player.Troop(a.AID);
                t["normal"] = Player.Num(t, "normal") + a.ACount;
            }
            var carried = new long[ResKeys.Length];
            foreach (var r in m.Info.Rlist)
                if (r.rtype >= 1 && r.rtype < ResKeys.Length && m.Info.Mtype != 21) carried[r.rtype] += r.rcount;
            AddResources(c, carried);
            if (m.Info.relic_list.Count > 0) RelicHome(c, m.Info);   // a dug relic (Handlers.Magic.cs)
            m.Info.left_time = 0;
            Send(c, 2719, new s2c_marchinging_self_event_notify { castle_id = m.Castle, march_event = 3, marching_info = m.Info });
            var gone = new s2c_marching_disappear_notify { map_info = new ManyPointInfo() };
            gone.map_info.map_info.Add(new PointInfo { Ptype = 7, march_info = m.Info });
            Send(c, 2715, gone);
        }

        /// <summary>A march of others coming to the castle (player.json "world.marches"), as the map and the alarm show it.</summary>
        MarchInfo Incoming(JsonData w)
        {
            JsonData from = CastleOf(Player.Num(w, "user_id"));
            int secs = (int)Player.Num(w, "seconds");
            var mi = new MarchInfo { userID = (ulong)Player.Num(w, "user_id"), userName = Player.Str(w, "name"), march_id = (uint)Player.Num(w, "id"),
                Mtype = (int)Player.Num(w, "type"), kingdom = (int)player.Kingdom, sourceX = (int)Player.Num(from, "x"), sourceY = (int)Player.Num(from, "y"),
                TargetX = (int)Player.Num(player.Castle, "x"), TargetY = (int)Player.Num(player.Castle, "y"), targert_userID = player.UserId,
                total_time = secs, left_time = (int)Math.Max(0, Player.Num(w, "due", Player.Now + secs) - Player.Now) };
            mi.Speedlist.Add(new MarchSpeedInfo { march_speed = 1, march_time = secs });
            return mi;
        }

        #endregion

        #region scouting and transport

        /// <summary>A scout reaching a castle: the report mail (type 3, sub 1 spy_city) of what the
        /// castle holds, and the new-mail push (3008).</summary>
        void ScoutMail(Connection c, MarchInfo m)
        {
            JsonData target = PointAt(m.TargetX, m.TargetY);
            if (target == null || Player.Str(target, "type") != "castle") return;
            var mail = new JsonData();
            var digest = new JsonData();
            digest["p1"] = Player.Str(target, "name");
            mail["guid"] = Guid.NewGuid().ToString("N"); mail["type"] = 3; mail["sub"] = 1; mail["state"] = 1; mail["stamp"] = Player.Now;
            mail["digest"] = digest;
            mail["content"] = ScoutReport(target, Player.List(target, "troops"));
            Player.List(player.Root, "mails").Add(mail);
            Send(c, 3008, new s2c_new_mail_notify { type = 3 });
        }

        /// <summary>The report the client reads (EmailInfoMgr.Add_Recon_Type1, ReconMgr.Add_Battle_type8):
        /// the castle, its resources and the troops given; nothing hidden or fuzzy.</summary>
        JsonData ScoutReport(JsonData castle, JsonData troops)
        {
            Func<long, JsonData> val = v => { var j = new JsonData(); j["value"] = v; j["isValueFuzzy"] = 0; return j; };
            var r = new JsonData();
            r["spy_tip"] = "";
            var ci = new JsonData();
            ci["playerName"] = Player.Str(castle, "name"); ci["castleName"] = Player.Str(castle, "castle"); ci["iconID"] = (int)Player.Num(castle, "icon", 1);
            ci["leagueFlag"] = Player.Str(castle, "tag"); ci["kingdomID"] = (int)player.Kingdom; ci["posX"] = (int)Player.Num(castle, "x"); ci["posY"] = (int)Player.Num(castle, "y");
            ci["magicPower"] = val(Player.Num(castle, "magic"));
            r["castle_info"] = ci;
            var res = new JsonData();
            var have = Player.Obj(castle, "resources");
            foreach (var k in new[] { "food", "wood", "stone", "iron", "silver" }) res[k] = val(Player.Num(have, k));
            r["resource_info"] = res;
            var support = new JsonData();
            support["supportTotal"] = 0; support["supportInfo"] = "";
            r["support_info"] = support;
            var trap = new JsonData();
            trap["trapTotal"] = 0; trap["trapInfo"] = new JsonData(); trap["trapInfo"].SetJsonType(JsonType.Array);
            r["trap_info"] = trap;
            var fight = new JsonData();
            var army = new JsonData();
            army.SetJsonType(JsonType.Array);
            long total = 0;
            foreach (JsonData t in troops)
            {
                var a = new JsonData();
                a["a"] = (int)Player.Num(t, "id"); a["b"] = (int)Player.Num(t, "count"); a["c"] = 0; a["d"] = 0;
                army.Add(a);
                total += Player.Num(t, "count");
            }
            fight["armyTotal"] = total; fight["armyInfo"] = army; fight["buffInfo"] = new JsonData(); fight["buffInfo"].SetJsonType(JsonType.Array);
            r["fight_info"] = fight;
            return r;
        }

        /// <summary>A transport reaching the ally: the resources it carried leave the player's castle,
        /// and the client is told what the castle has left of them (2624, one attribute per resource).</summary>
        void Transported(Connection c, MarchInfo m)
        {
            var take = new long[ResKeys.Length];
            foreach (var r in m.Rlist)
                if (r.rtype >= 1 && r.rtype < ResKeys.Length) take[r.rtype] -= r.rcount;
            AddResources(c, take);
        }

        #endregion

        #region rallies

        /// <summary>The rallies (player.json "world.masses": {id, user_id, x, y, target_x, target_y,
        /// seconds, allow, marches}), and the rally the player leads, kept with them.</summary>
        JsonData Mass(uint id)
        {
            return Player.List(World, "masses").Cast<JsonData>().FirstOrDefault(m => Player.Num(m, "id") == id);
        }

        Mass_Info MassInfo(JsonData m)
        {
            if (!m.ContainsKey("due")) m["due"] = Player.Now + Player.Num(m, "seconds");   // a rally of player.json waits from the first look
            long leader = Player.Num(m, "user_id", (long)player.UserId);
            CastleInfo lc = leader == (long)player.UserId ? player.MapCastle() : null;
            if (lc == null)
            {
                var p = MapPoint(CastleOf(leader));
                lc = p.castle_info;
            }
            JsonData t = PointAt((int)Player.Num(m, "target_x"), (int)Player.Num(m, "target_y"));
            PointInfo target = t != null ? MapPoint(t) : new PointInfo { Ptype = 1 };
            int left = (int)Math.Max(0, Player.Num(m, "due") - Player.Now);
            var b = new Mass_Base_Info { mass_id = (uint)Player.Num(m, "id"), mass_state = (uint)Player.Num(m, "state"), castle = lc, target = target,
                total_time = (int)Player.Num(m, "seconds"), left_time = left, allow_army = (uint)Player.Num(m, "allow", 1000), total_march = (uint)Player.Num(m, "total_march", 5) };
            var info = new Mass_Info { mass_info = b };
            foreach (JsonData j in Player.List(m, "marches"))
            {
                var mi = new MarchInfo { userID = (ulong)Player.Num(j, "user_id"), userName = Player.Str(j, "name"), march_id = (uint)Player.Num(j, "march_id"),
                    mass_id = b.mass_id, Mtype = (int)Player.Num(j, "type", 15), kingdom = (int)player.Kingdom, sourceX = (int)Player.Num(j, "x"), sourceY = (int)Player.Num(j, "y"),
                    TargetX = lc.gridX, TargetY = lc.gridY, total_time = b.total_time, left_time = left, launch_mass_userId = (uint)leader };
                foreach (JsonData a in Player.List(j, "troops"))
                {
                    mi.Alist.Add(new ArmyInfo { AID = (uint)Player.Num(a, "id"), ACount = (int)Player.Num(a, "count") });
                    b.cur_army += (uint)Player.Num(a, "count");
                }
                info.march_info.Add(mi);
            }
            b.cur_march = (uint)info.march_info.Count;
            return info;
        }

        JsonData MassMarch(long user, string name, uint marchId, int type, long x, long y, IEnumerable<ArmyInfo> army)
        {
            var j = new JsonData();
            j["user_id"] = user; j["name"] = name; j["march_id"] = marchId; j["type"] = type; j["x"] = x; j["y"] = y;
            var troops = Player.List(j, "troops");
            foreach (var a in army) { var t = new JsonData(); t["id"] = a.AID; t["count"] = a.ACount; troops.Add(t); }
            return j;
        }

        /// <summary>A rally led by the player's castle against the point at the target: the leader's
        /// march waits (state 0) in the castle for the time chosen, then the rally sets out.</summary>
        c2s_Create_Mass_response CreateMass(Connection c, c2s_Create_Mass_Request r)
        {
            var m = new JsonData();
            uint id = ++marchIds;
            m["id"] = id; m["user_id"] = (long)player.UserId; m["target_x"] = r.target_grid_x; m["target_y"] = r.target_grid_y;
            m["seconds"] = r.waitingSecond; m["due"] = Player.Now + r.waitingSecond; m["state"] = 0;
            m["allow"] = Player.Num(World, "mass_allow", 1000);
            var army = r.army_list != null ? r.army_list.army_list : new List<ArmyInfo>();
            Player.List(m, "marches").Add(MassMarch((long)player.UserId, player.Name, id, 11, Player.Num(player.Castle, "x"), Player.Num(player.Castle, "y"), army));
            Player.List(World, "masses").Add(m);
            foreach (var a in army) { var t = player.Troop(a.AID); t["normal"] = Math.Max(0, Player.Num(t, "normal") - a.ACount); }
            var info = MassInfo(m);
            foreach (var mi in info.march_info) if (mi.userID == player.UserId) { mi.Mtype = 11; mi.hero_id = r.hero_id; mi.sourceX = info.mass_info.castle.gridX; mi.sourceY = info.mass_info.castle.gridY; mi.TargetX = r.target_grid_x; mi.TargetY = r.target_grid_y; }
            After((int)r.waitingSecond, () => MassSetsOut(c, id));
            return new c2s_Create_Mass_response { error_code = 0, mass_info = info };
        }

        /// <summary>The wait is over: the rally (still there) marches on its target as the leader's march (2742, state 1).</summary>
        void MassSetsOut(Connection c, uint id)
        {
            JsonData m = Mass(id);
            if (m == null) return;
            m["state"] = 1;
            var info = MassInfo(m);
            Player.List(World, "masses").Remove(m);
            var lead = info.march_info.FirstOrDefault(x => x.userID == player.UserId);
            if (lead != null)
            {
                var req = new c2s_march_request { castle_id = player.CityId, target_grid_x = (int)Player.Num(m, "target_x"), target_grid_y = (int)Player.Num(m, "target_y"), march_type = (MarchType)12 };
                var go = new Marching { Info = lead, Castle = player.CityId };
                lead.Mtype = 12; lead.TargetX = req.target_grid_x; lead.TargetY = req.target_grid_y;
                lead.total_time = lead.left_time = MarchSeconds;
                lead.Speedlist.Add(new MarchSpeedInfo { march_speed = 1, march_time = MarchSeconds });
                marching[lead.march_id] = go;
                Phase(go, MarchSeconds, () => Arrive(c, go));
            }
            Send(c, 2742, new c2s_Get_Mass_response { error_code = 0, mass_info = info });
        }

        /// <summary>Joining a rally: the player's march goes to the leader's castle and waits there.</summary>
        c2s_Join_Mass_response JoinMass(Connection c, c2s_Join_Mass_request r)
        {
            JsonData m = Mass(r.march_req.mass_id);
            if (m == null) return new c2s_Join_Mass_response { response = new c2s_march_response { error_code = 4125 }, march_info = new Mass_Info() };
            var reply = StartMarch(c, r.march_req, r.march_req.mass_id);
            Player.List(m, "marches").Add(MassMarch((long)player.UserId, player.Name, reply.marching_id, 14, Player.Num(player.Castle, "x"), Player.Num(player.Castle, "y"), r.march_req.army_list));
            var info = MassInfo(m);
            foreach (var mi in info.march_info) if (mi.march_id == reply.marching_id) { mi.Mtype = 14; mi.left_time = mi.total_time = reply.marching_left_time; mi.TargetX = r.march_req.target_grid_x; mi.TargetY = r.march_req.target_grid_y; mi.Speedlist.AddRange(reply.Speedlist); }
            return new c2s_Join_Mass_response { response = reply, march_info = info };
        }

        /// <summary>A rally operation: dissolve (2) ends the player's rally, its marches go home; the
        /// advance item (1) sets it out now.</summary>
        s2c_Mass_Operation_response MassOperation(Connection c, c2s_Mass_Operation_request r)
        {
            JsonData m = Mass(r.mass_id);
            var reply = new s2c_Mass_Operation_response { error_code = 0, mass_id = r.mass_id, operationType = r.operationType, reserve = r.reserve };
            if (m == null) { reply.error_code = 1; return reply; }
            if (r.operationType == 2)
            {
                if (Player.Num(m, "user_id") != (long)player.UserId) { reply.error_code = 1; return reply; }
                Player.List(World, "masses").Remove(m);
                foreach (JsonData j in Player.List(m, "marches"))
                {
                    if (Player.Num(j, "user_id") != (long)player.UserId) continue;
                    foreach (JsonData a in Player.List(j, "troops")) { var t = player.Troop(Player.Num(a, "id")); t["normal"] = Player.Num(t, "normal") + Player.Num(a, "count"); }
                    var gone = new MarchInfo { userID = player.UserId, march_id = (uint)Player.Num(j, "march_id"), Mtype = 11, mass_id = r.mass_id };
                    Send(c, 2719, new s2c_marchinging_self_event_notify { castle_id = player.CityId, march_event = 3, marching_info = gone });
                }
            }
            else if (r.operationType == 1)
            {
                // The item (reserve) sets the waiting rally out now: one for every five minutes left (as the page counts).
                var i = player.Item(r.reserve);
                long need = (Math.Max(0, Player.Num(m, "due") - Player.Now) + 299) / 300;
                if (i == null || Player.Num(i, "count") < need) { reply.error_code = 1; return reply; }
                i["count"] = Player.Num(i, "count") - need;
                Send(c, 3201, Bag());
                After(0, () => MassSetsOut(c, r.mass_id));
            }
            return reply;
        }

        /// <summary>What another handler's reply lacks of the kingdom: the alliance's fight list (2521)
        /// holds the waiting rallies of its members (fight type 4 against a player, 8 against a camp).</summary>
        void KingdomReply(int id, object reply)
        {
            var f = reply as s2c_get_league_fight_list_response;
            if (f == null || Player.Num(player.Root, "league_id") == 0) return;
            foreach (JsonData m in Player.List(World, "masses"))
            {
                if (Player.Num(m, "state") != 0) continue;
                long leader = Player.Num(m, "user_id", (long)player.UserId);
                if (leader != (long)player.UserId && !Ally(CastleOf(leader))) continue;
                var b = MassInfo(m).mass_info;
                var fight = new LeagueFightInfo { mass_attacker = b, left_time = b.left_time, init_time = b.total_time };
                if (b.target.castle_info != null)
                {
                    fight.fight_type = 4;
                    fight.player_defender = new PlayerFightInfo { player_name = b.target.castle_info.userName, league_tag = b.target.castle_info.league_flag,
                        posx = b.target.castle_info.gridX, posy = b.target.castle_info.gridY, kingdom_id = (int)player.Kingdom, icon_id = 1 };
                }
                else if (b.target.tribe_castle_info != null)
                {
                    fight.fight_type = 8;
                    fight.tribe_defender = new TribeGroundInfo { cfg_id = (int)b.target.tribe_castle_info.AID, posx = b.target.tribe_castle_info.gridX,
                        posy = b.target.tribe_castle_info.gridY, kingdom_id = (int)player.Kingdom };
                }
                else continue;
                f.fight_list.Add(fight);
            }
        }

        #endregion

        /// <summary>What a used item does on the map (3202 use, 3212 buy-and-use once paid): the castle's move.</summary>
        void ChangeKingdom(Connection c, int id, object req, object reply)
        {
            if (id == 3202)
            {
                var r = (c2s_useitem_request)req;
                MoveCastle(c, r.item_id, r.param);
            }
            else if (id == 3212 && ((s2c_buyitem_use_response)reply).error_code == 0)
            {
                var r = (c2s_buyitem_use_request)req;
                MoveCastle(c, r.item_id, r.param);
            }
        }

        /// <summary>The move-castle item (13002, as UIMoveCastel names it; param {"k","x","y","id"}): the
        /// castle moves to the tile when nothing stands there; the map is told it left (2724), that it stands
        /// on the tile (2725) and where it is now (2726).</summary>
        void MoveCastle(Connection c, uint item, string param)
        {
            if (item != 13002 || string.IsNullOrEmpty(param)) return;
            var p = JsonMapper.ToObject(param);
            int x = (int)Player.Num(p, "x"), y = (int)Player.Num(p, "y");
            if (PointAt(x, y) != null) return;
            int ox = (int)Player.Num(player.Castle, "x"), oy = (int)Player.Num(player.Castle, "y");
            player.Castle["x"] = x;
            player.Castle["y"] = y;
            Send(c, 2724, new s2c_move_out_castle_notify { castle_id = player.CityId, pos = new MapPos { kingID = player.Kingdom, gird_x = ox, gird_y = oy }, castle_type = 0 });
            Send(c, 2725, new s2c_move_in_castle_notify { castle_info = player.MapCastle(), castle_type = 0 });
            Send(c, 2726, new s2c_move_self_castle_notify { castle_info = player.MapCastle(), castle_type = 0 });
        }
    }
}
