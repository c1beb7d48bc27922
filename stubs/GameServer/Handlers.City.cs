// Stands in for the game server's city queues: the city's attributes once the client is
// ready, speed-ups (items, gold, the free finish), an unlocked plot's reward, reserves and their
// call-up, all cities' troops.
using System;
using System.Collections.Generic;
using LitJson;

namespace GameServerStandIn
{
    using proto.new_message;

    public partial class Server
    {
        /// <summary>A running queue: when it is due and what ends it (keyed "operate type:bar id").</summary>
        class Running
        {
            public long Due;
            public Action End;
        }

        readonly Dictionary<string, Running> running = new Dictionary<string, Running>();

        /// <summary>Runs end after seconds, unless a speed-up has ended it sooner.</summary>
        void Queue(string key, int seconds, Action end)
        {
            var r = new Running { Due = Player.Now + seconds, End = end };
            running[key] = r;
            After(seconds, () => EndIfDue(key, r));
        }

        void EndIfDue(string key, Running r)
        {
            Running now;
            if (!running.TryGetValue(key, out now) || now != r || r.Due > Player.Now) return;
            running.Remove(key);
            r.End();
        }

        /// <summary>Takes seconds off a running queue (all of it when seconds is below 0).</summary>
        void Hasten(string key, long seconds)
        {
            Running r;
            if (!running.TryGetValue(key, out r)) return;
            r.Due = seconds < 0 ? Player.Now : r.Due - seconds;
            long left = r.Due - Player.Now;
            if (left <= 0) EndIfDue(key, r);
            else After((int)left, () => EndIfDue(key, r));
        }

        /// <summary>A queue whose time is up ends now, before a request that reads it (the client's bar may end a
        /// moment before the timer).</summary>
        void EndIfUp(string key)
        {
            Running r;
            if (running.TryGetValue(key, out r)) EndIfDue(key, r);
        }

        long SecondsLeft(string key)
        {
            Running r;
            return running.TryGetValue(key, out r) ? Math.Max(0, r.Due - Player.Now) : player.BuildSeconds;
        }

        /// <summary>The queue a client names by operate type and id; an unlocking plot goes by its tile.</summary>
        static string QueueKey(int opType, long id, long tile)
        {
            return opType + ":" + (opType == 8 ? tile : id);
        }

        /// <summary>Gold to finish now: player.json "gold_per_minute" a started minute, nothing within
        /// the free finish time (attrs ATTR_TYPE_ADVANCE_TIME).</summary>
        int FinishGold(long left)
        {
            if (left <= Player.Num(Player.Obj(player.Root, "attrs"), "ATTR_TYPE_ADVANCE_TIME")) return 0;
            return (int)((left + 59) / 60 * Player.Num(player.Root, "gold_per_minute", 1));
        }

        /// <summary>2624 with the attributes of player.json "attrs" (the player's) and castle "attrs" (the city's).</summary>
        s2c_attr_response_ntf Attributes()
        {
            var n = new s2c_attr_response_ntf { user_id = player.UserId, city_id = player.CityId };
            foreach (var d in new[] { Player.Obj(player.Root, "attrs"), Player.Obj(player.Castle, "attrs") })
                foreach (string k in d.Keys)
                {
                    long v = Player.Num(d, k);
                    n.attr.Add(new attr_info { fieldType = (int)Enum.Parse(typeof(ATTR_MSG_TYPE), k), int32value = (int)v, int64value = v });
                }
            return n;
        }

        army_num_info Army(JsonData t)
        {
            int normal = (int)Player.Num(t, "normal"), hurt = (int)Player.Num(t, "hurt");
            return new army_num_info { config_id = (int)Player.Num(t, "id"), normal_count = normal, hurt_count = hurt, all_count = normal + hurt };
        }

        List<army_num_info> Reserves()
        {
            var l = new List<army_num_info>();
            foreach (JsonData r in Player.List(player.Root, "reserves"))
            {
                int n = (int)Player.Num(r, "count");
                if (n > 0) l.Add(new army_num_info { config_id = (int)Player.Num(r, "id"), all_count = n, normal_count = n });
            }
            return l;
        }

