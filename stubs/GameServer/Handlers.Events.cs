// Stands in for the game server's replies that the client's joined events wait on (issue 18): the
// mail reward (3019). A plain stand-in: the player's mails from player.json, no game rules.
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
    }
}
