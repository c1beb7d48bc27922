// Stands in for the game server's mail, chat, task and ranking requests; part of the server stand-in.
using System;
using LitJson;

namespace GameServerStandIn
{
    using proto.new_message;

    public partial class Server
    {
        /// <summary>The mail, chat, task and ranking requests the generic reply cannot answer; null when not one of them.</summary>
        object GameMailTask(Connection c, int id, object req)
        {
            switch (id)
            {
                case 3013:
                {
                    // A receiver's name: the players player.json "players" knows (confirm_id 0 and the id), else not found.
                    var r = (c2s_confirm_userName_request)req;
                    foreach (JsonData p in Player.List(player.Root, "players"))
                        if (Player.Str(p, "name") == r.user_name) return new s2c_confirm_userName_response { confirm_id = 0, recieve_id = (ulong)Player.Num(p, "id") };
                    return new s2c_confirm_userName_response { confirm_id = 1 };
                }
                case 4732:
                {
                    // The world boss's board: player.json "world_boss_order" ({"name", "icon", "damage", "tag", "league"}), most damage first.
                    var wb = new s2c_WorldBoss_Order_response();
                    foreach (JsonData o in Player.List(player.Root, "world_boss_order"))
                        wb.player_order_list.Add(new OrderPlayerData { player_name = Player.Str(o, "name"), player_icon = (int)Player.Num(o, "icon", 1),
                                                                       league_name = Player.Str(o, "league"), league_tag = Player.Str(o, "tag"), scores = Player.Num(o, "damage") });
                    wb.player_order_list.Sort((x, y) => y.scores.CompareTo(x.scores));
                    return wb;
                }
                case 3115:
                {
                    // A report shared in chat, opened by its guid.
                    var r = (c2s_get_one_mail_request)req;
                    var m = player.Mail(r.guid);
                    if (m == null) return new s2c_get_one_mail_response { error_id = 1 };
                    return new s2c_get_one_mail_response { error_id = 0, mail = Player.MailTitle(m), content = Player.Str(m, "content") };
                }
            }
            return null;
        }

        /// <summary>A board (4201): the player and player.json "players" ({"name", "power", "kills", "castle", "castle_level", "hero",
        /// "hero_level"}), or the alliances of player.json "leagues" ({"name", "tag", "leader", "power", "level", "kills"}) and the
        /// player's own; highest score first, my_order the player's (or its alliance's) place, 0 when not on the board.</summary>
        s2c_order_list_response OrderList(OrederType type)
        {
            var r = new s2c_order_list_response { error_code = 0, order_type = type };
            bool league = type == OrederType.oreder_type_league_power || type == OrederType.oreder_type_league_level
                          || type == OrederType.oreder_type_league_kill_enemy || type == OrederType.oreder_type_global_league_end;
            string key = type == OrederType.oreder_type_kill_enemy || type == OrederType.oreder_type_league_kill_enemy ? "kills"
                       : type == OrederType.oreder_type_castle_level ? "castle_level" : type == OrederType.oreder_type_hero_level ? "hero_level"
                       : type == OrederType.oreder_type_league_level ? "level" : "power";
            var rows = new System.Collections.Generic.List<JsonData>();
            JsonData me = new JsonData();
            if (league)
            {
                foreach (JsonData l in Player.List(player.Root, "leagues")) rows.Add(l);
                if (Player.Num(player.Root, "league_id") != 0)
                {
                    me["name"] = Player.Str(player.LeagueData, "name"); me["tag"] = Player.Str(player.LeagueData, "tag"); me["leader"] = player.Name;
                    me["power"] = Player.Num(player.Root, "power"); me["level"] = 1; me["kills"] = Player.Num(player.Root, "kills");
                    rows.Add(me);
                }
            }
            else
            {
                foreach (JsonData p in Player.List(player.Root, "players")) rows.Add(p);
                me["name"] = player.Name; me["icon"] = (int)Player.Num(player.Root, "head_icon", 1); me["power"] = Player.Num(player.Root, "power");
                me["kills"] = Player.Num(player.Root, "kills"); me["castle"] = Player.Str(player.Castle, "name"); me["castle_level"] = Player.Num(player.Castle, "level", 1);
                rows.Add(me);
                foreach (JsonData h in Player.List(player.Root, "heroes"))
                {
                    if (type != OrederType.oreder_type_hero_level) break;
                    if (me.ContainsKey("hero") && Player.Num(h, "level", 1) <= Player.Num(me, "hero_level")) continue;
                    me["hero"] = Player.Str(h, "name"); me["hero_level"] = Player.Num(h, "level", 1); me["hero_face"] = Player.Num(h, "face", 1);
                }
            }
            rows.Sort((x, y) => Player.Num(y, key).CompareTo(Player.Num(x, key)));
            r.my_order = rows.IndexOf(me) + 1;
            foreach (JsonData o in rows)
            {
                if (league)
                    r.league_orede_list.Add(new OrderLeagueData { league_name = Player.Str(o, "name"), leader_name = Player.Str(o, "leader"), scores = Player.Num(o, key),
                                                                  flag_info = new league_flag_info { flag_form = (int)Player.Num(o, "flag_form", 101), flag_effect = (int)Player.Num(o, "flag_effect", 401) } });
                if (league) MessageMap.Complete(r.league_orede_list[r.league_orede_list.Count - 1], 1);   // the flag's colours are read without a check
                else if (type == OrederType.oreder_type_castle_level || type == OrederType.oreder_type_hero_level)
                    r.city_hero_order_list.Add(new OrderCityOrHeroData { name = Player.Str(o, type == OrederType.oreder_type_castle_level ? "castle" : "hero"), player_name = Player.Str(o, "name"),
                                                                         player_icon = (int)Player.Num(o, type == OrederType.oreder_type_hero_level ? "hero_face" : "icon", 1), scores = Player.Num(o, key) });
                else
                    r.player_order_list.Add(new OrderPlayerData { player_name = Player.Str(o, "name"), player_icon = (int)Player.Num(o, "icon", 1), scores = Player.Num(o, key) });
            }
            return r;
        }

