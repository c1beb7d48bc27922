// Stands in for the game's login and game server (a plain stand-in; no game rules rebuilt).
// What it answers: the login exchange, the game login and its chain, a few changes to the player,
// and the generic reply for every other request.
using System;
using LitJson;

namespace GameServerStandIn
{
    using proto.new_message;

    public partial class Server
    {
        string sessionKey = Guid.NewGuid().ToString("N");

        void Handle(Connection c, bool login, int id, object req)
        {
            object reply = login ? Login(id, req) : Game(c, id, req);
            if (reply == null && map.HasReply(id)) reply = Change(c, id, req, map.Generic(id, req));
            if (reply != null) Send(c, id + 1, reply);
            else if (map.HasReply(id)) Send(c, id + 1, null);   // no class known: an empty body still runs the handler
            else ServerLog.Line("[" + c.Tag + "]    (no reply for " + id + ")");
        }

        object Heartbeat(object req)
        {
            var r = req as c2s_heartbeat_request;
            return new s2c_heartbeat_response { local_time = r != null ? r.local_time : 0, server_time = (ulong)Player.Now, extend = "{}" };
        }

        object Login(int id, object req)
        {
            switch (id)
            {
                case 1001: return new s2c_version_response { error_code = 0, challenge = Guid.NewGuid().ToString("N").Substring(0, 16) };
                case 1011:
                    // The password (md5(md5(name)+challenge), or the SDK token) is not checked.
                    return new s2c_login_responseEx
                    {
                        error_code = 0, user_id = player.UserId, kingdom = player.Kingdom, session_key = sessionKey,
                        sever_ip = "127.0.0.1", sever_port = (uint)gamePort,
                        reg_time = (ulong)Player.Num(player.Root, "reg_time", Player.Now - 86400), last_login_time = (ulong)Player.Now,
                        reserve = KingdomReserve(),
                    };
                case 1016: return Heartbeat(req);
            }
            return null;
        }

        string KingdomReserve()
        {
            var j = new JsonData();
            j["kingdom_name"] = Player.Str(player.Root, "kingdom_name", "Kingdom");
            return j.ToJson();
        }

        object Game(Connection c, int id, object req)
        {
            switch (id)
            {
                case 1013:
                    var lg = req as c2s_login_game_request;
                    if (lg == null || lg.session_key != sessionKey) ServerLog.Line("[" + c.Tag + "]    (session key differs; accepted anyway)");
                    return new s2c_login_game_response { error_code = 0 };
                case 1016: return Heartbeat(req);
                case 2652:
                    var gc = req as c2s_get_config_request;
                    string type = gc != null && gc.type != null ? gc.type : "";
                    return new s2c_get_config_response { type = type, config = Player.Str(player.Root["configs"], type, type == "push_cfg" ? "{}" : "") };
                case 2664:
                    var sc = req as c2s_set_config_request;
                    if (sc != null && !string.IsNullOrEmpty(sc.type)) player.Root["configs"][sc.type] = sc.config ?? "";
                    return new s2c_set_config_response { type = sc != null ? sc.type : "", error_code = 0 };
                case 4011:
                    var tl = new s2c_get_trigger_list_response();
                    foreach (JsonData t in Player.List(player.Root, "triggers")) tl.list.Add(uint.Parse(t.ToString()));
                    return tl;
                case 4009:
                    var st = req as c2s_save_trigger_request;
                    if (st != null) Player.List(player.Root, "triggers").Add((int)st.id);
                    return new s2c_save_trigger_response { error_id = 0 };
                // The login chain (UIMsgCastle): each reply makes the client send the next request.
                case 2601:
                    var pi = req as c2s_playerinfo_request;
                    // user_id 0 asks for oneself; the handler stores the role only when the reply says 0.
                    return new s2c_playerinfo_response { error_id = 0, role_info = player.RoleInfo(), user_id = pi != null ? pi.user_id : 0 };
                case 2603:
                    var ci = new s2c_castleinfo_response { error_id = 0, user_id = player.UserId, city_id = player.CityId, reserve = "" };
                    ci.castle_info.Add(player.CastleInfo());
                    return ci;
                case 2605: return player.Resources();
                case 2607:
                    var tb = new s2c_tile_build_response { city_id = player.CityId, reserve = "" };
                    foreach (JsonData l in Player.List(player.Castle, "lands")) tb.tile_info.Add(Player.Land(l));
                    foreach (JsonData b in Player.List(player.Castle, "buildings")) tb.build_info.Add(Player.Build(b));
                    return tb;
                case 2631:
                    var tq = new s2c_time_queue_response { city_id = player.CityId };
                    tq.time_data_list.AddRange(player.Queues());
                    return tq;
                case 2717:
                    var mi = req as c2s_March_Info_Request;
                    // No marches: the stand-in moves no armies.
                    return new s2c_March_Info_Response { castle_id = mi != null ? mi.castle_id : player.CityId, type = mi != null ? mi.type : 0 };
                case 3501:
                    var tr = new s2c_task_response();
                    foreach (var t in player.Tasks()) (t.taskState == 0 ? tr.doing : tr.finish).Add(t);
                    return tr;
                case 3200:
                    var gi = req as c2s_getplayeritem_request;
                    var ir = new s2c_getplayeritem_response { error_code = 0, type = gi != null ? gi.type : 1 };
                    ir.ItemGroup.AddRange(player.Items(ir.type));
                    return ir;
                case 3301:
                    var hr = new s2c_get_hero_response();
                    hr.heroList.AddRange(player.Heroes());
                    return hr;
                case 4201:
                    // The one player is the whole board: first, its power (or level) the score.
                    var ol = req as c2s_order_list_request;
                    var or = new s2c_order_list_response { error_code = 0, order_type = ol != null ? ol.order_type : 0, my_order = 1 };
                    or.player_order_list.Add(new OrderPlayerData { player_name = player.Name, player_icon = (int)Player.Num(player.Root, "head_icon", 1), scores = Player.Num(player.Root, "power") });
                    or.city_hero_order_list.Add(new OrderCityOrHeroData { name = Player.Str(player.Castle, "name"), player_name = player.Name, scores = Player.Num(player.Castle, "level", 1) });
                    return or;
            }
            return null;
        }

