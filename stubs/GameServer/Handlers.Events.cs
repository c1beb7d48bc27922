// Stands in for the game server's replies and pushes that the client's joined events wait on:
// the mail reward (3019), a mail to oneself (3013, 3015) and the new mail's notice (3008). A plain
// stand-in: the player's mails from player.json, no game rules.
using System;
using LitJson;

namespace GameServerStandIn
{
    using proto.new_message;

    public partial class Server
    {
        object GameEvents(Connection c, int id, object req)
        {
            switch (id)
            {
                case 3013:
                {
                    // The player's own name is a receiver too (the other names: Handlers.MailTask.cs).
                    var r = req as c2s_confirm_userName_request;
                    if (r == null || r.user_name != player.Name) return null;
                    return new s2c_confirm_userName_response { confirm_id = 0, recieve_id = player.UserId };
                }
                case 3019:
                {
                    // A mail's attachment (its "reward", "get" 0) is handed over once; then "get" is 1
                    // (collected), and the mail lists say so.
                    var r = req as c2s_get_mail_reward_request;
                    JsonData m = r != null ? player.Mail(r.guid) : null;
                    var reply = new s2c_get_mail_reward_response { error_id = 0, guid = r != null ? r.guid : "", reward = "" };
                    if (m != null && Player.Num(m, "get", 2) == 0)
                    {
                        reply.reward = Player.Str(m, "reward");
                        m["get"] = 1;
                        GiveItems(c, Player.List(m, "reward"));   // its items go into the bag (Handlers.MailTask.cs)
                    }
                    return reply;
                }
            }
            return null;
        }

        /// <summary>After a change: a mail sent (3015) to the player's own id or name lands in the
        /// inbox too, unread, and the client is told a mail has come (3008 s2c_new_mail_notify).</summary>
        void ChangeEvents(Connection c, int id, object req, object reply)
        {
            var r = req as c2s_send_email_request;
            if (id != 3015 || r == null || (r.recieve_id != player.UserId && r.receiver_name != player.Name)) return;
            var m = new JsonData();
            var d = new JsonData();
            d["p1"] = player.Name; d["p2"] = r.titel;
            m["guid"] = Guid.NewGuid().ToString("N"); m["type"] = 2; m["state"] = 1; m["stamp"] = Player.Now; m["digest"] = d;
            m["content"] = JsonMapper.ToObject(string.IsNullOrEmpty(r.content) ? "{}" : r.content);
            Player.List(player.Root, "mails").Add(m);
            Send(c, 3008, new s2c_new_mail_notify { type = 2 });
        }
    }
}
