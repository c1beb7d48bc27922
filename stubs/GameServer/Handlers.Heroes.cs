// Stands in for the game server's heroes, forge and items: a plain stand-in over
// player.json "heroes", "hero_jobs", "equipment", "items", "prices" and "forge"; the work the client expects
// of each request, no other game rules.
using System;
using System.Collections.Generic;
using LitJson;

namespace GameServerStandIn
{
    using proto.new_message;

    public partial class Server
    {
        const int GoldNotEnough = 128, ItemNotEnough = 130, NoSuchHero = 3301, NoSuchEquip = 3302;

        /// <summary>Pushed after the game login with the bag and heroes: the forge's pieces (3224) and the
        /// materials in the warehouse (3201, type 2), which the client never asks for.</summary>
        void LoginPushesHeroes(Connection c)
        {
            Send(c, 3224, EquipmentList());
            Send(c, 3201, Bag(2));
        }

        object GameHeroes(Connection c, int id, object req)
        {
            switch (id)
            {
                case 3223: return EquipmentList();
                case 3303:
                {
                    // The pieces a hero wears (equipment entries with "hero" and "pos").
                    var r = (c2s_get_hero_equip_request)req;
                    var reply = new s2c_get_hero_equip_response { heroid = r.heroid };
                    foreach (JsonData e in Player.List(player.Root, "equipment"))
                        if (Player.Num(e, "hero") == r.heroid)
                            reply.equiplist.Add(new EquipData { pos = (uint)Player.Num(e, "pos"), equip = Equip(e) });
                    return reply;
                }
                case 3305:
                {
                    // A piece goes on: what the slot held comes off.
                    var r = (c2s_put_on_equip_request)req;
                    JsonData e = Piece(r.equipid);
                    if (e == null || Hero(r.heroid) == null) return new s2c_put_on_equip_response { error_id = NoSuchEquip, equipid = r.equipid };
                    foreach (JsonData o in Player.List(player.Root, "equipment"))
                        if (Player.Num(o, "hero") == r.heroid && Player.Num(o, "pos") == r.pos) { o["hero"] = 0; o["pos"] = 0; }
                    e["hero"] = (int)r.heroid;
                    e["pos"] = (int)r.pos;
                    return new s2c_put_on_equip_response { error_id = 0, equipid = r.equipid };
                }
                case 3307:
                {
                    var r = (c2s_take_off_equip_request)req;
                    int n = 0;
                    foreach (JsonData o in Player.List(player.Root, "equipment"))
                        if (Player.Num(o, "hero") == r.heroid && Player.Num(o, "pos") == r.pos) { o["hero"] = 0; o["pos"] = 0; n++; }
                    return new s2c_take_off_equip_response { error_id = n > 0 ? 0 : NoSuchEquip };
                }
                case 3309:
                {
                    // A hero takes a post: the post's earlier holder leaves it.
                    var r = (c2s_set_herojob_request)req;
                    JsonData h = Hero(r.heroid), job = Job(r.jobpos);
                    if (h == null || job == null) return new s2c_set_herojob_response { error_id = NoSuchHero, heroid = r.heroid, jobpos = r.jobpos };
                    foreach (JsonData o in Player.List(player.Root, "heroes"))
                    {
                        JsonData jobs = Player.List(o, "jobs"), kept = new JsonData();
                        kept.SetJsonType(JsonType.Array);
                        foreach (JsonData j in jobs) if ((int)j != r.jobpos) kept.Add((int)j);
                        o["jobs"] = kept;
                    }
                    Player.List(h, "jobs").Add((int)r.jobpos);
                    job["hero"] = (int)r.heroid;
                    return new s2c_set_herojob_response { error_id = 0, heroid = r.heroid, jobpos = r.jobpos };
                }
                case 3311:
                {
                    // A hero's properties (hero_attribute keys).
                    var r = (c2s_hero_property_request)req;
                    var reply = new s2c_hero_property_response { heroid = r.heroid };
                    JsonData h = Hero(r.heroid);
                    JsonData props = h != null && h.ContainsKey("props") ? h["props"] : null;
                    if (props != null && props.IsObject)
                        foreach (string k in props.Keys) reply.hero_property.Add(new EquipProperty { propertytype = k, value = (int)Player.Num(props, k) });
                    return reply;
                }
                case 3313:
                {
                    // One more point on a skill slot, told with the slot's attribute push.
                    var r = (c2s_hero_add_skillpoint_request)req;
                    JsonData s = Skill(Hero(r.heroid), r.hero_skillID);
                    if (s == null) return new s2c_hero_add_skillpoint_response { error_id = NoSuchHero };
                    s["point"] = (int)Player.Num(s, "point") + 1;
                    var n = new s2c_attr_response_ntf { user_id = player.UserId, city_id = player.CityId, hero_id = r.heroid };
                    n.attr.Add(SkillAttr(s));
                    Send(c, 2624, n);
                    return new s2c_hero_add_skillpoint_response { error_id = 0 };
                }
                case 3315:
                {
                    var r = (c2s_hero_job_unlock_request)req;
                    JsonData job = Job(r.jobid);
                    if (job == null) return new s2c_hero_job_unlock_response { error_id = NoSuchHero, jobid = r.jobid };
                    job["state"] = 1;
                    return new s2c_hero_job_unlock_response { error_id = 0, jobid = r.jobid };
                }
                case 3317:
                {
                    var reply = new s2c_hero_job_info_response { error_id = 0 };
                    foreach (JsonData j in Player.List(player.Root, "hero_jobs"))
                        reply.jobInfoList.Add(new PlayerJobInfo { type = (uint)Player.Num(j, "type"), state = (int)Player.Num(j, "state"), heroID = (uint)Player.Num(j, "hero") });
                    return reply;
                }
                case 3210:
                {
                    // Buying: the price (player.json "prices") times the count in gold, the items into the bag.
                    var r = (c2s_buyitem_request)req;
                    var reply = new s2c_buyitem_response { order_number = r.order_number, costs_type = r.costs_type, item_id = r.item_id,
                                                           item_count = r.item_count, extend = r.extend ?? "{}" };
                    reply.error_code = (uint)Pay(c, r.item_id, r.item_count);
                    if (reply.error_code != 0) return reply;
                    AddItem(r.item_id, r.item_count);
                    reply.costs = (uint)(Price(r.item_id) * r.item_count);
                    Send(c, 3201, Bag(1));   // the bag as it is now, before the reply that shows it
                    return reply;
                }
                case 3221: return Forge(c, (c2s_Operation_Equip_Request)req);
            }
            return null;
        }

