// Stands in for the game server's account side (a plain stand-in, no game rules): which role an
// account plays, the role's platform, the guide state and course step the client reads at login, the
// tutorial's saves and rewards, and a recreated role.
using System.Collections.Generic;
using LitJson;

namespace GameServerStandIn
{
    using proto.new_message;

    public partial class Server
    {
        // Roles by account (the login name): player.json's player is the role of its "accounts" (of every
        // account when it lists none); any other account the stand-in has not seen gets a new role, made
        // from player.json with its "new_role" entries in place (a new player, before the tutorial).
        readonly Dictionary<string, Player> roles = new Dictionary<string, Player>();
        Player filePlayer;
        string fileJson, account = "";
        int newRoles;

        /// <summary>Before a request is handled: the login (1011) picks the account's role, which records
        /// the platform the account signed in on (the role's reserve "platform", read for the push tags).</summary>
        void AccountBefore(Connection c, bool login, int id, object req)
        {
            var r = req as c2s_login_requestEx;
            if (!login || id != 1011 || r == null) return;
            if (filePlayer == null)
            {
                filePlayer = player;
                fileJson = player.Root.ToJson();
            }
            account = r.name ?? "";
            Player p;
            if (!roles.TryGetValue(account, out p))
            {
                JsonData known = Player.List(filePlayer.Root, "accounts");
                bool listed = known.Count == 0;
                foreach (JsonData a in known) listed |= a.ToString() == account;
                roles[account] = p = listed ? filePlayer : NewRole();
            }
            player = p;
            Player.Obj(player.Root, "reserve")["platform"] = r.platform ?? "";
            ServerLog.Line("[" + c.Tag + "]    account " + account + " plays role " + player.UserId);
        }

        Player NewRole()
        {
            JsonData root = JsonMapper.ToObject(fileJson);
            JsonData fresh = Player.Obj(root, "new_role");
            foreach (string key in new List<string>(fresh.Keys)) root[key] = fresh[key];
            root["user_id"] = (int)Player.Num(fresh, "user_id", 20001) + newRoles++;
            root.Remove("accounts");
            root.Remove("new_role");
            return Player.From(root);
        }

        /// <summary>After the reply: the player's own record (2601, user id 0) is followed by its guide
        /// state (attribute 1; below 2 the opening battle still runs), course step (34: the last tutorial
        /// step saved) and days logged in in a row (22).</summary>
        void AccountAfter(Connection c, int id, object req)
        {
            var pi = req as c2s_playerinfo_request;
            if (id != 2601 || pi == null || pi.user_id != 0) return;
            var n = new s2c_attr_response_ntf { user_id = player.UserId, city_id = player.CityId };
            n.attr.Add(new attr_info { fieldType = (int)ATTR_MSG_TYPE.ATTR_TYPE_GUIDE_STATE, int32value = (int)Player.Num(player.Root, "guide_state") });
            n.attr.Add(new attr_info { fieldType = (int)ATTR_MSG_TYPE.ATTR_TYPE_COURSE_NODE, int32value = (int)Player.Num(player.Root, "course_step") });
            n.attr.Add(new attr_info { fieldType = (int)ATTR_MSG_TYPE.ATTR_TYPE_LOGIN_TIME, int64value = Player.Num(player.Root, "login_days", 1) });
            Send(c, 2624, n);
        }

        object GameAccount(Connection c, int id, object req)
        {
            if (id != 1018) return null;
            // The account's role is made anew; the client is told to start again (kick reason 1) and
            // signs in to the new role.
            roles[account] = player = NewRole();
            Send(c, 1015, new s2c_login_kick_notify { reason = 1 });
            return null;
        }

        void ChangeAccount(Connection c, int id, object req, object reply)
        {
            switch (id)
            {
                case 4001:   // the last tutorial step done
                    player.Root["course_step"] = (int)((c2s_save_currentguide_request)req).currentcompleteid;
                    break;
                case 4003:   // the opening battle's state (1 running, 2 over)
                    player.Root["guide_state"] = (int)((c2s_save_story_request)req).story_id;
                    break;
                case 4007:
                {
                    // A guide step's reward (its giftid): what its plot_send_item row lists, as the guide's reward page
                    // reads the row ('&' for the commas, doubled quotes, the list in quotes).
                    string row = Config("plot_send_item", ((c2s_need_award_request)req).award_id, "item").Replace("&", ",").Replace("\"\"", "\"");
                    if (row.Length > 2) GiveItems(c, JsonMapper.ToObject(row.Substring(1, row.Length - 2)));
                    break;
                }
            }
        }
    }
}