        /// <summary>The daily tasks of one type (player.json "daily_tasks"; state 0 open, 1 doing, 2 done, 3 collected),
        /// with the type's tarot card (player.json "tarots").</summary>
        s2c_daily_task_response DailyTasks(uint type)
        {
            var dr = new s2c_daily_task_response { taskType = type, leftFlush = 3600, tarot = Tarot(type) };
            foreach (JsonData t in Player.List(player.Root, "daily_tasks"))
            {
                if (Player.Num(t, "type", 1) != type) continue;
                if (Player.Num(t, "state") == 1) dr.curTask = (uint)Player.Num(t, "id");
                dr.taskData.Add(new DailyTaskData { taskid = (uint)Player.Num(t, "id"), taskState = (uint)Player.Num(t, "state"), reward = Player.Str(t, "reward", "[]"),
                                                    special_reward = Player.Str(t, "special_reward"), cipherID = (uint)Player.Num(t, "cipher"),
                                                    totalTime = (int)Player.Num(t, "total"), leftTime = (int)Math.Max(0, Player.Num(t, "due") - Player.Now) });
            }
            return dr;
        }

        s2c_dailytask_brief_response DailyBrief()
        {
            var br = new s2c_dailytask_brief_response();
            foreach (JsonData t in Player.List(player.Root, "daily_tasks"))
            {
                var b = br.barefData.Find(x => x.taskType == Player.Num(t, "type", 1));
                if (b == null) br.barefData.Add(b = new DailyTaskBriefData { taskType = (uint)Player.Num(t, "type", 1), leftFlush = 3600, tarot = Tarot((uint)Player.Num(t, "type", 1)) });
                long ds = Player.Num(t, "state");
                if (ds == 0) b.surplus++; else if (ds == 1) b.doing++; else if (ds == 2) b.reward++;
            }
            return br;
        }

        /// <summary>A type's tarot card: {"type", "id", "ciphers": [{"id", "state"}]} (state 1 collected); null when it has none.</summary>
        TarotCard Tarot(uint type)
        {
            foreach (JsonData k in Player.List(player.Root, "tarots"))
            {
                if (Player.Num(k, "type", 1) != type) continue;
                var card = new TarotCard { tarotID = (uint)Player.Num(k, "id") };
                foreach (JsonData x in Player.List(k, "ciphers"))
                    card.cipher.Add(new TatotCipher { cipherID = (uint)Player.Num(x, "id"), cipherState = (uint)Player.Num(x, "state") });
                return card;
            }
            return null;
        }