        /// <summary>Buying and using at once (3212, the generic reply): paid like a buy, then used as a use is.</summary>
        void ChangeHeroes(Connection c, int id, object req, object reply)
        {
            if (id != 3212) return;
            var r = (c2s_buyitem_use_request)req;
            var b = (s2c_buyitem_use_response)reply;
            b.error_code = (uint)Pay(c, r.item_id, r.usenum);
            if (b.error_code != 0) return;
            b.item_count = r.usenum;
            b.costs = (uint)(Price(r.item_id) * r.usenum);
            Rename(c, r.item_id, r.param);
            UseEffect(c, r.item_id, r.usenum, r.param);
        }

        /// <summary>A hero's skill slots (2623 with a hero id): ATTR_TYPE_HERO_SKILL_ID_FIRST.. for the slots asked.</summary>
        s2c_attr_response_ntf HeroSkills(c2s_attr_request r)
        {
            var a = new s2c_attr_response_ntf { user_id = r.user_id, city_id = r.city_id, hero_id = r.hero_id };
            JsonData h = Hero(r.hero_id);
            foreach (int t in r.Attr)
            {
                JsonData s = Skill(h, (uint)(t - (int)ATTR_MSG_TYPE.ATTR_TYPE_HERO_SKILL_ID_FIRST + 1));
                if (s != null) a.attr.Add(SkillAttr(s));
            }
            return a;
        }

        static attr_info SkillAttr(JsonData s)
        {
            var j = new JsonData();
            j["skillID"] = (int)Player.Num(s, "id");
            j["skillPoint"] = (int)Player.Num(s, "point");
            j["isEffect"] = (int)Player.Num(s, "effect", 1);
            return new attr_info { fieldType = (int)ATTR_MSG_TYPE.ATTR_TYPE_HERO_SKILL_ID_FIRST + (int)Player.Num(s, "pos") - 1, stringvalue = j.ToJson() };
        }