        object GameCity(Connection c, int id, object req)
        {
            switch (id)
            {
                case 2656:
                    // The client is ready (its castle is loaded): the player's and the city's attributes.
                    Send(c, 2624, Attributes());
                    return null;
                case 2648:
                {
                    var info = new AllCity_army_Info { city_id = (int)player.CityId };
                    foreach (JsonData t in Player.List(player.Root, "troops"))
                        (Player.Num(t, "trap") != 0 ? info.trap_InfoGroup : info.army_InfoGroup).Add(Army(t));
                    var r = new s2c_get_AllCity_army_trap_data_response();
                    r.army_list.Add(info);
                    return r;
                }
                case 3401:
                {
                    // Reserves (player.json "reserves"), how many the city may call up ("callup_max"), a call-up under way.
                    var r = new s2c_get_ReserveService_response();
                    r.reserveservice_list.AddRange(Reserves());
                    r.callupmaxvalue_group.Add(new rsincity_callupmaxvalue { city_id = (int)player.CityId, maxvalue = Player.Num(player.Root, "callup_max") });
                    if (player.Root.ContainsKey("callup") && player.Root["callup"] != null)
                    {
                        var on = new AllCity_army_Info { city_id = (int)player.CityId };
                        foreach (JsonData a in player.Root["callup"]) on.army_InfoGroup.Add(new army_num_info { config_id = (int)Player.Num(a, "id"), all_count = (int)Player.Num(a, "count") });
                        r.calluping_group.Add(on);
                    }
                    return r;
                }
                case 3403:
                {
                    // The troops called up leave the reserves now and join the city's troops when the time is up.
                    var q = req as c2s_callup_request;
                    var r = new s2c_callup_response { error_id = 0, city_id = q.city_id, total_time = (uint)player.BuildSeconds, left_time = (uint)player.BuildSeconds };
                    var called = new JsonData();
                    called.SetJsonType(JsonType.Array);
                    foreach (var a in q.reserveservice_list)
                        foreach (JsonData res in Player.List(player.Root, "reserves"))
                        {
                            if (Player.Num(res, "id") != a.config_id) continue;
                            long n = Math.Min(a.all_count, Player.Num(res, "count"));
                            res["count"] = Player.Num(res, "count") - n;
                            var e = new JsonData();
                            e["id"] = a.config_id;
                            e["count"] = n;
                            called.Add(e);
                            r.calluping_group.Add(new army_num_info { config_id = a.config_id, all_count = (int)n });
                        }
                    player.Root["callup"] = called;
                    r.reserveservice_list.AddRange(Reserves());
                    Queue("10:43212", player.BuildSeconds, () =>
                    {
                        foreach (JsonData e in called)
                        {
                            var t = player.Troop(Player.Num(e, "id"));
                            t["normal"] = Player.Num(t, "normal") + Player.Num(e, "count");
                        }
                        player.Root["callup"] = null;
                        Send(c, 2616, new s2c_internal_operate_timeout_notify { building_operate_type = 10, city_id = player.CityId, building_config_id = 43212 });
                    });
                    return r;
                }
                case 2619:
                {
                    var q = req as c2s_get_actualNeed_timegold_request;
                    long left = SecondsLeft(QueueKey(q.op_type, q.op_id, q.param2));
                    return new s2c_get_actualNeed_timegold_response { error_id = 0, op_type = q.op_type, city_id = q.city_id, op_id = q.op_id, param2 = q.param2,
                                                                      actual_time = (int)left, actual_gold = FinishGold(left) };
                }
                case 2621:
                {
                    // Finish now for gold (nothing within the free time): the reply, then the queue's end.
                    var q = req as c2s_use_timegold_request;
                    string key = QueueKey(q.op_type, q.op_id, q.param2);
                    int gold = FinishGold(SecondsLeft(key));
                    var r = new s2c_use_timegold_response { op_type = q.op_type, city_id = q.city_id, op_id = q.op_id, param2 = q.param2, use_gold = gold };
                    if (!running.ContainsKey(key) || gold > Player.Num(player.Root, "gold")) { r.error_id = 1; return r; }
                    player.Root["gold"] = Player.Num(player.Root, "gold") - gold;
                    if (gold > 0) Send(c, 2624, Gold());
                    After(0, () => Hasten(key, -1));   // after the reply
                    return r;
                }
                case 3214:
                {
                    // What an unlocked plot (state 3, waiting) gives: player.json "unlock_reward" gold.
                    var q = req as c2s_get_reward_info_request;
                    EndIfUp(QueueKey(8, 0, q.config_id));
                    var land = player.Find("lands", q.config_id);
                    var r = new s2c_get_reward_info_response { city_id = q.city_id, config_id = q.config_id, reward_opr = q.reward_ptr, reward_list = new Reward_List() };
                    if (Player.Num(land, "state") != 3) { r.error_code = 1; return r; }
                    r.reward_list.reward_list.Add(new reward_info { reward_type = 1, reward_value = (int)Player.Num(Player.Obj(player.Root, "unlock_reward"), "gold") });
                    return r;
                }
                case 2617:
                {
                    // The reward of a waiting plot is taken: the plot is the city's (state 4).
                    var q = req as c2s_unlock_reward_request;
                    EndIfUp(QueueKey(8, 0, q.pos_index));
                    var land = player.Find("lands", q.pos_index);
                    var reward = Player.Obj(player.Root, "unlock_reward");
                    var r = new s2c_unlock_reward_response { city_id = q.city_id, pos_index = q.pos_index };
                    if (Player.Num(land, "state") != 3) { r.error_code = 1; return r; }
                    land["state"] = 4;
                    r.peopleNum = (int)Player.Num(reward, "people");
                    r.powerNum = (int)Player.Num(reward, "power");
                    player.Root["gold"] = Player.Num(player.Root, "gold") + Player.Num(reward, "gold");
                    Send(c, 2624, Gold());
                    return r;
                }
            }
            return null;
        }

