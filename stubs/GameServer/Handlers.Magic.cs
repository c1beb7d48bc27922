// Stands in for the game server's magic tower, magic box, relic and activity requests;
// part of the server stand-in. What the client changes is kept in player.json's "magic" (cards,
// prepared cards, casts, boxes) for the rest of the run.
using System;
using LitJson;

namespace GameServerStandIn
{
    using proto.new_message;

    public partial class Server
    {
        JsonData Magic { get { return Player.Obj(player.Root, "magic"); } }

        /// <summary>The card of this id in "magic.cards", null when it is not unlocked.</summary>
        JsonData MagicCard(long id)
        {
            foreach (JsonData k in Player.List(Magic, "cards"))
                if (Player.Num(k, "id") == id) return k;
            return null;
        }

        /// <summary>A card's pieces (player.json "items" of type 6, the card bag) fewer by what its magic_exp row of that
        /// level (card * 1000 + level; 0 to unlock) takes; the client takes them off itself (UIMsgMagic.UpdateSkillInfo),
        /// so the next card bag agrees with it. The row's stardust ("exp") is taken too (TakeDust).</summary>
        void TakePieces(Connection c, long card, long level)
        {
            foreach (JsonData i in Player.List(player.Root, "items"))
                if (Player.Num(i, "id") == card && Player.Num(i, "type") == 6)
                    i["count"] = Math.Max(0, Player.Num(i, "count") - ConfigNum("magic_exp", card * 1000 + level, "item"));
            TakeDust(c, ConfigNum("magic_exp", card * 1000 + level, "exp"));
        }

        /// <summary>Takes stardust (the role's reserve "magic_dust" at login) and tells the client (2624, ATTR_TYPE_MAGIC_DUST).</summary>
        void TakeDust(Connection c, long take)
        {
            var reserve = Player.Obj(player.Root, "reserve");
            reserve["magic_dust"] = Math.Max(0, Player.Num(reserve, "magic_dust") - take);
            var n = new s2c_attr_response_ntf { user_id = player.UserId, city_id = player.CityId };
            n.attr.Add(new attr_info { fieldType = (int)ATTR_MSG_TYPE.ATTR_TYPE_MAGIC_DUST, int32value = (int)Player.Num(reserve, "magic_dust") });
            Send(c, 2624, n);
        }

        /// <summary>What the server sends at login besides the chain: the card pieces (bag type 6), and the boxes'
        /// times (2863, all of them: the online box, the dragon's gold and card boxes), which the client never asks for
        /// at the start.</summary>
        void MagicLoginPushes(Connection c)
        {
            var cards = new s2c_getplayeritem_response { error_code = 0, type = 6 };
            cards.ItemGroup.AddRange(player.Items(6));
            Send(c, 3201, cards);
            Send(c, 2863, MagicBoxes(0));
            OnlineBoxDue(c);
            Send(c, 4602, CityRelics());
            Send(c, 2624, RelicOutputs());
            foreach (var e in LimitEvents()) Send(c, 4717, new s2c_new_limit_activities_info_response { activities_data = e });
            if (player.Root.ContainsKey("world_boss")) Send(c, 4731, WorldBoss());
        }

        /// <summary>The world boss (player.json "world_boss": state 1 before the fight, 2 during it, 0 over; seconds the
        /// state lasts from login; boss, its map_boss row; x, y where it stands; the player's rank and score).</summary>
        s2c_WorldBoss_State_response WorldBoss()
        {
            var b = Player.Obj(player.Root, "world_boss");
            if (!b.ContainsKey("end")) b["end"] = Player.Now + Player.Num(b, "seconds");
            return new s2c_WorldBoss_State_response { state = (int)Player.Num(b, "state"), left_time = (uint)Math.Max(0, Player.Num(b, "end") - Player.Now),
                bossID = (int)Player.Num(b, "boss"), gridX = (int)Player.Num(b, "x"), gridY = (int)Player.Num(b, "y"),
                rank = (int)Player.Num(b, "rank"), score = (int)Player.Num(b, "score") };
        }

