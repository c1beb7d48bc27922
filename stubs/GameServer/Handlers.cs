// Stands in for the game's login and game server (a plain stand-in; no game rules rebuilt).
// What it answers: the login exchange, the game login and its chain, a few changes to the player,
// and the generic reply for every other request.
using System;
using System.Linq;
using LitJson;

namespace GameServerStandIn
{
    using proto.new_message;

    public partial class Server
    {
        /// <summary>
        /// Answers each client request by sending a reply under the request's id plus one. Login
        /// connections go through Login, and the others go through Game, which tries its own cases
        /// and then asks the other handler groups in turn. When none of them builds a reply but the
        /// map knows one for the id, a generic reply is made and passed to Change, which edits the
        /// held player data under player.Root and player.Castle and fills in the reply fields.
        /// Timed actions such as building, unlocking land, training and healing run through Queue
        /// for player.BuildSeconds, then push 2616. Accepting the game login (1013) schedules
        /// LoginPushes and KingdomLoginPushes to run afterwards.
        /// </summary>
        string sessionKey = Guid.NewGuid().ToString("N");
        uint marchIds = 900;

        void Handle(Connection c, bool login, int id, object req)
        {
            AccountBefore(c, login, id, req);
            object reply = login ? Login(id, req) : Game(c, id, req);
            if (reply == null && map.HasReply(id)) reply = Change(c, id, req, map.Generic(id, req));
            if (!login) KingdomReply(id, reply);
            if (reply != null) Send(c, id + 1, reply);
            else if (map.HasReply(id)) Send(c, id + 1, null);   // no class known: an empty body still runs the handler
            else ServerLog.Line("[" + c.Tag + "]    (no reply for " + id + ")");
            AccountAfter(c, id, req);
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

        /// <summary>What the server pushes after the game login: the gift packs on sale (4402), the
        /// system announcements (4150), from player.json "gifts" and "announcements", the bag (3201)
        /// and the heroes (3302), which the client never asks for at the start.</summary>
        void LoginPushes(Connection c)
        {
            Send(c, 4402, GiftList());
            Send(c, 3201, Bag());
            var heroes = new s2c_get_hero_response();
            heroes.heroList.AddRange(player.Heroes());
            Send(c, 3302, heroes);
            LoginPushesHeroes(c);
            foreach (JsonData a in Player.List(player.Root, "announcements"))
                Send(c, 4150, new s2c_system_announcement_ntf { content = Player.Str(a, "content"), speed = (int)Player.Num(a, "speed", 8000),
                    times = (int)Player.Num(a, "times", 1), interval = (int)Player.Num(a, "interval") });
            MailTaskLoginPushes(c);
            ResearchPushes(c);
            MagicLoginPushes(c);
        }

        static readonly string[] ResKeys = { "", "food", "wood", "stone", "iron", "silver" };

        /// <summary>Changes the castle's resources by add[rtype] (1 food, 2 wood, 3 stone, 4 iron, 5 silver, as a
        /// march's Rlist counts them; a negative count takes, down to 0) and tells the client what the castle
        /// holds of each one changed (2624, one attribute per resource).</summary>
        void AddResources(Connection c, long[] add)
        {
            var n = new s2c_attr_response_ntf { user_id = player.UserId, city_id = player.CityId };
            for (int t = 1; t < ResKeys.Length && t < add.Length; t++)
            {
                if (add[t] == 0) continue;
                var e = Player.Obj(player.Castle["resources"], ResKeys[t]);
                e["now"] = Math.Max(0, Player.Held(e) + add[t]);
                e["since"] = Player.Now;
                var j = new JsonData();
                j["res_current_value"] = Player.Num(e, "now"); j["res_hour_output"] = Player.Num(e, "per_hour"); j["res_store_max"] = Player.Num(e, "max");
                j["res_store_protect"] = Player.Num(e, "safe"); j["res_keep_cost"] = t == 1 ? Player.Num(player.Castle["resources"], "food_upkeep") : 0;
                n.attr.Add(new attr_info { fieldType = (int)ATTR_MSG_TYPE.ATTR_TYPE_FOOD + t - 1, stringvalue = j.ToJson() });
            }
            if (n.attr.Count > 0) Send(c, 2624, n);
        }

        /// <summary>What a config row costs (its food, wood, stone, iron and sliver columns) times count, as the
        /// negative add of AddResources.</summary>
        static long[] RowCost(string table, long id, long count)
        {
            var add = new long[ResKeys.Length];
            for (int t = 1; t < ResKeys.Length; t++) add[t] = -ConfigNum(table, id, t == 5 ? "sliver" : ResKeys[t]) * count;
            return add;
        }

        /// <summary>What training count troops or traps of a fight_arms row takes, as the training page reckons it
        /// (UITraining.ResSliderOnChange): each cost less the city's cut for the troop's level and type (the castle
        /// attribute ATTR_TYPE_LADY_(lv)_CITY_..., 65 + 4 (lv - 1) + type - 1, in ten-thousandths; traps have none),
        /// times the count, rounded up, in the page's float arithmetic.</summary>
        long[] TrainCost(long id, long count)
        {
            string type = Config("fight_arms", id, "type");
            float bonus = 1.0f;
            if (type != "" && type[0] != '5')
            {
                long key = 65 + 4 * (ConfigNum("fight_arms", id, "lv") - 1) + type[0] - '1';
                bonus = 1.0f - Player.Num(Player.Obj(player.Castle, "attrs"), Enum.GetName(typeof(ATTR_MSG_TYPE), (int)key) ?? "") * 0.0001f;
            }
            long[] add = RowCost("fight_arms", id, 1);
            for (int t = 1; t < add.Length; t++)
            {
                float each = -add[t] * bonus;
                add[t] = -(long)Math.Ceiling(each * count * 10000 / 10000f);
            }
            return add;
        }

        /// <summary>Changes the player's gold (negative takes, down to 0) and tells the client (2624).</summary>
        void AddGold(Connection c, long add)
        {
            player.Root["gold"] = Math.Max(0, Player.Num(player.Root, "gold") + add);
            Send(c, 2624, Gold());
        }

        s2c_getplayeritem_response Bag()
        {
            var bag = new s2c_getplayeritem_response { error_code = 0, type = 1 };
            bag.ItemGroup.AddRange(player.Items(1));
            return bag;
        }

        s2c_get_gift_list_response_notify GiftList()
        {
            var g = new s2c_get_gift_list_response_notify { error_id = 0, leftTime = (uint)Player.Num(player.Root, "gift_seconds", 86400) * 1000 };
            foreach (JsonData id in Player.List(player.Root, "gifts")) g.giftIDlist.Add(uint.Parse(id.ToString()));
            return g;
        }

        object Game(Connection c, int id, object req)
        {
            switch (id)
            {
                case 1013:
                    var lg = req as c2s_login_game_request;
                    if (lg == null || lg.session_key != sessionKey) ServerLog.Line("[" + c.Tag + "]    (session key differs; accepted anyway)");
                    After(1, () => LoginPushes(c));
                    After(1, () => KingdomLoginPushes(c));
                    return new s2c_login_game_response { error_code = 0 };
                case 1016: return Heartbeat(req);
                case 4401: return GiftList();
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
                    return new s2c_playerinfo_response { error_id = 0, role_info = LeagueRole(player.RoleInfo()), user_id = pi != null ? pi.user_id : 0 };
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
                // Troops and traps: player.json "troops" ({id, normal, hurt, trap}).
                case 2627:
                {
                    var r = req as c2s_get_army_trap_data_request;
                    var ad = new s2c_get_army_trap_data_response { city_id = player.CityId, oper_type = r.oper_type, reserve = "{}" };
                    bool traps = r.oper_type == internal_operate_type.internal_operate_type_create_kit || (int)r.oper_type == 7;
                    foreach (JsonData t in Player.List(player.Root, "troops"))
                        if ((Player.Num(t, "trap") != 0) == traps)
                            ad.army_list.Add(new army_num_info { config_id = (int)Player.Num(t, "id"), normal_count = (int)Player.Num(t, "normal"),
                                hurt_count = (int)Player.Num(t, "hurt"), all_count = (int)(Player.Num(t, "normal") + Player.Num(t, "hurt")) });
                    return ad;
                }
                case 3001:
                case 3011:
                {
                    // Unread (state 1) mails: the total, and the count per type.
                    var tm = new s2c_get_type_mail_response();
                    foreach (JsonData m in Player.List(player.Root, "mails"))
                    {
                        if (Player.Num(m, "state") != 1) continue;
                        var n = tm.mail.Find(x => x.type == Player.Num(m, "type"));
                        if (n == null) tm.mail.Add(n = new mail_type_count { type = (uint)Player.Num(m, "type") });
                        n.total++;
                    }
                    if (id == 3011) return tm;
                    return new s2c_get_new_mail_count_response { count = (uint)tm.mail.Sum(x => x.total) };
                }
                case 3103:
                {
                    var ml = req as c2s_get_mail_ex_request;
                    var mr = new s2c_get_mail_ex_response { type = ml.type, page = ml.page, total_page = 1 };
                    foreach (JsonData m in Player.List(player.Root, "mails"))
                        if (Player.Num(m, "type") == ml.type || (ml.type == 100 && Player.Num(m, "state") == 3)) mr.mail.Add(Player.MailTitle(m));
                    mr.total = mr.mail.Count;
                    return mr;
                }
                case 3117:
                {
                    var md = req as c2s_get_mail_data_ex_request;
                    var mc = player.Mail(md.guid);
                    return new s2c_get_mail_data_ex_response { guid = md.guid, content = Player.Str(mc, "content"), reward = Player.Str(mc, "reward") };
                }
                case 4101:
                {
                    // Said in the kingdom (or alliance) channel: kept, so the history shows it.
                    var cr = req as c2s_chat_request;
                    var said = new JsonData();
                    said["type"] = (int)cr.chatType; said["index"] = Player.List(player.Root, "chats").Count + 1; said["text"] = cr.chatContent; said["stamp"] = Player.Now;
                    Player.List(player.Root, "chats").Add(said);
                    return new s2c_chat_response { error_id = 0, index = cr.index, timeStamp = (uint)Player.Now };
                }
                case 4105:
                {
                    var ch = req as c2s_chat_history_request;
                    var history = new s2c_chat_history_response { error_id = 0 };
                    foreach (JsonData line in Player.List(player.Root, "chats"))
                        if (Player.Num(line, "type") == ch.chatType)
                            history.chat_record.Add(new ChatRecord { chatType = ch.chatType, chat_index = (uint)Player.Num(line, "index"), timeStamp = (uint)Player.Num(line, "stamp"),
                                                                 chatContent = Player.Str(line, "text"), role = new ChatRoleInfo { role_id = (uint)Player.Num(line, "user_id", (long)player.UserId), role_name = Player.Str(line, "name", player.Name), headIcon = (int)Player.Num(line, "icon", Player.Num(player.Root, "head_icon", 1)) } });
                    return history;
                }
                case 3507: return DailyTasks(((c2s_daily_task_request)req).taskType);
                case 3511: return DailyBrief();
                case 4201: return AllianceOrder(OrderList(((c2s_order_list_request)req).order_type));
                // Magic tower and boxes, relic shrine, sign-in: player.json "magic", "relics", "sign".
                case 2808:
                {
                    var m = Player.Obj(player.Root, "magic");
                    var tower = req as c2s_self_magic_tower_info_request;
                    var r = new s2c_self_magic_tower_info_response { castle_id = tower != null ? tower.castle_id : player.CityId, magic_level = (int)Player.Num(m, "level", 1),
                                                                     release_magic_list = new magic_card_list() };
                    foreach (JsonData k in Player.List(m, "cards"))
                    {
                        var magicCard = new magic_card_info { magic_id = (uint)Player.Num(k, "id"), magic_level = (int)Player.Num(k, "level", 1) };
                        r.release_magic_list.card_list.Add(magicCard);
                        foreach (JsonData q in Player.List(m, "prepared"))
                            if ((int)q == magicCard.magic_id) { magicCard.is_ready = Player.Num(m, "prepare_due") <= Player.Now; r.prepare_magic_list.Add(magicCard); }
                    }
                    r.prepare_total_time = (int)Player.Num(m, "prepare_seconds", 600);
                    r.prepare_left_time = (int)Math.Max(0L, Player.Num(m, "prepare_due") - Player.Now);
                    return r;
                }
                case 2862:
                    var mb = req as c2s_Get_Magic_Box_Info_Request;
                    return MagicBoxes(mb != null ? mb.type : 0);
                case 4603:
                {
                    var r = new s2c_get_city_relic_worship_response { city_id = player.CityId };
                    foreach (JsonData k in Player.List(player.Root, "relics"))
                        r.pos_list.Add(new RelicPosInfo { relic_pos = (int)Player.Num(k, "pos"), this_id = (uint)Player.Num(k, "id") });
                    return r;
                }
                case 4701:
                {
                    var g = Player.Obj(player.Root, "sign");
                    return new s2c_sign_info_response { sign_index = (int)Player.Num(g, "index", 1), sign_today = (int)Player.Num(g, "today"),
                                                        csign_index = (int)Player.Num(g, "cindex", 1), csign_count = (int)Player.Num(g, "ccount"),
                                                        next_sign_time = (int)(86400 - Player.Now % 86400) };
                }
            }
            return GameEvents(c, id, req) ?? GameMailTask(c, id, req) ?? GameCity(c, id, req) ?? GameAccount(c, id, req) ?? GameHeroes(c, id, req) ?? GameMagic(c, id, req)
                ?? GameResearch(c, id, req) ?? GameAlliance(c, id, req) ?? GameKingdom(c, id, req);
        }

        s2c_Get_Magic_Box_Info_Response MagicBoxes(int type)
        {
            var b = Player.Obj(Player.Obj(player.Root, "magic"), "free_box");
            var r = new s2c_Get_Magic_Box_Info_Response { type = type, info = new FreeMagicBoxInfo {
                itemid = (uint)Player.Num(b, "itemid"), count = (int)Player.Num(b, "count"), total_time = (int)Player.Num(b, "total_time") } };
            MoreBoxes(r);   // the other boxes the type names (Handlers.Magic.cs)
            return r;
        }

        /// <summary>The requests that change the player: the held player changes, so the next query
        /// shows it. Builds and land unlocks take build_seconds, then a 2616 timeout push ends them.</summary>
        object Change(Connection c, int id, object req, object reply)
        {
            if (req == null || reply == null) return reply;
            ChangeCity(c, id, req, reply);
            switch (id)
            {
                case 2800:
                {
                    var k = new JsonData();
                    k["id"] = (int)((c2s_magic_skill_unlock_request)req).skill_id;
                    k["level"] = 1;
                    Player.List(Player.Obj(player.Root, "magic"), "cards").Add(k);
                    break;
                }
                case 2804:
                {
                    // The cards sent are being prepared: the next tower info lists them as not ready.
                    var m = Player.Obj(player.Root, "magic");
                    var sl = ((c2s_magic_tower_skill_prepare_request)req).skill_list;
                    var r = (s2c_magic_tower_skill_prepare_response)reply;
                    r.skill_list.AddRange(sl);
                    r.left_time = (int)Player.Num(m, "prepare_seconds", 600);
                    m["prepare_due"] = Player.Now + r.left_time;
                    m["prepared"] = null;
                    foreach (var k in sl) Player.List(m, "prepared").Add((int)k);
                    break;
                }
                case 2864:
                {
                    // The free box (type 1) is one fewer; the box holds what player.json "magic.box_item" lists.
                    var m = Player.Obj(player.Root, "magic");
                    var b = Player.Obj(m, "free_box");
                    if (((c2s_Open_Magic_Box_Request)req).type == 1 && ((c2s_Open_Magic_Box_Request)req).box_Id == 0)
                    {
                        b["count"] = Math.Max(0L, Player.Num(b, "count") - 1);
                        Send(c, 2863, MagicBoxes(1));   // the push that tells the boxes changed
                    }
                    ((s2c_Open_Magic_Box_Response)reply).item = Player.List(m, "box_item").ToJson();
                    break;
                }
                case 4605:
                {
                    // The slots sent become the player's: the next worship query lists them.
                    player.Root["relics_before"] = player.Root["relics"];   // (a swap takes an item: Handlers.Magic.cs)
                    player.Root["relics"] = null;
                    var l = Player.List(player.Root, "relics");
                    foreach (var k in ((c2s_change_relic_request)req).pos_list)
                    {
                        var e = new JsonData();
                        e["pos"] = k.relic_pos;
                        e["id"] = (int)k.this_id;
                        l.Add(e);
                    }
                    ((s2c_change_relic_response)reply).pos_list.AddRange(((c2s_change_relic_request)req).pos_list);
                    break;
                }
                case 4703:
                {
                    var g = Player.Obj(player.Root, "sign");
                    var r = (s2c_get_sign_reward_response)reply;
                    if (((c2s_get_sign_reward_request)req).sign_opt == 1) { g["today"] = 1; g["ccount"] = (int)Player.Num(g, "ccount") + 1; }
                    r.sign_index = (int)Player.Num(g, "index", 1);
                    r.sign_today = (int)Player.Num(g, "today");
                    r.csign_index = (int)Player.Num(g, "cindex", 1);
                    r.csign_count = (int)Player.Num(g, "ccount");
                    break;
                }
                case 2629:
                {
                    // Training (op 0) adds the troops when its time is up (2616, type 2 or 3); dismissing (op 1) takes them now.
                    var r = req as c2s_create_fire_army_trap_request;
                    var t = player.Troop(r.config_id);
                    if (r.op_id != 0)
                    {
                        t["normal"] = Math.Max(0, Player.Num(t, "normal") - r.count);
                        break;
                    }
                    AddResources(c, TrainCost(r.config_id, r.count));   // what the training page showed
                    ((s2c_create_fire_army_trap_response)reply).cost_time = player.BuildSeconds;
                    Queue((Player.Num(t, "trap") != 0 ? 3 : 2) + ":" + r.config_id, player.BuildSeconds, () =>
                    {
                        t["normal"] = Player.Num(t, "normal") + r.count;
                        Send(c, 2616, new s2c_internal_operate_timeout_notify { building_operate_type = Player.Num(t, "trap") != 0 ? 3 : 2,
                            city_id = player.CityId, pos_index = r.pos_index, building_config_id = r.config_id });
                    });
                    break;
                }
                case 2642:
                {
                    // The wounded are healed when the time is up (2616, type 6 or 7).
                    var r = req as c2s_treat_army_request;
                    // Each row costs its troop's costs times treatmentneeds times the count, rounded up, in the
                    // treat page's float arithmetic (UITreatArmy.ResSliderOnChange).
                    var cost = new long[ResKeys.Length];
                    foreach (var h in r.hurt_list)
                    {
                        long[] each = RowCost("fight_arms", h.army_id, 1);
                        float need;
                        float.TryParse(Config("fight_arms", h.army_id, "treatmentneeds"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out need);
                        for (int t = 1; t < cost.Length; t++) cost[t] -= (long)Math.Ceiling(-each[t] * need * h.count * 10000 / 10000f);
                    }
                    AddResources(c, cost);
                    ((s2c_treat_army_response)reply).treat_time = (uint)player.BuildSeconds;
                    Queue(r.operate_type + ":0", player.BuildSeconds, () =>
                    {
                        foreach (var h in r.hurt_list)
                        {
                            var t = player.Troop(h.army_id);
                            long n = Math.Min(h.count, Player.Num(t, "hurt"));
                            t["hurt"] = Player.Num(t, "hurt") - n;
                            t["normal"] = Player.Num(t, "normal") + n;
                        }
                        Send(c, 2616, new s2c_internal_operate_timeout_notify { building_operate_type = r.operate_type, city_id = player.CityId,
                            pos_index = r.pos_index });
                    });
                    break;
                }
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
                    AddResources(c, RowCost("city_building", r.building_id, 1));   // the level's costs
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
                case 3005:
                {
                    // op 2 deletes the mails (the pages' delete), op 1 marks them read, op 3 keeps them (state 3: the kept
                    // list, type 100) and op 4 no more.
                    var r = (c2s_op_mail_request)req;
                    foreach (string g in r.mail)
                    {
                        var m = player.Mail(g);
                        if (m != null && r.op == 2) Player.List(player.Root, "mails").Remove(m);
                        else if (m != null && r.op == 1 && Player.Num(m, "state") == 1) m["state"] = 2;
                        else if (m != null && (r.op == 3 || r.op == 4)) m["state"] = r.op == 3 ? 3 : 2;
                    }
                    break;
                }
                case 3509:
                {
                    // MakeTask (1) starts the task for its total time; GetReward (2) collects it.
                    var r = (c2s_dailytask_op_request)req;
                    foreach (JsonData t in Player.List(player.Root, "daily_tasks"))
                    {
                        if (Player.Num(t, "id") != r.taskid) continue;
                        t["state"] = r.op == 1 ? 1 : 3;
                        t["due"] = Player.Now + Player.Num(t, "total");
                        ((s2c_dailytask_op_response)reply).leftTime = r.op == 1 ? (int)Player.Num(t, "total") : 0;
                    }
                    break;
                }
                case 3015:
                {
                    // A sent mail is kept in the sender's sent list (type 10).
                    var r = (c2s_send_email_request)req;
                    var m = new JsonData();
                    var d = new JsonData();
                    d["p1"] = r.titel; d["p2"] = r.receiver_name;
                    m["guid"] = Guid.NewGuid().ToString("N"); m["type"] = 10; m["state"] = 2; m["stamp"] = Player.Now; m["digest"] = d; m["content"] = r.content;
                    Player.List(player.Root, "mails").Add(m);
                    break;
                }
                case 3503:
                {
                    // A claimed (finished) task leaves the list and pays its reward.
                    JsonData tasks = Player.List(player.Root, "tasks"), done = null;
                    foreach (JsonData t in tasks) if (Player.Num(t, "id") == ((c2s_task_reward_request)req).taskid) done = t;
                    if (done == null) break;
                    tasks.Remove(done);
                    PayTask(c, ((c2s_task_reward_request)req).taskid);   // (Handlers.MailTask.cs)
                    break;
                }
                case 3202:
                {
                    var r = req as c2s_useitem_request;
                    var i = player.Item(r.item_id);
                    long left = Math.Max(0, Player.Num(i, "count") - r.usenum);
                    if (i != null) i["count"] = left;
                    ((s2c_useitem_response)reply).leftnum = (uint)left;
                    MakeMap(r.item_id, r.usenum, (s2c_useitem_response)reply);   // map pieces make their map (Handlers.Heroes.cs)
                    Send(c, 3201, Bag());   // the bag as it is now
                    Rename(c, r.item_id, r.param);
                    UseEffect(c, r.item_id, r.usenum, r.param);
                    break;
                }
                default: ChangeResearch(c, id, req, reply); ChangeAlliance(c, id, req, reply); break;
            }
            ChangeMailTask(c, id, req, reply);
            ChangeEvents(c, id, req, reply);
            ChangeAccount(c, id, req, reply);
            ChangeHeroes(c, id, req, reply);
            ChangeMagic(c, id, req, reply);
            ChangeKingdom(c, id, req, reply);
            return reply;
        }

        /// <summary>The rename items carry {"id", "name"}: 12001 the player, 12002 the city, 12003 a hero.
        /// A player or city rename is told with a 2624 attribute push.</summary>
        void Rename(Connection c, uint item, string param)
        {
            if (item < 12001 || item > 12003 || string.IsNullOrEmpty(param)) return;
            var p = JsonMapper.ToObject(param);
            string name = Player.Str(p, "name");
            if (item == 12001) player.Root["name"] = name;
            else if (item == 12002) player.Castle["name"] = name;
            else foreach (JsonData h in Player.List(player.Root, "heroes")) if (Player.Num(h, "id") == Player.Num(p, "id")) h["name"] = name;
            if (item == 12003) return;
            var n = new s2c_attr_response_ntf { user_id = player.UserId, city_id = player.CityId };
            n.attr.Add(new attr_info { fieldType = (int)(item == 12001 ? ATTR_MSG_TYPE.ATTR_TYPE_USER_RENAME : ATTR_MSG_TYPE.ATTR_TYPE_CFITY_RENAME), stringvalue = name });
            Send(c, 2624, n);
        }

        /// <summary>Starts a queue on a building or land entry; when it ends the entry is done and the
        /// client hears 2616 s2c_internal_operate_timeout_notify.</summary>
        void Timed(Connection c, JsonData e, int operateType)
        {
            int secs = player.BuildSeconds;
            e["total"] = secs;
            e["due"] = Player.Now + secs;
            Queue(QueueKey(operateType, Player.Num(e, "id"), Player.Num(e, "tile")), secs, () =>
            {
                e["due"] = 0;
                e["total"] = 0;
                e["state"] = operateType == 8 ? 3 : 0;   // land waiting for its reward (2617) : building normal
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
