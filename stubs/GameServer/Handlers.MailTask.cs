// Stands in for the game server's mail, chat, task and ranking requests (J22-J26); part of the server stand-in.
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
                case 3019:
                {
                    // A mail's attachment (its "reward"), once: "get" 0 unclaimed, 1 claimed.
                    var r = (c2s_get_mail_reward_request)req;
                    var m = player.Mail(r.guid);
                    if (m == null || Player.Num(m, "get", 2) != 0) return new s2c_get_mail_reward_response { error_id = 1, guid = r.guid, reward = "" };
                    m["get"] = 1;
                    GiveItems(c, Player.List(m, "reward"));
                    return new s2c_get_mail_reward_response { error_id = 0, guid = r.guid, reward = Player.Str(m, "reward", "[]") };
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

        /// <summary>The items of a reward list ({"ItemType": "item", "Item", "Count"}) go into the bag, which the client is sent again (3201).</summary>
        void GiveItems(Connection c, JsonData reward)
        {
            bool any = false;
            foreach (JsonData g in reward)
            {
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
            if (any) After(0, () => Send(c, 3201, Bag()));
        }

        /// <summary>What follows a mail, chat or task change that the shared Change has made.</summary>
        void ChangeMailTask(Connection c, int id, object req, object reply)
        {
            switch (id)
            {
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