        /// <summary>The limited-time events running (player.json "limit_events": id, seconds they run from login, score).</summary>
        System.Collections.Generic.List<LimitActivitiesInfo> LimitEvents()
        {
            var l = new System.Collections.Generic.List<LimitActivitiesInfo>();
            foreach (JsonData e in Player.List(player.Root, "limit_events"))
            {
                if (!e.ContainsKey("end")) e["end"] = Player.Now + Player.Num(e, "seconds");
                long left = Player.Num(e, "end") - Player.Now;
                if (left > 0) l.Add(new LimitActivitiesInfo { activities_id = (uint)Player.Num(e, "id"), activities_life_time = (uint)left, activities_score = (uint)Player.Num(e, "score") });
            }
            return l;
        }

        /// <summary>The relics the city holds (4602, player.json "city_relics": this_id, relic_id, seconds they last from
        /// login), which the client only hears pushed.</summary>
        s2c_get_city_relic_info_response CityRelics()
        {
            var r = new s2c_get_city_relic_info_response { city_id = player.CityId };
            foreach (JsonData k in Player.List(player.Root, "city_relics"))
            {
                if (!k.ContainsKey("end")) k["end"] = Player.Now + Player.Num(k, "seconds", 86400);
                r.relic_list.Add(new CityRelicInfo { this_id = (uint)Player.Num(k, "this_id"), relic_id = (uint)Player.Num(k, "relic_id"), end_time = (int)Player.Num(k, "end") });
            }
            return r;
        }

        /// <summary>A march digging at a relic point of "world.points" (excavate_relic_stay 37): it digs the point's
        /// "carry" in its "seconds", then goes home carrying the relic (relic_attribute id: the point's type * 1000 + level).</summary>
        void Dig(Connection c, Marching m, JsonData relic)
        {
            int secs = (int)Player.Num(relic, "seconds", 60), level = (int)Player.Num(relic, "level", 1);
            m.Info.total_time = m.Info.left_time = secs;
            m.Info.res_get_speed = Player.Num(relic, "carry") * 3600f / secs;
            Phase(m, secs, () =>
            {
                long next = 1;
                foreach (JsonData k in Player.List(player.Root, "city_relics")) next = Math.Max(next, Player.Num(k, "this_id") + 1);
                m.Info.relic_list.Add(new MarchRelicInfo { this_id = (uint)next, relic_id = (uint)(Player.Num(relic, "id") * 1000 + level), relic_level = level });
                TurnBack(c, m, MarchSeconds, true);
            });
        }

        /// <summary>Who digs at the relic point (2721's carry_info), and how much of it is dug.</summary>
        void Digging(int x, int y, RelicInfoDetail d)
        {
            foreach (var m in marching.Values)
            {
                if (m.Info.Mtype != 37 || m.Info.TargetX != x || m.Info.TargetY != y || m.Info.total_time == 0) continue;
                int left = (int)Math.Max(0, m.Due - Player.Now);
                d.carry_info = new CarryRelicInfo { player_id = player.UserId, player_icon = (uint)Player.Num(player.Root, "head_icon", 1), player_level = (int)Player.Num(player.Root, "level", 1),
                    player_power = Player.Num(player.Root, "power"), player_name = player.Name, league_id = m.Info.league_id, league_tag = "", left_time = left,
                    tatol_time = m.Info.total_time, hand_speed = d.base_info.total_carry / (float)m.Info.total_time };
                d.base_info.cur_carry = d.base_info.total_carry * (m.Info.total_time - left) / m.Info.total_time;
            }
        }

        /// <summary>A march home with the relics it dug: the city holds them (4602) and the mail (system, sub 9
        /// Get_Relic_Notify, content relic_id) tells it.</summary>
        void RelicHome(Connection c, MarchInfo m)
        {
            foreach (var k in m.relic_list)
            {
                var r = new JsonData();
                r["this_id"] = k.this_id; r["relic_id"] = k.relic_id; r["seconds"] = 86400;
                Player.List(player.Root, "city_relics").Add(r);
                var mail = new JsonData();
                var digest = new JsonData();
                digest["p1"] = k.relic_id;
                var content = new JsonData();
                content["relic_id"] = k.relic_id;
                mail["guid"] = Guid.NewGuid().ToString("N"); mail["type"] = 1; mail["sub"] = 9; mail["state"] = 1; mail["get"] = 0; mail["stamp"] = Player.Now;
                mail["digest"] = digest; mail["content"] = content;
                Player.List(player.Root, "mails").Add(mail);
            }
            Send(c, 4602, CityRelics());
            Send(c, 3008, new s2c_new_mail_notify { type = 1 });
        }