        JsonData DailyTask(uint id)
        {
            foreach (JsonData t in Player.List(player.Root, "daily_tasks"))
                if (Player.Num(t, "id") == id) return t;
            return null;
        }

        /// <summary>A running daily task is done when its time is up: state 2, and the 3508 push of its type's list.</summary>
        void DailyDue(Connection c, JsonData t)
        {
            After((int)Math.Max(0, Player.Num(t, "due") - Player.Now), () =>
            {
                if (Player.Num(t, "state") != 1 || Player.Num(t, "due") > Player.Now) return;
                t["state"] = 2;
                Send(c, 3508, DailyTasks((uint)Player.Num(t, "type", 1)));
            });
        }

        /// <summary>The open tasks of a type leave; as many of the type's next tasks from player.json "daily_pool" come.</summary>
        void RefreshDaily(Connection c, long type)
        {
            JsonData tasks = Player.List(player.Root, "daily_tasks"), pool = Player.List(player.Root, "daily_pool"), gone = new JsonData(), come = new JsonData();
            gone.SetJsonType(JsonType.Array);
            come.SetJsonType(JsonType.Array);
            foreach (JsonData t in tasks) if (Player.Num(t, "type", 1) == type && Player.Num(t, "state") == 0) gone.Add(t);
            foreach (JsonData t in pool) if (Player.Num(t, "type", 1) == type && come.Count < gone.Count) come.Add(t);
            foreach (JsonData t in gone) tasks.Remove(t);
            foreach (JsonData t in come) { pool.Remove(t); tasks.Add(t); }
            After(0, () => Send(c, 3508, DailyTasks((uint)type)));
        }

        /// <summary>The items of a reward list ({"ItemType": "item", "Item", "Count"}) go into the bag, which the client is sent again (3201);
        /// its resources ("res", Item 1 food .. 5 silver) go to the castle (AddResources), its gold ("gold") to the player (AddGold).</summary>
        void GiveItems(Connection c, JsonData reward)
        {
            bool any = false;
            var res = new long[ResKeys.Length];
            foreach (JsonData g in reward)
            {
                long k = Player.Num(g, "Item");
                if (Player.Str(g, "ItemType") == "res" && k > 0 && k < res.Length) res[k] += Player.Num(g, "Count");
                if (Player.Str(g, "ItemType") == "gold") AddGold(c, Player.Num(g, "Count"));
                if (Player.Str(g, "ItemType") != "item") continue;
                var i = player.Item(Player.Num(g, "Item"));
                if (i == null)
                {
                    i = new JsonData();
                    i["id"] = (int)Player.Num(g, "Item");
                    i["type"] = 1;
                    Player.List(player.Root, "items").Add(i);
                }
                i["count"] = Player.Num(i, "count") + Player.Num(g, "Count");
                any = true;
            }
            AddResources(c, res);
            if (any) After(0, () => Send(c, 3201, Bag()));
        }

        /// <summary>A claimed empire task's reward, its task_empire row: the resources (columns food .. silver) and the gold,
        /// and the items ("item" and "number", ids and counts joined by '|', as UITaskReWard shows them).</summary>
        void PayTask(Connection c, uint task)
        {
            var res = new long[ResKeys.Length];
            for (int t = 1; t < ResKeys.Length; t++) res[t] = ConfigNum("task_empire", task, ResKeys[t]);
            AddResources(c, res);
            if (ConfigNum("task_empire", task, "gold") != 0) AddGold(c, ConfigNum("task_empire", task, "gold"));
            string[] ids = Config("task_empire", task, "item").Split('|'), counts = Config("task_empire", task, "number").Split('|');
            var items = new JsonData();
            items.SetJsonType(JsonType.Array);
            for (int i = 0; i < ids.Length && i < counts.Length; i++)
            {
                long id, n;
                if (!long.TryParse(ids[i], out id) || id == 0 || !long.TryParse(counts[i], out n)) continue;
                var g = new JsonData();
                g["ItemType"] = "item"; g["Item"] = id; g["Count"] = n;
                items.Add(g);
            }
            GiveItems(c, items);
        }

        /// <summary>At login: how often the player has named itself (player.json "name_count"; 0 keeps the chat's input
        /// masked until a rename), an attribute the client never asks for.</summary>
        void MailTaskLoginPushes(Connection c)
        {
            var n = new s2c_attr_response_ntf { user_id = player.UserId, city_id = player.CityId };
            n.attr.Add(new attr_info { fieldType = (int)ATTR_MSG_TYPE.ATTR_TYPE_NAME_COUNT, int32value = (int)Player.Num(player.Root, "name_count") });
            Send(c, 2624, n);
        }