        /// <summary>What a used item does: a resource item (item_bag funtype res_1 .. res_5) adds its effect_value
        /// of that resource to the castle (AddResources). To a hero (param {"id"} or {"hero_id"}): "hero_exp" adds
        /// experience, and past its level's need (hero_level "exp") the hero rises a level with the rest carried
        /// over, told with ATTR_TYPE_HERO_LEVEL and ATTR_TYPE_HERO_LEVEL_EXP; the looks item (param "face_id")
        /// changes the face, told with ATTR_TYPE_HERO_ICON.</summary>
        void UseEffect(Connection c, uint item, uint count, string param)
        {
            string fun = Config("item_bag", item, "funtype");
            int rt;
            if (fun.StartsWith("res_") && int.TryParse(fun.Substring(4), out rt) && rt > 0 && rt < ResKeys.Length)
            {
                var add = new long[ResKeys.Length];
                add[rt] = ConfigNum("item_bag", item, "effect_value") * count;
                AddResources(c, add);
            }
            JsonData p = string.IsNullOrEmpty(param) ? null : JsonMapper.ToObject(param);
            JsonData h = Hero((uint)Player.Num(p, "id", Player.Num(p, "hero_id")));
            long exp = Player.Num(player.Item(item), "hero_exp");
            if (h == null || (exp == 0 && !p.ContainsKey("face_id"))) return;
            var n = new s2c_attr_response_ntf { user_id = player.UserId, city_id = player.CityId, hero_id = (uint)Player.Num(h, "id") };
            if (exp > 0)
            {
                h["exp"] = Player.Num(h, "exp") + exp * count;
                long level = Player.Num(h, "level", 1), need;
                while ((need = ConfigNum("hero_level", Player.Num(h, "level", 1), "exp")) > 0 && Player.Num(h, "exp") >= need
                       && ConfigNum("hero_level", Player.Num(h, "level", 1) + 1, "exp") > 0)
                {
                    h["exp"] = Player.Num(h, "exp") - need;
                    h["level"] = (int)Player.Num(h, "level", 1) + 1;
                }
                if (Player.Num(h, "level", 1) != level)
                    n.attr.Add(new attr_info { fieldType = (int)ATTR_MSG_TYPE.ATTR_TYPE_HERO_LEVEL, int32value = (int)Player.Num(h, "level", 1) });
                n.attr.Add(new attr_info { fieldType = (int)ATTR_MSG_TYPE.ATTR_TYPE_HERO_LEVEL_EXP, int32value = (int)Player.Num(h, "exp") });
            }
            else
            {
                h["face"] = (int)Player.Num(p, "face_id");
                n.attr.Add(new attr_info { fieldType = (int)ATTR_MSG_TYPE.ATTR_TYPE_HERO_ICON, int32value = (int)Player.Num(h, "face") });
            }
            Send(c, 2624, n);
        }

        /// <summary>Map pieces (item_treasure_map: "need" pieces a map) make the map their player.json item names ("map"):
        /// one per need used goes into the bag, and the reply lists it ([{"ItemType": "item", "Item", "Count"}], as
        /// ItemMgr.ParseItemReturnJson reads it).</summary>
        void MakeMap(uint item, uint count, s2c_useitem_response reply)
        {
            long need = ConfigNum("item_treasure_map", item, "need"), map = Player.Num(player.Item(item), "map");
            if (need <= 0 || map == 0 || count < need) return;
            AddItem((uint)map, count / need);
            var made = new JsonData();
            made["ItemType"] = "item"; made["Item"] = map; made["Count"] = count / need;
            reply.param = "[" + made.ToJson() + "]";
        }

        /// <summary>Takes the price from the player's gold (told with ATTR_TYPE_GOLD); the error code when it is short.</summary>
        int Pay(Connection c, uint item, uint count)
        {
            long cost = Price(item) * count, gold = Player.Num(player.Root, "gold");
            if (Price(item) == 0) return ItemNotEnough;   // not for sale
            if (cost > gold) return GoldNotEnough;
            player.Root["gold"] = gold - cost;
            var n = new s2c_attr_response_ntf { user_id = player.UserId, city_id = player.CityId };
            n.attr.Add(new attr_info { fieldType = (int)ATTR_MSG_TYPE.ATTR_TYPE_GOLD, int32value = (int)(gold - cost) });
            Send(c, 2624, n);
            return 0;
        }

        long Price(uint item) { return Player.Num(Player.Obj(player.Root, "prices"), item.ToString()); }

        void AddItem(uint id, long count)
        {
            JsonData i = player.Item(id);
            if (i == null)
            {
                i = new JsonData();
                i["id"] = (int)id;
                i["type"] = 1;
                Player.List(player.Root, "items").Add(i);
            }
            i["count"] = Player.Num(i, "count") + count;
        }

        s2c_getplayeritem_response Bag(uint type)
        {
            var bag = new s2c_getplayeritem_response { error_code = 0, type = type };
            bag.ItemGroup.AddRange(player.Items(type));
            return bag;
        }

        // ---------------- the forge ----------------
        s2c_Get_Equipment_list_response EquipmentList()
        {
            var el = new s2c_Get_Equipment_list_response { error_code = 0 };
            foreach (JsonData e in Player.List(player.Root, "equipment")) el.equipment_list.Add(Equip(e));
            return el;
        }