        /// <summary>The shrine's outputs (2624, ATTR_TYPE_RELICS_GOLD_OUTPUT and ATTR_TYPE_RELICS_POPULATION): per hour
        /// the gold_output and population_output of the relic_attribute rows of the relics in its slots ("relics"),
        /// and what is ready to collect (player.json "relic_output": gold, people).</summary>
        s2c_attr_response_ntf RelicOutputs()
        {
            long gold = 0, people = 0;
            foreach (JsonData s in Player.List(player.Root, "relics"))
                foreach (JsonData k in Player.List(player.Root, "city_relics"))
                    if (Player.Num(s, "id") != 0 && Player.Num(k, "this_id") == Player.Num(s, "id"))
                    {
                        gold += ConfigNum("relic_attribute", Player.Num(k, "relic_id"), "gold_output");
                        people += ConfigNum("relic_attribute", Player.Num(k, "relic_id"), "population_output");
                    }
            var o = Player.Obj(player.Root, "relic_output");
            var n = new s2c_attr_response_ntf { user_id = player.UserId, city_id = player.CityId };
            n.attr.Add(RelicOutput(ATTR_MSG_TYPE.ATTR_TYPE_RELICS_GOLD_OUTPUT, Player.Num(o, "gold"), gold));
            n.attr.Add(RelicOutput(ATTR_MSG_TYPE.ATTR_TYPE_RELICS_POPULATION, Player.Num(o, "people"), people));
            return n;
        }

        static attr_info RelicOutput(ATTR_MSG_TYPE type, long ready, long perHour)
        {
            var j = new JsonData();
            j["res_current_value"] = ready; j["res_hour_output"] = perHour;
            return new attr_info { fieldType = (int)type, stringvalue = j.ToJson() };
        }

        /// <summary>Adds people to the castle's population (counted on by its per_hour, Player.Held) and tells the client
        /// (2624, ATTR_TYPE_USER_CONTRIBUTE).</summary>
        void AddPeople(Connection c, long add)
        {
            var p = Player.Obj(player.Castle["resources"], "population");
            p["now"] = Player.Held(p) + add;
            p["since"] = Player.Now;
            var j = new JsonData();
            j["cur_population"] = Player.Num(p, "now"); j["hour_output"] = Player.Num(p, "per_hour"); j["max_population"] = Player.Num(p, "max");
            var n = new s2c_attr_response_ntf { user_id = player.UserId, city_id = player.CityId };
            n.attr.Add(new attr_info { fieldType = (int)ATTR_MSG_TYPE.ATTR_TYPE_USER_CONTRIBUTE, stringvalue = j.ToJson() });
            Send(c, 2624, n);
        }

        /// <summary>A timed box (player.json "online_box", "dragon_gold", "dragon_magic": itemid, itemcount, seconds) as
        /// 2863 tells it; its time runs from login, and again from each opening.</summary>
        DragonBoxInfo TimedBox(string key)
        {
            var b = Player.Obj(player.Root, key);
            if (!b.ContainsKey("due")) b["due"] = Player.Now + Player.Num(b, "seconds");
            return new DragonBoxInfo { itemid = (uint)Player.Num(b, "itemid"), itemcount = (int)Player.Num(b, "itemcount", 1), times = (int)Player.Num(b, "times"),
                                       total_time = (int)Player.Num(b, "seconds"), left_time = (int)Math.Max(0, Player.Num(b, "due") - Player.Now) };
        }

        /// <summary>When the online box's time is up the server tells it (2863, type 1), so the main menu shows it ready.</summary>
        void OnlineBoxDue(Connection c)
        {
            var b = Player.Obj(player.Root, "online_box");
            long due = Player.Num(b, "due");
            After((int)Math.Max(0, due - Player.Now), () => { if (Player.Num(b, "due") == due) Send(c, 2863, MagicBoxes(1)); });
        }