        /// <summary>The requests that change the player: the held player changes, so the next query
        /// shows it. Builds and land unlocks take build_seconds, then a 2616 timeout push ends them.</summary>
        object Change(Connection c, int id, object req, object reply)
        {
            if (req == null || reply == null) return reply;
            switch (id)
            {
                case 2609:
                {
                    var r = req as c2s_create_levelup_building_request;
                    var b = player.Find("buildings", r.pos_index);
                    if (b == null)
                    {
                        b = new JsonData();
                        b["tile"] = (int)r.pos_index;
                        Player.List(player.Castle, "buildings").Add(b);
                    }
                    b["state"] = Player.Num(b, "id") == 0 ? 1 : 2;   // creating : updating
                    b["id"] = r.building_id;
                    Timed(c, b, 1);
                    ((s2c_create_levelup_building_response)reply).build_info = Player.Build(b);
                    break;
                }
                case 2611:
                {
                    var r = req as c2s_destroy_building_request;
                    var b = player.Find("buildings", r.pos_index);
                    if (b == null) break;
                    b["state"] = 3;
                    Timed(c, b, 21);
                    ((s2c_destroy_building_response)reply).build_info = Player.Build(b);
                    break;
                }
                case 2613:
                {
                    var r = req as c2s_unlock_tile_request;
                    var l = player.Find("lands", r.pos_index);
                    if (l == null)
                    {
                        l = new JsonData();
                        l["tile"] = r.pos_index;
                        Player.List(player.Castle, "lands").Add(l);
                    }
                    l["state"] = 2;   // unlocking
                    Timed(c, l, 8);
                    ((s2c_unlock_tile_response)reply).tile_info = Player.Land(l);
                    break;
                }
                case 2625:
                {
                    player.Castle["level"] = (int)Player.Num(player.Castle, "level", 1) + 1;
                    var u = (s2c_castle_upgrage_response)reply;
                    u.city_level = (int)Player.Num(player.Castle, "level");
                    u.city_race = (int)Player.Num(player.Castle, "race", 1);
                    break;
                }
                case 3503:
                {
                    // A claimed (finished) task leaves the list.
                    JsonData tasks = Player.List(player.Root, "tasks"), done = null;
                    foreach (JsonData t in tasks) if (Player.Num(t, "id") == ((c2s_task_reward_request)req).taskid) done = t;
                    if (done != null) tasks.Remove(done);
                    break;
                }
                case 3202:
                {
                    var r = req as c2s_useitem_request;
                    var i = player.Item(r.item_id);
                    long left = Math.Max(0, Player.Num(i, "count") - r.usenum);
                    if (i != null) i["count"] = left;
                    ((s2c_useitem_response)reply).leftnum = (uint)left;
                    break;
                }
            }
            return reply;
        }

        /// <summary>Starts a queue on a building or land entry; when it ends the entry is done and the
        /// client hears 2616 s2c_internal_operate_timeout_notify.</summary>
        void Timed(Connection c, JsonData e, int operateType)
        {
            int secs = player.BuildSeconds;
            e["total"] = secs;
            e["due"] = Player.Now + secs;
            After(secs, () =>
            {
                e["due"] = 0;
                e["total"] = 0;
                e["state"] = operateType == 8 ? 4 : 0;   // land normal : building normal
                if (operateType == 21) Player.List(player.Castle, "buildings").Remove(e);
                Send(c, 2616, new s2c_internal_operate_timeout_notify
                {
                    building_operate_type = operateType, city_id = player.CityId,
                    pos_index = (int)Player.Num(e, "tile"), building_config_id = (int)Player.Num(e, "id"),
                });
            });
        }
    }
}