        static EquipmentInfo Equip(JsonData e)
        {
            var info = new EquipmentInfo { ins_id = (uint)Player.Num(e, "ins"), item_id = (uint)Player.Num(e, "item"), hero_id = (uint)Player.Num(e, "hero"),
                                           pos = (uint)Player.Num(e, "pos"), quality = (uint)Player.Num(e, "quality", 1), extend = "" };
            foreach (var part in new[] { "main", "sub" })
            {
                JsonData props = e.ContainsKey(part) ? e[part] : null;
                if (props == null || !props.IsObject) continue;
                foreach (string k in props.Keys)
                    (part == "main" ? info.main_property : info.sub_property).Add(new EquipProperty { propertytype = k, value = (int)Player.Num(props, k) });
            }
            return info;
        }

        /// <summary>Make (1, equip_id the item id), upgrade (2) and quench (3, equip_id the piece): the recipe of
        /// player.json "forge" ("make"/"upgrade" by item id, "quench" by quality: materials, silver, and for an
        /// upgrade the next item "to") is paid from the warehouse and the silver; make and upgrade take
        /// build_seconds, then 2616 (operate type 4) ends the forge's queue.</summary>
        object Forge(Connection c, c2s_Operation_Equip_Request r)
        {
            var reply = new s2c_Operation_Equip_response { operation_type = (int)r.operation_type };
            JsonData forge = Player.Obj(player.Root, "forge"), list = Player.List(player.Root, "equipment");
            JsonData e = r.operation_type == 1 ? null : Piece(r.equip_id);
            if (r.operation_type != 1 && e == null) { reply.error_code = NoSuchEquip; return reply; }
            string key = r.operation_type == 1 ? r.equip_id.ToString() : r.operation_type == 2 ? Player.Str(e, "item") : Player.Num(e, "quality", 1).ToString();
            JsonData recipe = Player.Obj(Player.Obj(forge, r.operation_type == 1 ? "make" : r.operation_type == 2 ? "upgrade" : "quench"), key);
            JsonData mats = Player.Obj(recipe, "materials"), silver = Player.Obj(Player.Obj(player.Castle, "resources"), "silver");
            foreach (string m in mats.Keys)
                if (Player.Num(player.Item(long.Parse(m)), "count") < Player.Num(mats, m)) { reply.error_code = ItemNotEnough; return reply; }
            if (Player.Held(silver) < Player.Num(recipe, "silver")) { reply.error_code = 129; return reply; }
            foreach (string m in mats.Keys) player.Item(long.Parse(m))["count"] = Player.Num(player.Item(long.Parse(m)), "count") - Player.Num(mats, m);
            if (r.operation_type == 1)
            {
                e = new JsonData();
                long ins = 0;
                foreach (JsonData x in list) ins = Math.Max(ins, Player.Num(x, "ins"));
                e["ins"] = ins + 1;
                e["item"] = (int)r.equip_id;
                e["main"] = Player.Obj(recipe, "main");
                list.Add(e);
            }
            else if (r.operation_type == 2) e["item"] = (int)Player.Num(recipe, "to");
            else e["quality"] = (int)Player.Num(e, "quality", 1) + 1;
            reply.eqGroup = Equip(e);
            if (r.operation_type != 3)
            {
                reply.total_time = reply.left_time = player.BuildSeconds;
                int barId = r.operation_type == 1 ? (int)r.equip_id : (int)Player.Num(e, "ins");
                After(player.BuildSeconds, () => Send(c, 2616, new s2c_internal_operate_timeout_notify { building_operate_type = 4, city_id = player.CityId, building_config_id = barId }));
            }
            Send(c, 3201, Bag(2));   // the warehouse as it is now
            AddResources(c, new[] { 0, 0, 0, 0, 0, -Player.Num(recipe, "silver") });
            return reply;
        }

        // ---------------- lookups ----------------
        JsonData Hero(uint id) { return Find(Player.List(player.Root, "heroes"), "id", id); }
        JsonData Piece(uint ins) { return Find(Player.List(player.Root, "equipment"), "ins", ins); }
        JsonData Job(uint type) { return Find(Player.List(player.Root, "hero_jobs"), "type", type); }
        static JsonData Skill(JsonData hero, uint pos) { return hero == null ? null : Find(Player.List(hero, "skills"), "pos", pos); }

        static JsonData Find(JsonData list, string key, long value)
        {
            foreach (JsonData x in list) if (Player.Num(x, key) == value) return x;
            return null;
        }
    }
}