        /// <summary>2863 answers both readers of a type: the treasury's (0 all, 1 free box, 2 legendary box, 3 the boxes
        /// held, "magic.legend_box" and "magic.boxes") and TickMgr's (0 all, 1 online box, 2 dragon's gold, 3 dragon's card).</summary>
        void MoreBoxes(s2c_Get_Magic_Box_Info_Response r)
        {
            var l = Player.Obj(Magic, "legend_box");
            if (r.type == 0 || r.type == 2)
                r.legend = new LegendMagicBoxInfo { itemid = (uint)Player.Num(l, "itemid"), state = (int)Player.Num(l, "state"),
                                                    total_time = (int)Player.Num(l, "total"), cur_time = (int)Player.Num(l, "cur") };
            if (r.type == 0 || r.type == 3)
                foreach (JsonData b in Player.List(Magic, "boxes"))
                    if (Player.Num(b, "count") > 0) r.boxList.Add(new MagicBoxInfo { Item_Id = (uint)Player.Num(b, "id"), Item_count = (uint)Player.Num(b, "count") });
            if (r.type == 0 || r.type == 1) r.onlineBox = TimedBox("online_box");
            if (r.type == 0 || r.type == 2) r.dragonGold = TimedBox("dragon_gold");
            if (r.type == 0 || r.type == 3) r.dragonMagic = TimedBox("dragon_magic");
        }

        /// <summary>A box opened (2864) that is not the treasury's free box (Handlers.cs): the legendary box once full
        /// (state 1), a held box, or a timed box whose time is up; what it holds goes to the player. Else error 1.</summary>
        void OpenBox(Connection c, c2s_Open_Magic_Box_Request r, s2c_Open_Magic_Box_Response reply)
        {
            string timed = r.box_Id == 0 ? null : r.type == 1 ? "online_box" : r.type == 2 ? "dragon_gold" : r.type == 3 ? "dragon_magic" : null;
            JsonData t = timed == null ? null : Player.Obj(player.Root, timed), held = null;
            if (t != null && Player.Num(t, "itemid") != r.box_Id) t = null;
            foreach (JsonData b in Player.List(Magic, "boxes")) if (r.type == 3 && Player.Num(b, "id") == r.box_Id && Player.Num(b, "count") > 0) held = b;
            var l = Player.Obj(Magic, "legend_box");
            JsonData gift = null;
            if (r.type == 1 && r.box_Id == 0) gift = Player.List(Magic, "box_item");
            else if (r.type == 2 && r.box_Id == 0 && Player.Num(l, "state") == 1) { l["state"] = 2; gift = Player.List(Magic, "box_item"); Send(c, 2863, MagicBoxes(2)); }
            else if (t != null && Player.Num(t, "due") <= Player.Now)
            {
                // The box's own item (the dragon's gold box: gold, item 6, Res_Type.gold), then the next one's time runs.
                gift = new JsonData();
                var g = new JsonData();
                g["ItemType"] = r.type == 3 ? "glyph" : r.type == 2 ? "gold" : "item"; g["Item"] = Player.Num(t, "itemid"); g["Count"] = Player.Num(t, "itemcount", 1);
                gift.Add(g);
                t["times"] = Player.Num(t, "times") + 1;
                t["due"] = Player.Now + Player.Num(t, "seconds");
                if (timed == "online_box") OnlineBoxDue(c);
            }
            else if (held != null && t == null) { held["count"] = Player.Num(held, "count") - 1; gift = Player.List(Magic, "box_item"); Send(c, 2863, MagicBoxes(3)); }
            if (gift == null) { reply.error_code = 1; reply.item = "[]"; return; }
            reply.item = gift.ToJson();
            GiveBox(c, gift);
        }

        /// <summary>What a box holds goes to the player: its items (GiveItems) and its cards ("glyph") as pieces in the
        /// card bag (items of type 6), which the client is sent again (3201).</summary>
        void GiveBox(Connection c, JsonData gift)
        {
            GiveItems(c, gift);
            bool cards = false;
            foreach (JsonData g in gift)
            {
                if (Player.Str(g, "ItemType") != "glyph") continue;
                JsonData piece = null;
                foreach (JsonData i in Player.List(player.Root, "items")) if (Player.Num(i, "id") == Player.Num(g, "Item") && Player.Num(i, "type") == 6) piece = i;
                if (piece == null)
                {
                    piece = new JsonData();
                    piece["id"] = Player.Num(g, "Item"); piece["type"] = 6;
                    Player.List(player.Root, "items").Add(piece);
                }
                piece["count"] = Player.Num(piece, "count") + Player.Num(g, "Count");
                cards = true;
            }
            if (!cards) return;
            var bag = new s2c_getplayeritem_response { error_code = 0, type = 6 };
            bag.ItemGroup.AddRange(player.Items(6));
            After(0, () => Send(c, 3201, bag));
        }