        s2c_attr_response_ntf Gold()
        {
            var n = new s2c_attr_response_ntf { user_id = player.UserId, city_id = player.CityId };
            n.attr.Add(new attr_info { fieldType = (int)ATTR_MSG_TYPE.ATTR_TYPE_GOLD, int32value = (int)Player.Num(player.Root, "gold"), int64value = Player.Num(player.Root, "gold") });
            return n;
        }

        /// <summary>A speed-up item (player.json items' "seconds") used on a queue that the param names as
        /// {"type": operate type, "id": bar id}; a build request first ends its plot's queue that is up.</summary>
        void ChangeCity(Connection c, int id, object req, object reply)
        {
            // A build or demolition on a plot whose last one is up ends that one first.
            long tile = req is c2s_create_levelup_building_request ? ((c2s_create_levelup_building_request)req).pos_index
                      : req is c2s_destroy_building_request ? (long)((c2s_destroy_building_request)req).pos_index : -1;
            JsonData b = tile < 0 ? null : player.Find("buildings", tile);
            if (b != null)
            {
                EndIfUp(QueueKey(1, Player.Num(b, "id"), tile));
                EndIfUp(QueueKey(21, Player.Num(b, "id"), tile));
            }
            uint item;
            string param;
            if (req is c2s_useitem_request) { item = ((c2s_useitem_request)req).item_id; param = ((c2s_useitem_request)req).param; }
            else if (req is c2s_buyitem_use_request) { item = ((c2s_buyitem_use_request)req).item_id; param = ((c2s_buyitem_use_request)req).param; }
            else return;
            long seconds = Player.Num(player.Item(item), "seconds");
            if (seconds <= 0 || string.IsNullOrEmpty(param)) return;
            var p = JsonMapper.ToObject(param);
            if (!p.IsObject || !p.ContainsKey("type") || !p.ContainsKey("id")) return;
            Hasten(QueueKey((int)Player.Num(p, "type"), Player.Num(p, "id"), Player.Num(p, "id")), seconds);
        }
    }
}