        /// <summary>What follows a mail, chat or task change that the shared Change has made.</summary>
        void ChangeMailTask(Connection c, int id, object req, object reply)
        {
            switch (id)
            {
                case 2435:
                {
                    // An alliance mail is kept in the sender's sent list (type 10), as a player's mail is (3015).
                    var r = (c2s_send_League_email_request)req;
                    var m = new JsonData();
                    var d = new JsonData();
                    d["p1"] = r.titel; d["p2"] = Player.Str(player.LeagueData, "name");
                    m["guid"] = Guid.NewGuid().ToString("N"); m["type"] = 10; m["state"] = 2; m["stamp"] = Player.Now; m["digest"] = d; m["content"] = r.content;
                    Player.List(player.Root, "mails").Add(m);
                    break;
                }
                case 3509:
                {
                    // A started daily task ends when its time is up; a collected one gives its reward and lights its tarot
                    // cipher, and the 3508 push tells the list.
                    var r = (c2s_dailytask_op_request)req;
                    var t = DailyTask(r.taskid);
                    if (t == null) break;
                    if (r.op == 1) { DailyDue(c, t); break; }
                    GiveItems(c, Player.List(t, "reward"));
                    foreach (JsonData k in Player.List(player.Root, "tarots"))
                        foreach (JsonData x in Player.List(k, "ciphers"))
                            if (Player.Num(t, "cipher") != 0 && Player.Num(x, "id") == Player.Num(t, "cipher")) x["state"] = 1;
                    After(0, () => Send(c, 3508, DailyTasks((uint)Player.Num(t, "type", 1))));   // the list and its tarot as they are now
                    break;
                }
                case 3202:
                case 3212:
                {
                    // A daily task's speed-up item (param {"type": 30/31/32, "id": task}) takes its "seconds" (player.json
                    // "items") off the task (2641 tells the new time); a refresh item (14301-14303, the daily, alliance and
                    // VIP lists) puts the next tasks of player.json "daily_pool" in place of the open ones (3508).
                    uint item = req is c2s_useitem_request ? ((c2s_useitem_request)req).item_id : ((c2s_buyitem_use_request)req).item_id;
                    string param = req is c2s_useitem_request ? ((c2s_useitem_request)req).param : ((c2s_buyitem_use_request)req).param;
                    if (item >= 14301 && item <= 14303) { RefreshDaily(c, item - 14300); break; }
                    JsonData p = null;
                    try { p = JsonMapper.ToObject(string.IsNullOrEmpty(param) ? "{}" : param); } catch (JsonException) { }
                    long qt = Player.Num(p, "type");
                    var t = qt >= 30 && qt <= 32 ? DailyTask((uint)Player.Num(p, "id")) : null;
                    if (t == null || Player.Num(t, "state") != 1) break;
                    t["due"] = Player.Num(t, "due") - Player.Num(player.Item(item), "seconds");
                    Send(c, 2641, new s2c_internal_operate_time_change_notify { city_id = player.CityId, building_operate_type = (int)qt,
                        building_config_id = (int)Player.Num(t, "id"), left_time = (int)Math.Max(0, Player.Num(t, "due") - Player.Now) });
                    DailyDue(c, t);
                    break;
                }
                case 3503:
                {
                    // A claimed task opens the tasks that follow it (player.json "task_next", "after" the claimed id); the
                    // 3506 task-change push tells the client, after the claim's reply.
                    uint claimed = ((c2s_task_reward_request)req).taskid;
                    var ntf = new s2c_task_change_ntf();
                    JsonData next = Player.List(player.Root, "task_next"), opened = new JsonData();
                    opened.SetJsonType(JsonType.Array);
                    foreach (JsonData t in next) if (Player.Num(t, "after") == claimed) opened.Add(t);
                    foreach (JsonData t in opened)
                    {
                        next.Remove(t);
                        Player.List(player.Root, "tasks").Add(t);
                    }
                    foreach (var t in player.Tasks())
                        foreach (JsonData o in opened) if (t.taskid == Player.Num(o, "id")) ntf.newData.Add(t);
                    After(0, () => Send(c, 3506, ntf));
                    break;
                }
            }
        }
    }
}