        /// <summary>The magic requests the generic reply cannot answer; null when not one of them.</summary>
        object GameMagic(Connection c, int id, object req)
        {
            switch (id)
            {
                case 2812:
                {
                    // A castle's magic as the cast page shows it: its owner, magic level, cards and the spells on it.
                    var r = (c2s_castle_magic_detail_info_request)req;
                    var d = new s2c_castle_magic_detail_info_response { castle_id = r.castle_id, skill_list = new magic_card_list() };
                    if (r.castle_id == player.CityId)
                    {
                        d.user_name = player.Name;
                        d.league_id = (uint)Player.Num(player.Root, "league_id");
                        d.magic_strength = (int)Player.Num(Magic, "level", 1);
                        foreach (JsonData k in Player.List(Magic, "cards"))
                            d.skill_list.card_list.Add(new magic_card_info { magic_id = (uint)Player.Num(k, "id"), magic_level = (int)Player.Num(k, "level", 1) });
                    }
                    foreach (JsonData b in Player.List(Magic, "buffs"))
                    {
                        long left = Player.Num(b, "due") - Player.Now;
                        if (Player.Num(b, "castle") != r.castle_id || left <= 0) continue;
                        d.buff_list.Add(new buff_info { buff_id = (uint)Player.Num(b, "id"), buff_from_id = player.CityId, player_name = player.Name,
                                                        total_time = (int)Player.Num(b, "total"), left_time = (int)left });
                    }
                    return d;
                }
                case 4607:
                {
                    // The rumours of legendary relics: player.json "relic_legends" (this_id, relic_id, state 1 found and
                    // unheld; or a holder {name, tag, kingdom, seconds}; or refresh seconds till it shows again).
                    var r = new s2c_relic_legend_info_response();
                    foreach (JsonData k in Player.List(player.Root, "relic_legends"))
                    {
                        var l = new LegendInfo { this_id = (uint)Player.Num(k, "this_id"), relic_id = (uint)Player.Num(k, "relic_id"), state = (int)Player.Num(k, "state"),
                                                 refresh_time = (int)Player.Num(k, "refresh") };
                        if (k.ContainsKey("holder"))
                        {
                            var h = k["holder"];
                            if (!h.ContainsKey("end")) h["end"] = Player.Now + Player.Num(h, "seconds");
                            l.hold_info = new HoldInfo { player_name = Player.Str(h, "name"), league_tag = Player.Str(h, "tag"), hold_kingdom = (int)Player.Num(h, "kingdom", player.Kingdom),
                                                         end_time = (int)Player.Num(h, "end") };
                        }
                        r.leaged_list.Add(l);
                    }
                    return r;
                }
                case 4730: return WorldBoss();
                case 4715:
                {
                    var r = new s2c_limit_activities_info_response();
                    r.activities_list.AddRange(LimitEvents());
                    return r;
                }
                case 4711:
                {
                    // The seven-day goals on the role's login day (player.json "login_days"): "seven_days.goals", per day
                    // each goal's state, 0 not reached, 1 to claim, 2 claimed.
                    var sd = Player.Obj(player.Root, "seven_days");
                    var r = new s2c_seven_days_goal_info_response { loginDays = (uint)Player.Num(player.Root, "login_days", 1) };
                    foreach (JsonData day in Player.List(sd, "goals"))
                    {
                        var d = new SevenDayInfo();
                        foreach (JsonData g in day) d.finish.Add((uint)(int)g);
                        r.goal_list.Add(d);
                    }
                    return r;
                }
                case 4713:
                {
                    // A goal reached is claimed once.
                    var q = (c2s_seven_days_goal_get_request)req;
                    var r = new s2c_seven_days_goal_get_response { day = q.day, goal = q.goal, error_code = 1 };
                    JsonData goals = Player.List(Player.Obj(player.Root, "seven_days"), "goals");
                    if (q.day >= 1 && q.day <= goals.Count && q.goal >= 1 && q.goal <= goals[(int)q.day - 1].Count && (int)goals[(int)q.day - 1][(int)q.goal - 1] == 1)
                    {
                        goals[(int)q.day - 1][(int)q.goal - 1] = 2;
                        r.error_code = 0;
                    }
                    return r;
                }
                case 2869:
                {
                    // The spells cast, latest first.
                    var r = (c2s_Get_Magic_Record_Request)req;
                    var rec = new s2c_Get_Magic_Record_Response { castle_id = r.castle_id };
                    foreach (JsonData k in Player.List(Magic, "records"))
                        rec.record_list.Insert(0, new MagicRecordInfo { role_name = Player.Str(k, "name"), league_tag = Player.Str(k, "tag"),
                                                                        magic_id = (uint)Player.Num(k, "magic"), magic_time = (int)Player.Num(k, "time") });
                    return rec;
                }
            }
            return null;
        }

        /// <summary>Fills the generic replies of the magic requests, keeping what they change.</summary>
        void ChangeMagic(Connection c, int id, object req, object reply)
        {
            switch (id)
            {
                case 4703:
                {
                    // A claimed cumulative reward (sign_opt 2) opens the next tier; today's sign-in ends at the day's end.
                    var g = Player.Obj(player.Root, "sign");
                    var r = (s2c_get_sign_reward_response)reply;
                    if (((c2s_get_sign_reward_request)req).sign_opt == 2) g["cindex"] = (int)Player.Num(g, "cindex", 1) + 1;
                    r.csign_index = (int)Player.Num(g, "cindex", 1);
                    r.next_sign_time = (int)(86400 - Player.Now % 86400);
                    break;
                }
                case 3202:
                {
                    // A treasure map (player.json item with "relic": {x, y, relic, seconds}) tells where its relic lies.
                    var r = (c2s_useitem_request)req;
                    var i = player.Item(r.item_id);
                    if (i == null || !i.ContainsKey("relic")) break;
                    var m = i["relic"];
                    if (!m.ContainsKey("end")) m["end"] = Player.Now + Player.Num(m, "seconds", 86400);
                    var p = new JsonData();
                    p["posX"] = Player.Num(m, "x"); p["posY"] = Player.Num(m, "y"); p["posK"] = Player.Num(m, "k", player.Kingdom);
                    p["template_id"] = Player.Num(m, "relic"); p["end_time"] = Player.Num(m, "end");
                    ((s2c_useitem_response)reply).param = p.ToJson();
                    break;
                }
                case 4605:
                {
                    // A slot that held another relic is changed with the change item (item_bag 15101), when the player has one.
                    JsonData before = Player.List(player.Root, "relics_before");
                    bool swapped = false;
                    foreach (var k in ((c2s_change_relic_request)req).pos_list)
                        foreach (JsonData b in before)
                            if (Player.Num(b, "pos") == k.relic_pos && Player.Num(b, "id") != 0 && Player.Num(b, "id") != k.this_id) swapped = true;
                    var item = player.Item(15101);
                    if (swapped && item != null && Player.Num(item, "count") > 0)
                    {
                        item["count"] = Player.Num(item, "count") - 1;
                        After(0, () => Send(c, 3201, Bag()));
                    }
                    After(0, () => Send(c, 2624, RelicOutputs()));   // the slots' outputs
                    break;
                }
                case 4609:
                {
                    // What the shrine has ready is collected (reward_type 8 the gold, 9 the people: "relic_output"): the
                    // gold (AddGold) or the castle's people (AddPeople), then the outputs with none of it ready.
                    var r = (s2c_get_relic_worship_reward_response)reply;
                    var o = Player.Obj(player.Root, "relic_output");
                    string key = r.reward_type == 8 ? "gold" : r.reward_type == 9 ? "people" : null;
                    if (key == null || Player.Num(o, key) <= 0) { r.error_code = 1; break; }
                    r.reward_count = (int)Player.Num(o, key);
                    o[key] = 0;
                    if (key == "gold") AddGold(c, r.reward_count); else AddPeople(c, r.reward_count);
                    Send(c, 2624, RelicOutputs());
                    break;
                }
                case 2864:
                    OpenBox(c, (c2s_Open_Magic_Box_Request)req, (s2c_Open_Magic_Box_Response)reply);
                    break;
                case 3212:
                {
                    // A magic box (item_bag funtype magic_box) bought and used at once, paid in ChangeHeroes: it opens as a
                    // held box does, and the reply's param tells what it held.
                    var r = (c2s_buyitem_use_request)req;
                    var b = (s2c_buyitem_use_response)reply;
                    if (b.error_code != 0 || Config("item_bag", r.item_id, "funtype") != "magic_box") break;
                    b.param = Player.List(Magic, "box_item").ToJson();
                    GiveBox(c, Player.List(Magic, "box_item"));
                    break;
                }
                case 2800:
                    TakePieces(c, ((c2s_magic_skill_unlock_request)req).skill_id, 0);
                    break;
                case 2802:
                {
                    // One level up for an unlocked card.
                    var r = (c2s_magic_skill_upgrade_request)req;
                    var k = MagicCard(r.skill_id);
                    if (k == null) { ((s2c_magic_skill_upgrade_response)reply).error_code = 1; break; }
                    TakePieces(c, r.skill_id, Player.Num(k, "level", 1));
                    k["level"] = (int)Player.Num(k, "level", 1) + 1;
                    ((s2c_magic_skill_upgrade_response)reply).skill_level = (int)Player.Num(k, "level");
                    break;
                }
                case 2856:
                {
                    // The stardust of the level (magic_power) is taken, and the client told.
                    TakeDust(c, ConfigNum("magic_power", Player.Num(Magic, "level", 1), "exp"));
                    Magic["level"] = (int)Player.Num(Magic, "level", 1) + 1;
                    ((s2c_magic_level_upgarde_response)reply).magic_level = (uint)Player.Num(Magic, "level");
                    break;
                }
                case 2804:
                {
                    // When the preparation time is up the cards are ready (2815); a later preparation replaces this one.
                    long due = Player.Num(Magic, "prepare_due");
                    var ready = new s2c_castle_magic_finish_prepare_notify { castle_id = player.CityId };
                    ready.skill_list.AddRange(((c2s_magic_tower_skill_prepare_request)req).skill_list);
                    After((int)Math.Max(0, due - Player.Now), () => { if (Player.Num(Magic, "prepare_due") == due) Send(c, 2815, ready); });
                    break;
                }
                case 2854:
                {
                    // A card taken out of the ready row is no longer prepared.
                    JsonData prepared = Player.List(Magic, "prepared"), gone = null;
                    foreach (JsonData k in prepared) if ((int)k == ((c2s_delete_card_from_ready_request)req).card_id) gone = k;
                    if (gone != null) prepared.Remove(gone);
                    break;
                }
                case 2810:
                {
                    // A ready card cast: it leaves the ready row, lasts buff_seconds on the target (at the card's level) and goes into the record.
                    var r = (c2s_magic_tower_skill_release_request)req;
                    JsonData prepared = Player.List(Magic, "prepared"), cast = null, card = MagicCard(r.skill_id);
                    foreach (JsonData k in prepared) if ((int)k == r.skill_id) cast = k;
                    var rr = (s2c_magic_tower_skill_release_response)reply;
                    if (cast == null || card == null || Player.Num(Magic, "prepare_due") > Player.Now) { rr.error_code = 1; break; }
                    prepared.Remove(cast);
                    rr.left_time = (int)Player.Num(Magic, "buff_seconds", 3600);
                    var b = new JsonData();
                    b["id"] = (int)r.skill_id; b["castle"] = (int)r.targert_castle_id; b["total"] = rr.left_time; b["due"] = Player.Now + rr.left_time;
                    b["level"] = Player.Num(card, "level", 1);
                    Player.List(Magic, "buffs").Add(b);
                    var e = new JsonData();
                    e["name"] = player.Name; e["tag"] = Player.Str(player.LeagueData, "tag"); e["time"] = Player.Now;
                    e["magic"] = (int)(r.skill_id * 1000 + Player.Num(card, "level", 1));
                    Player.List(Magic, "records").Add(e);
                    break;
                }
            }
        }
    }
}
