/*
 * Turns the JSON payloads carried by mails into display fields on mail info objects. Title, digest
 * and icon lookups first read the row for a mail type from the "mail_type" config table; when a
 * column holds "NA" they fall back to numbered p1, p2, … entries in the mail's JSON. The Add_*
 * methods parse a payload for one mail category and fill the matching info object. Most of them
 * route reward arrays through Add_Res, which turns each element's "ItemType" string into a
 * material type, config table and sprite name. Three static scratch integers serve as out targets
 * for dictionary lookups and hold a value only for the current loop iteration. Op_email_event
 * forwards id lists to subscribers of op_emial_by_state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every member is static except Judge_Win, so the class is used through its type name and keeps no
/// per-instance state.
/// </summary>
public class EmailInfoMgr
{
    /// <summary>
    /// 按邮件划分类型进行操作
    /// </summary>
    /// <param name="email_idlist">邮件ID列表</param>
    public delegate void Op_emailHandle(List<string> email_idlist);

    /// <summary>
    /// Only Op_email_event raises this event, and only when it has a subscriber and the id list is
    /// not null.
    /// </summary>
    public static event Op_emailHandle op_emial_by_state;

    /// <summary>
    /// Returns the translated "mail_name_key" for the mail type _key. When that column is "NA", it
    /// returns the "p1" field of the mail's JSON instead.
    /// </summary>
    public static string Get_Title_Info(uint _key, string _Json)
    {
        var titleKey = ConfigMgr.Instance.getValue(_key, "mail_name_key", "mail_type");
        // "NA" is the value the config lookup yields when the mail type has no title key, so it
        // selects the JSON fallback.
        if( titleKey != "NA" )
        {
            return I18N.T(titleKey) ;
        }

        // The JSON is parsed only on the fallback path, so _Json must then be an object that holds
        // "p1".
        LitJson.JsonData pValue = LitJson.JsonMapper.ToObject(_Json);
        return pValue["p1"].ToString();
    }

    /// <summary>
    /// 取得邮件概述信息(已有国际化翻译).
    /// </summary>
    /// <returns>The digest info.</returns>
    /// <param name="_key">Key.</param>
    public static string Get_Digest_Info(uint _key, string _Json)
    {
        // The digest template comes from "mail_abstract_key", and the number of parameters comes
        // from "abstract_parameter".
        var abstractKey = ConfigMgr.Instance.getValue(_key, "mail_abstract_key", "mail_type");
        int acount = 0;
        string param = ConfigMgr.Instance.getValue(_key, "abstract_parameter", "mail_type");
        // When "abstract_parameter" is missing or not numeric (for example "NA"), TryParse fails
        // and leaves acount at 0, so no parameters are substituted.
        int.TryParse(param, out acount);

        if( abstractKey != "NA" )
        {
            // The translated text is used as a composite format string whose placeholders are
            // filled from the JSON below.
            abstractKey = I18N.T(abstractKey);
            
            // Example: with acount 2, a translated template "{0} attacked {1}" and JSON
            // {"p1":"A","p2":"B"}, the result is "A attacked B".
            if( acount > 0 )
            {
                // An empty payload returns an empty string rather than the template with its
                // placeholders still unfilled.
                if( _Json == string.Empty )
                {
                    return string.Empty;
                }

                LitJson.JsonData pValue = LitJson.JsonMapper.ToObject(_Json);

                string pKey = "p";

                string[] p = new string[acount];
                // Placeholder {i} is filled from key p{i+1}, because the JSON keys are 1-based
                // while format indexes are 0-based.
                for( int i = 0; i < acount; ++i )
                {
                    pKey = string.Format("p{0}", i + 1);

                    // Every key from p1 to p{acount} must be present in the payload.
                    p[i] = pValue[pKey].ToString();
                }
                
                // The string[] converts to object[] through array covariance, so each element
                // becomes its own format argument instead of one array argument.
                abstractKey = string.Format(abstractKey, p); 
            }
        }
        else
        {
            // With no digest key configured, the digest is the raw JSON value and is not
            // translated.
            if( _Json == string.Empty )
            {
                return string.Empty;
            }

            LitJson.JsonData pValue = LitJson.JsonMapper.ToObject(_Json);
            // The key number is acount itself. For example, abstract_parameter 3 reads "p3", and
            // an unparsable parameter reads "p0".
            abstractKey = pValue[string.Format("p{0}", acount)].ToString();
        }

        return abstractKey;
    }

    /// <summary>
    /// 取得邮件的图标信息(以Icon.csv中对应key为准).
    /// </summary>
    /// <returns>The icon info.</returns>
    public static string Get_Icon_Info(uint _key, string _Json)
    {
        // A configured "icon" value is returned as is, without any avatar lookup.
        string iconInfo = ConfigMgr.Instance.getValue(_key, "icon", "mail_type");
        if( iconInfo != "NA" )
        {
            return iconInfo;
        }

        LitJson.JsonData pValue = LitJson.JsonMapper.ToObject(_Json);

        // Avatar id 1 is used whenever "abstract_parameter" fails to parse.
        uint playerIcon = 1;
        int iconKeyIndex = 0;

        // The same "abstract_parameter" column used for digests is read here, but as a key index.
        string param = ConfigMgr.Instance.getValue(_key, "abstract_parameter", "mail_type");
        if( int.TryParse( param, out iconKeyIndex) )
        {
            // The key is one below the parameter. For example, abstract_parameter 3 reads "p2",
            // which must hold an unsigned integer avatar id.
            playerIcon = uint.Parse( pValue[ string.Format("p{0}", iconKeyIndex - 1)].ToString() );
        }

        // The avatar id is resolved through the player avatar table's "icon" column.
        return FGetTableValue.Get_Player_Avatar_Info(playerIcon, "icon");
    }


    /// <summary>
    /// 添加系统邮件的描述
    /// </summary>
    /// <param name="info">Info.</param>
    /// <param name="content">Content.</param>
    /// <param name="reward">Reward.</param>
    public static void Add_System_Info(Email_System_LNotify_info info, string content, string reward)
    {
        // The content is parsed before the switch, so it must be valid JSON for every sub type,
        // including the notices that only copy the raw text.
        LitJson.JsonData poJsonData = new LitJson.JsonData();
        poJsonData = LitJson.JsonMapper.ToObject(content);

        // Sub types not listed below leave _dis_content unchanged, but they still collect dropList
        // and reward items afterwards.
        switch (info._title.Email_Sub_Type)
        {
            // System and private notices display the raw content string itself, not a field taken
            // from it.
            case (int)SystemMailNoticeType.SystemNotice:
                info._dis_content = content;
                break;
            case (int)SystemMailNoticeType.PrivateNotice:
                info._dis_content = content;
                break;
            // A refusal by the alliance shows the title's email_content and ignores the payload
            // text.
            case (int)SystemMailNoticeType.RefusedByAlliance:
                info._dis_content = info._title.email_content;
                break;
            case (int)SystemMailNoticeType.FirstTip:
                // "tip" holds a localisation key, which is translated before display.
                info._dis_content = I18N.T(poJsonData["tip"].ToString());
                break;
            case (int)SystemMailNoticeType.order_reward:
                // The payload's "order_rank" is inserted into the "mail_27" template.
                info._dis_content = string.Format(I18N.T("mail_27"), poJsonData["order_rank"].ToString());
                break;
            case (int)SystemMailNoticeType.Tarot_Reward:
                // When "mana" is present, it fills the translated tip template. Otherwise the
                // translated tip is shown on its own.
                if (poJsonData.ContainsKey("mana") )
                {
                    info._dis_content = string.Format(I18N.T(poJsonData["tip"].ToString()), poJsonData["mana"].ToString());
                }
                else
                {
                    info._dis_content = I18N.T(poJsonData["tip"].ToString());
                }
                break;
            // Relic mails copy the map target, the end time and the relic template id. A missing
            // or non-numeric field throws during parsing.
            case (int)SystemMailNoticeType.Relic_Email:
                info._dis_content = info._title.email_content;
                info.target_kindid = uint.Parse(poJsonData["posK"].ToString());
                info.target_pox_x = int.Parse(poJsonData["posX"].ToString());
                info.target_pox_y = int.Parse(poJsonData["posY"].ToString());
                info.relic_deadline = poJsonData["end_time"].ToString();
                info.relic_itemId = uint.Parse(poJsonData["template_id"].ToString());
                break;
            // Each reward_list entry becomes an Email_Buff_Info whose _Name holds the player name
            // and whose _Count holds the order rank. This sub type sets no display text.
            case (int)SystemMailNoticeType.Donate_Rank_Notify:
                if (poJsonData != null && poJsonData.ContainsKey("reward_list")
                    && poJsonData["reward_list"].ToJson() != null && poJsonData["reward_list"].Count > 0)
                {
                    for (int index = 0; index < poJsonData["reward_list"].Count; index++)
                    {
                        Email_Buff_Info info333 = new Email_Buff_Info();
                        info333._Name = poJsonData["reward_list"][index]["player_name"].ToString();
                        info333._Count = int.Parse(poJsonData["reward_list"][index]["order_rank"].ToString());
                        info.Donate_Rank_info.Add(info333);
                    }
                }
                break;
            case (int)SystemMailNoticeType.Get_Relic_Notify:
                // The relic_id selects a row in "relic_attribute". Its level and translated name
                // fill the "mail_86" template.
                info._dis_content = string.Format(I18N.T("mail_86"), ConfigMgr.Instance.getValue(poJsonData["relic_id"].ToString(), "level","relic_attribute"),
                                                  I18N.T(ConfigMgr.Instance.getValue(poJsonData["relic_id"].ToString(), "name", "relic_attribute")));
                break; 
        }

        // A non-empty dropList is appended to get_resource whatever the sub type.
        if (poJsonData != null && poJsonData.ContainsKey("dropList")
            && poJsonData["dropList"].ToJson() != null && poJsonData["dropList"].Count > 0)
        {
            LitJson.JsonData stuff = poJsonData["dropList"];
            Add_Res(stuff,info.get_resource);
        }

        // An empty reward string means no reward. Because reward is a string, ToString returns it
        // unchanged, so it must not be null.
        if (reward.ToString() != string.Empty)
        {
            // The reward is parsed as a JSON array. An item listed in both dropList and reward is
            // appended twice.
            LitJson.JsonData pay = LitJson.JsonMapper.ToObject(reward);
            if (pay.Count > 0)
            {
               Add_Res(pay,info.get_resource);
            }
        }
    }

    /// <summary>
    /// 添加私人邮件描述
    /// 这个邮件类型不会被API修改 完全展示
    /// 这种邮件没有title里面的sendername 不要依靠title的sendername
    /// </summary>
    /// <param name="info">Info.</param>
    /// <param name="content">Content.</param>
    public static void Add_Private_Info(Email_Private_info info, string content)
    {
        // All six sender fields are required. A missing key or an unparsable number throws, and
        // the fields already set before it stay filled.
        LitJson.JsonData poJsonData = LitJson.JsonMapper.ToObject(content);
        info.dis_content = poJsonData["dis_content"].ToString();
        info.target_kindid = uint.Parse(poJsonData["Sender_kingid"].ToString());
        info.target_pox_x = int.Parse(poJsonData["Sender_pox_x"].ToString());
        info.target_pox_y = int.Parse(poJsonData["Sender_pox_y"].ToString());
        info.Sender_name = poJsonData["Sender_name"].ToString();
        info.Sender_id = ulong.Parse(poJsonData["Sender_id"].ToString());
    }

    /// <summary>
    /// Same parsing as Add_Private_Info, plus the sender's league rank from "sender_rank".
    /// </summary>
    public static void Add_League_Private_Info(Email_Private_info info, string content)
    {
        LitJson.JsonData poJsonData = LitJson.JsonMapper.ToObject(content);
        info.dis_content = poJsonData["dis_content"].ToString();   
        info.target_kindid = uint.Parse(poJsonData["Sender_kingid"].ToString());
        info.target_pox_x = int.Parse(poJsonData["Sender_pox_x"].ToString());
        info.target_pox_y = int.Parse(poJsonData["Sender_pox_y"].ToString());
        info.Sender_name = poJsonData["Sender_name"].ToString();
        info.Sender_id = ulong.Parse(poJsonData["Sender_id"].ToString());
        info.email_sender_Rank = int.Parse(poJsonData["sender_rank"].ToString());
    }

    /// <summary>
    /// Builds the display text of a league notice from its sub type. Donation sub types can also
    /// attach reward items.
    /// </summary>
    public static void Add_league_notice(Email_System_LNotify_info _info, string _content)
    {
        LitJson.JsonData json = LitJson.JsonMapper.ToObject(_content);
        string name = string.Empty;
        string member = string.Empty;
        // Sub types not listed below leave _dis_content untouched.
        switch (_info._title.Email_Sub_Type)
        {
            case (int)SubMailType_League.league_join:
                name = json["league_name"].ToString();
                member = json["member_name"].ToString();
                // Only member_name reaches the "mail_7_1" text.
                _info._dis_content = string.Format(I18N.T("mail_7_1"), member);
                break;
            case (int)SubMailType_League.league_quit:
                name = json["league_name"].ToString();
                member = json["member_name"].ToString();
                _info._dis_content = string.Format(I18N.T("mail_7_2"), member);
                break;
            case (int)SubMailType_League.league_dissolve:
                // A dissolved league shows the title's email_content unchanged.
                _info._dis_content = _info._title.email_content;
                break;
            case (int)SubMailType_League.league_declare_war:
                // The JsonData values are passed directly, so string.Format uses each one's
                // ToString.
                _info._dis_content = string.Format(I18N.T("union_battle_46"), json["d_l_n"], json["d_r_n"], json["b_l_n"]);
                break;
            case (int)SubMailType_League.league_declared_war:
                // League names are shown as "(tag)name". For example, d_l_t "ABC" with d_r_n "Bob"
                // gives "(ABC)Bob".
                string defenseleft = string.Format("({0}){1}", json["d_l_t"], json["d_r_n"]);
                string rightname = json["b_r_n"].ToString();
                string attackleft = string.Empty;
                // When b_r_n is empty, the attacker label falls back to b_l_n. For example, b_l_t
                // "XYZ" with b_l_n "Legion" and empty b_r_n gives "(XYZ)Legion".
                if (rightname == null || rightname == string.Empty)
                {
                    attackleft = string.Format("({0}){1}", json["b_l_t"], json["b_l_n"]);
                }
                else
                {
                    attackleft = string.Format("({0}){1}", json["b_l_t"], rightname);
                }
                _info._dis_content = string.Format(I18N.T("union_battle_45"), defenseleft, attackleft, json["d_l_n"], json["b_l_n"]);                  
                break;
            case (int)SubMailType_League.league_make_peace:
                // Field "a" picks the template. A value of 1 uses "union_battle_49", which repeats
                // a_l_n and r_l_n as its fourth and fifth arguments, and any other value uses
                // "union_battle_48".
                int declare_a = int.Parse(json["a"].ToString());
                string rigth = string.Format("({0}){1}", json["r_l_t"], json["r_r_n"]);
                if (declare_a == 1)
                {
                    _info._dis_content = string.Format(I18N.T("union_battle_49"), json["a_l_n"], json["r_l_n"], rigth, json["a_l_n"], json["r_l_n"]);          
                }
                else
                {
                    _info._dis_content = string.Format(I18N.T("union_battle_48"), json["a_l_n"], json["r_l_n"], rigth, json["a_l_n"]); 
                }
                break;
            case (int)SubMailType_League.league_War_Win:
                // The winner is shown as "(w_t)w_r" ahead of the two league names.
                string Win_tag = string.Format("({0}){1}", json["w_t"], json["w_r"]);
                _info._dis_content = string.Format(I18N.T("union_battle_47"), Win_tag, json["l_n"], json["w_n"]);
                break;
            case (int)SubMailType_League.league_Quited_Other:
                name = json["league_name"].ToString();
                member = json["member_name"].ToString();
                // Both member_name and member_name2 fill "union_183".
                _info._dis_content = string.Format(I18N.T("union_183"), json["member_name"], json["member_name2"]);
                break;
            case (int)SubMailType_League.league_Quited_Me:
                name = json["league_name"].ToString();
                member = json["member_name"].ToString();
                _info._dis_content = string.Format(I18N.T("union_181"), json["member_name"]);
                break;
            case (int)SubMailType_League.league_Donate_fail:
                // Failed donations show only the translated tip.
                _info._dis_content = I18N.T(json["tip"].ToString());
                break;
            // All nine resource donation sub types share this one formatting path.
            case (int)SubMailType_League.league_Donate_food:
            case (int)SubMailType_League.league_Donate_wood: 
            case (int)SubMailType_League.league_Donate_stone: 
            case (int)SubMailType_League.league_Donate_iron:
            case (int)SubMailType_League.league_Donate_sliver:
            case(int)SubMailType_League.league_Donate_gold:
            case (int)SubMailType_League.league_Donate_spice:
            case (int)SubMailType_League.league_Donate_script:
            case (int)SubMailType_League.league_Donate_reel:
                string _cost = string.Empty;
                string donate_str = "mail_35";
                // donate_type is an item id. Its "key_name" in the item bag table is translated to
                // name the donated resource.
                _cost = I18N.T(FGetTableValue.Get_item_bag_Str(uint.Parse(json["donate_type"].ToString()), "key_name"));
                // The contribution is wrapped in "[003d11]…[-]" colour markup with N0 group
                // separators. For example, 12345 becomes "[003d11]12,345[-]" under a culture that
                // uses commas.
                var contribution = string.Format("[{0}]{1:N0}[-]", "003d11", ulong.Parse(json["contribution"].ToString()));
                // The donated amount, the resource name and the coloured contribution fill
                // "mail_35" in that order.
                _info._dis_content = string.Format(I18N.T(donate_str), ulong.Parse(json["donate_num"].ToString()), _cost, contribution);
                if (json != null && json.ContainsKey("reward_item")
                    && json["reward_item"].ToJson() != null && json["reward_item"].Count > 0)
                {
                    LitJson.JsonData _reward = json["reward_item"];
                    Add_Res(_reward, _info.get_resource);
                    // get_reward on the title is set to 2 only when reward items were appended.
                    _info._title.get_reward = 2;
                }
                break;
            case (int)SubMailType_League.league_Donate_army:
                string _army_Donate = I18N.T("mail_39");
                string donate_str1 = "mail_37";
                // For army donations the name also comes from the item bag "key_name" of
                // donate_type, and the text uses "mail_37".
                _army_Donate = I18N.T(FGetTableValue.Get_item_bag_Str(uint.Parse(json["donate_type"].ToString()), "key_name"));
                var contribution_1 = string.Format("[{0}]{1:N0}[-]", "003d11", ulong.Parse(json["contribution"].ToString()));
                _info._dis_content = string.Format(I18N.T(donate_str1), ulong.Parse(json["donate_num"].ToString()), _army_Donate, contribution_1);
                if (json != null && json.ContainsKey("reward_item")
                    && json["reward_item"].ToJson() != null && json["reward_item"].Count > 0)
                {
                    LitJson.JsonData _reward = json["reward_item"];
                    Add_Res(_reward, _info.get_resource);
                    _info._title.get_reward = 2;
                }
                break;
        }
    }

    /// <summary>
    /// 添加战报
    /// </summary>
    /// <param name="info">Info.</param>
    /// <param name="jsd">Jsd.</param>
    public static void Add_Battle_type1(Email_Battle_Info info, LitJson.JsonData jsd)
    {
        // 基本数据
        info.target_kindid = uint.Parse(jsd["info"]["target_kingid"].ToString());
        // The payload holds three sections, "info", "attack" and "defnece", and these key
        // spellings must match it exactly.
        info.target_pox_x = int.Parse(jsd["info"]["target_pox_x"].ToString());
        info.target_pox_y = int.Parse(jsd["info"]["target_pox_y"].ToString());
        info.battletype = int.Parse(jsd["info"]["battletype"].ToString());
        info.winner_id = int.Parse(jsd["info"]["winner_id"].ToString());

        // 左边 攻击方数据
        info.attack_user_id = ulong.Parse(jsd["attack"]["user_id"].ToString());
        info.attack_user_name = jsd["attack"]["castle_name"].ToString();
        info.attack_player_name = jsd["attack"]["user_name"].ToString();
        info.attack_icon_id = uint.Parse(jsd["attack"]["icon_id"].ToString());
        info.attack_from_x = int.Parse(jsd["attack"]["from_x"].ToString());
        info.attack_from_y = int.Parse(jsd["attack"]["from_y"].ToString());
        info.Total_Army_attack = int.Parse(jsd["attack"]["troopsTotal"].ToString());
        info.wounded_attack = int.Parse(jsd["attack"]["armyWounded"].ToString());
        info.TribeLost_attack = int.Parse(jsd["attack"]["tribeLost"].ToString());
        info.dead_attack = int.Parse(jsd["attack"]["armyDead"].ToString());
        info.left_attack = int.Parse(jsd["attack"]["armyAlive"].ToString());
        info.A_Trap_lose = int.Parse(jsd["attack"]["trapDel"].ToString());
        info.hero_exp_Attack = int.Parse(jsd["attack"]["hero_exp"].ToString());
        info.culture_Attack = int.Parse(jsd["attack"]["culture"].ToString());
        info.power_attack = int.Parse(jsd["attack"]["power"].ToString());
        // The population loss is stored as its absolute value, so a negative "Lpeople" shows as
        // positive.
        info.A_people_lose = Mathf.Abs(int.Parse(jsd["attack"]["Lpeople"].ToString()));
        info.A_Hero_Name = jsd["attack"]["hero_name"].ToString();
        // isMass is read here and passed later to Judge_Attack, where the value 1 marks a mass
        // attack.
        int isMassType = int.Parse(jsd["attack"]["isMass"].ToString());
        // Material starts as an empty JsonData, so the loop below does nothing when no branch
        // assigns a list. Relics start as null, which the relic loop checks.
        var get_material = new LitJson.JsonData();
        LitJson.JsonData get_relic = null;

        // Only a viewer who is the attacker, either the current user or the shared-mail user, gets
        // the attacker's loot lists.
        if (info.attack_user_id == DataMgr.Instance.UserData.UserID || NetMgr.Instance.UINetEmailMsgNew.shareEmailUserID == info.attack_user_id)
        {
            get_material = jsd["attack"]["get_material"];
            get_relic = jsd["attack"]["get_relic"];
        }

        // 战斗前信息
        LitJson.JsonData before_attack_array = jsd["attack"]["before_attack"];
        Army_Info inst = null;
        // Each entry uses short keys: "a" is the user id, "b" the army id and "c" the count.
        for (int i = 0; i < before_attack_array.Count; ++i)
        {
            inst = new Army_Info();
            inst.userid = ulong.Parse(before_attack_array[i]["a"].ToString());
            inst.AID = uint.Parse(before_attack_array[i]["b"].ToString());
            inst.ACount = int.Parse(before_attack_array[i]["c"].ToString());
            info.before_attack.Add(inst);
        }

        // 战斗后信息
        LitJson.JsonData after_attack_array = jsd["attack"]["after_attack"];
        Army_Info info1 = null;
        // After-battle entries add "d" for wounded and "e" for dead to the three keys used before
        // battle.
        for (int i = 0; i < after_attack_array.Count; ++i)
        {
            info1 = new Army_Info();
            info1.userid = ulong.Parse(after_attack_array[i]["a"].ToString());
            info1.AID = uint.Parse(after_attack_array[i]["b"].ToString());
            info1.ACount = int.Parse(after_attack_array[i]["c"].ToString());
            info1.hurtCont = int.Parse(after_attack_array[i]["d"].ToString());
            info1.DeadCont = int.Parse(after_attack_array[i]["e"].ToString());
            info.after_attack.Add(info1);
        }
        // BUff列表
        LitJson.JsonData before_attack_array4 = jsd["attack"]["herobufflist"];
        Email_Buff_Info info4 = null;
        for (int i = 0; i < before_attack_array4.Count; ++i)
        {
            info4 = new Email_Buff_Info();
            // Buff ids in "b" are resolved to attribute names through "scout_attribute", and "v"
            // holds the value.
            info4._Name = ConfigMgr.Instance.getValue(before_attack_array4[i]["b"].ToString(), "attribute", "scout_attribute");
            info4._Count = int.Parse(before_attack_array4[i]["v"].ToString());
            info.A_hero_buff_list.Add(info4);
        }
        LitJson.JsonData before_attack_array5 = jsd["attack"]["fightbufflist"];
        Email_Buff_Info info5 = null;
        for (int i = 0; i < before_attack_array5.Count; ++i)
        {
            info5 = new Email_Buff_Info();
            info5._Name = ConfigMgr.Instance.getValue(before_attack_array5[i]["b"].ToString(), "attribute", "scout_attribute");
            info5._Count = int.Parse(before_attack_array5[i]["v"].ToString());
            info.A_fight_buff_list.Add(info5);
        }
        LitJson.JsonData attack_array6 = jsd["attack"]["member_list"];
        Email_Member_Info info6 = null;
        for (int i = 0; i < attack_array6.Count; ++i)
        {
            info6 = new Email_Member_Info();
            info6._id = ulong.Parse(attack_array6[i]["id"].ToString());
            info6._Name = attack_array6[i]["name"].ToString();
            info.A_member_list.Add(info6);
            // When the viewer is one of the attacking members, that member's own loot list
            // replaces the earlier one. If several entries match, the last one wins.
            if ( info6._id == DataMgr.Instance.UserData.UserID || NetMgr.Instance.UINetEmailMsgNew.shareEmailUserID == info6._id)
            {
                get_material = attack_array6[i]["get_material"];
            }
        }       

        LitJson.JsonData attack_array9 = jsd["attack"]["magiclist"];
        for (int i = 0; i < attack_array9.Count; ++i)
        {
            // The magic list is a plain array of unsigned ids.
            info.A_Magic_list.Add(uint.Parse(attack_array9[i].ToString()));
        }

        // 右边 防御方数据
        info.defense_user_id = ulong.Parse(jsd["defnece"]["user_id"].ToString());
        info.defense_from_x = int.Parse(jsd["defnece"]["from_x"].ToString());
        info.defense_from_y = int.Parse(jsd["defnece"]["from_y"].ToString());
        info.Total_Army_defense = int.Parse(jsd["defnece"]["troopsTotal"].ToString());
        info.TribeLost_defense = int.Parse(jsd["defnece"]["tribeLost"].ToString());
        info.wounded_defense = int.Parse(jsd["defnece"]["armyWounded"].ToString());
        info.dead_defense = int.Parse(jsd["defnece"]["armyDead"].ToString());
        info.left_defense = int.Parse(jsd["defnece"]["armyAlive"].ToString());
        info.D_Trap_lose = int.Parse(jsd["defnece"]["trapDel"].ToString());
        info.hero_exp_defense = int.Parse(jsd["defnece"]["hero_exp"].ToString());
        info.culture_defense = int.Parse(jsd["defnece"]["culture"].ToString());
        info.power_defense = int.Parse(jsd["defnece"]["power"].ToString());
        info.D_Hero_Name = jsd["defnece"]["hero_name"].ToString();

        // 战斗前信息
        LitJson.JsonData before_attack_array1 = jsd["defnece"]["before_attack"];
        Army_Info inst1 = null;
        for (int i = 0; i < before_attack_array1.Count; ++i)
        {
            inst1 = new Army_Info();
            inst1.userid = ulong.Parse(before_attack_array1[i]["a"].ToString());
            inst1.AID = uint.Parse(before_attack_array1[i]["b"].ToString());
            inst1.ACount = int.Parse(before_attack_array1[i]["c"].ToString());
            info.before_defense.Add(inst1);
        }
       
        // 战斗后信息
        LitJson.JsonData after_attack_array1 = jsd["defnece"]["after_attack"];
        Army_Info info2 = null;
        for (int i = 0; i < after_attack_array1.Count; ++i)
        {
            info2 = new Army_Info();
            info2.userid = ulong.Parse(after_attack_array1[i]["a"].ToString());
            info2.AID = uint.Parse(after_attack_array1[i]["b"].ToString());
            info2.ACount = int.Parse(after_attack_array1[i]["c"].ToString());
            info2.hurtCont = int.Parse(after_attack_array1[i]["d"].ToString());
            info2.DeadCont = int.Parse(after_attack_array1[i]["e"].ToString());
            info.after_defense.Add(info2);
        }

        // BUff列表
        LitJson.JsonData before_attack_array7 = jsd["defnece"]["herobufflist"];
        Email_Buff_Info info7 = null;
        for (int i = 0; i < before_attack_array7.Count; ++i)
        {
            info7 = new Email_Buff_Info();
            info7._Name = ConfigMgr.Instance.getValue(before_attack_array7[i]["b"].ToString(), "attribute", "scout_attribute");
            info7._Count = int.Parse(before_attack_array7[i]["v"].ToString());
            info.D_hero_buff_list.Add(info7);
        }
        LitJson.JsonData before_attack_array8 = jsd["defnece"]["fightbufflist"];
        Email_Buff_Info info8 = null;
        for (int i = 0; i < before_attack_array8.Count; ++i)
        {
            info8 = new Email_Buff_Info();
            info8._Name = ConfigMgr.Instance.getValue(before_attack_array8[i]["b"].ToString(), "attribute", "scout_attribute");
            info8._Count = int.Parse(before_attack_array8[i]["v"].ToString());
            info.D_fight_buff_list.Add(info8);
        }
        LitJson.JsonData attack_array66 = jsd["defnece"]["member_list"];
        Email_Member_Info info66 = null;
        for (int i = 0; i < attack_array66.Count; ++i)
        {
            info66 = new Email_Member_Info();
            info66._id = ulong.Parse(attack_array66[i]["id"].ToString());
            info66._Name = attack_array66[i]["name"].ToString();
            info.D_member_list.Add(info66);       
        }
        LitJson.JsonData attack_array99 = jsd["defnece"]["magiclist"];
        for (int i = 0; i < attack_array99.Count; ++i)
        {
            info.D_Magic_list.Add(uint.Parse(attack_array99[i].ToString()));
        }

        // 战斗结束后得到的资源
        int result = Judge_Attack(info.attack_user_id, info.A_member_list, isMassType);
        if (result == 0)
        {
            get_material = jsd["defnece"]["get_material"];
            get_relic = jsd["attack"]["get_relic"];
        }
        // Material types are classified through _typeCache, whose numbering is res 0, item 1,
        // equip 2, gem 3 and material 4. Entries whose ItemType is not in that map are skipped.
        for (int i = 0; i < get_material.Count; ++i)
        {
            Materialitem info3 = new Materialitem();
            info3.count = int.Parse(get_material[i]["Count"].ToString());
            info3.Matial_id = int.Parse(get_material[i]["Item"].ToString());
             var itemType = get_material[i]["ItemType"].ToString();
             // _typeIndex is a shared static field that serves only as the out target for this
             // lookup.
             if (_typeCache.TryGetValue(itemType, out _typeIndex))
             {
                switch (_typeIndex)
                    {
                        case 0:
                            // Resources go to get_resource without any type, table or sprite being
                            // set.
                            info.get_resource.Add(info3);
                            // Inside the switch, continue moves to the next material and so skips
                            // the material setup after the switch.
                            continue;
                        case 1:
                            info3.Matial_type = MaterialType.item;
                            info3.table_name = "item_bag";
                            info3.sprite_name = "spr_item";
                            info.get_material.Add(info3);
                            continue;
                        case 2:
                            info3.Matial_type = MaterialType.equip;
                            info3.table_name = "item_equipment";
                            info3.sprite_name = "spr_equip";
                            info.get_material.Add(info3);
                            continue;
                        case 3:
                            info3.Matial_type = MaterialType.gem;
                            info3.table_name = "item_gem";
                            info3.sprite_name = "spr_gem";
                            info.get_material.Add(info3);
                            continue;
                        // Only the material case breaks out of the switch, which lets it reach the
                        // shared material setup below.
                        case 4:
                            // material
                            break;
                        default:
                            continue;
                    }
                    info3.Matial_type = MaterialType.material;
                    info3.table_name = "item_material";
                    info3.sprite_name = "spr_material";
                    info.get_material.Add(info3);
             }
        }

        // get_relic stays null when the viewer is only an attacking member and not the attacker,
        // so no relics are listed for that viewer.
        if (get_relic != null)
        {
            for (int j = 0; j < get_relic.Count; j++)
            {
                RelicItemInfo relicInfo = new RelicItemInfo();
                relicInfo.Matial_id = uint.Parse(get_relic[j]["template_id"].ToString());
                relicInfo.End_use_Time = get_relic[j]["end_time"].ToString();
                info.get_Relics.Add(relicInfo);
            }
        }

        // 特殊处理的战报类型
        switch (info.battletype)
        {
            case (int)BattleType.PTP:
                // Player-versus-player battles read the full set of defender identity fields and
                // the population loss.
                info.defense_user_name = jsd["defnece"]["castle_name"].ToString();
                info.defense_player_name = jsd["defnece"]["user_name"].ToString();
                info.defense_league_tag = jsd["defnece"]["leagueTag"].ToString();
                info.D_people_lose = Mathf.Abs(int.Parse(jsd["defnece"]["Lpeople"].ToString()));
                info.defense_icon_id = uint.Parse(jsd["defnece"]["icon_id"].ToString());
                break;
            case (int)BattleType.DtP://DtP 没有defense_player_name player_id为0 
                info.defense_user_name = jsd["defnece"]["castle_name"].ToString();
                break;
            case ((int)BattleType.MtP):
                //无数据
                break;
            case (int)BattleType.PtM:
                // The defender's id is used as a key into the barbarian camp name table.
                info.defense_user_name = FGetTableValue.Get_Barbarian_camp_Name(info.defense_user_id.ToString());
                break;
            case (int)BattleType.attacklevytype:
                info.defense_user_name = jsd["defnece"]["castle_name"].ToString();
                info.defense_league_tag = jsd["defnece"]["leagueTag"].ToString();
                // "boom" is stored as an absolute value in people_defense.
                info.people_defense = Mathf.Abs(int.Parse(jsd["defnece"]["boom"].ToString()));
                // The castle name read above is replaced by "(tag)" plus the translated
                // "union_battle_29", so only the league tag from the payload stays visible.
                info.defense_user_name = string.Format("({0}){1}",info.defense_league_tag, I18N.T("union_battle_29"));
                break;
        }
    }

    /// <summary>
    /// This scratch field serves as the TryGetValue out target in Add_Battle_type1 and is
    /// meaningful only within one loop iteration.
    /// </summary>
    private static int _typeIndex;

    /// <summary>
    /// 添加攻打野怪战报
    /// </summary>
    /// <param name="info">Info.</param>
    /// <param name="content">Content.</param>
    public static void Add_Attack_Monster_Info(Email_Attack_Monster_info info, string content)
    {
        // The monster's maximum health comes from the boss table's "life" column, while the
        // remaining and lost health come from the payload.
        LitJson.JsonData poJsonData = LitJson.JsonMapper.ToObject(content);

        info.target_kindid = uint.Parse(poJsonData["target_kingid"].ToString());
        info.target_pox_x = int.Parse(poJsonData["target_pox_x"].ToString());
        info.target_pox_y = int.Parse(poJsonData["target_pox_y"].ToString());
        info.hero_id = uint.Parse(poJsonData["face_id"].ToString());
        info.hero_name = poJsonData["hero_name"].ToString();
        info.hero_Add_Exp = int.Parse(poJsonData["hero_exp"].ToString());
        info.Monster_id = uint.Parse(poJsonData["monster_id"].ToString());
        info.Total_Blood = int.Parse(FGetTableValue.Get_Boss_Content(info.Monster_id, "life"));
        info.Left_Blood = int.Parse(poJsonData["monster_left_hp"].ToString());
        info.hero_Attack_Boold = int.Parse(poJsonData["monster_lost_hp"].ToString());

        LitJson.JsonData get_resource = poJsonData["get_material"];
        // Rewards are appended through Add_Res, so every ItemType is kept, including unknown ones.
        Add_Res(get_resource, info.get_resource);
    }

    /// <summary>
    /// 添加侦查报告
    /// </summary>
    /// <param name="info">Info.</param>
    /// <param name="jsd">Jsd.</param>
    public static void Add_Recon_Type1(Email_Recon_Info info, LitJson.JsonData jsd)
    {
        // An empty spy_tip means a full scout report is present. Any other value is stored on its
        // own and no other field is parsed.
        string spy_tip = jsd["spy_tip"].ToString();
        if (spy_tip == string.Empty)
        {
            info.spy_tip = spy_tip;
            info.playerName = jsd["castle_info"]["playerName"].ToString();
            info.castleName = jsd["castle_info"]["castleName"].ToString();
            info.iconID = int.Parse(jsd["castle_info"]["iconID"].ToString());
            info.leagueFlag = jsd["castle_info"]["leagueFlag"].ToString();
            info.kingdomID = int.Parse(jsd["castle_info"]["kingdomID"].ToString());
            info.posX = int.Parse(jsd["castle_info"]["posX"].ToString());
            info.posY = int.Parse(jsd["castle_info"]["posY"].ToString());
            info.magicPower = ulong.Parse(jsd["castle_info"]["magicPower"]["value"].ToString());
            // Each scouted value is paired with an isValueFuzzy flag, which is parsed here as
            // ulong.
            info.mp_isValueFuzzy = ulong.Parse(jsd["castle_info"]["magicPower"]["isValueFuzzy"].ToString());

            info.food_value = ulong.Parse(jsd["resource_info"]["food"]["value"].ToString());
            info.fv_isValueFuzzy = ulong.Parse(jsd["resource_info"]["food"]["isValueFuzzy"].ToString());
            info.wood_value = ulong.Parse(jsd["resource_info"]["wood"]["value"].ToString());
            info.wv_isValueFuzzy = ulong.Parse(jsd["resource_info"]["wood"]["isValueFuzzy"].ToString());
            info.stone_value = ulong.Parse(jsd["resource_info"]["stone"]["value"].ToString());
            info.sv_isValueFuzzy = ulong.Parse(jsd["resource_info"]["stone"]["isValueFuzzy"].ToString());
            info.iron_value = ulong.Parse(jsd["resource_info"]["iron"]["value"].ToString());
            info.iv_isValueFuzzy = ulong.Parse(jsd["resource_info"]["iron"]["isValueFuzzy"].ToString());
            
            // When the payload has no "silver" entry, the silver fields are filled with the iron
            // values.
            if(jsd["resource_info"].ContainsKey("silver"))
            {
                info.sliver_value = ulong.Parse(jsd["resource_info"]["silver"]["value"].ToString());
                info.sli_isValueFuzzy = ulong.Parse(jsd["resource_info"]["silver"]["isValueFuzzy"].ToString());
            }
            else
            {
                info.sliver_value = ulong.Parse(jsd["resource_info"]["iron"]["value"].ToString());
                info.sli_isValueFuzzy = ulong.Parse(jsd["resource_info"]["iron"]["isValueFuzzy"].ToString());
            }
                

            info.supportTotal = int.Parse(jsd["support_info"]["supportTotal"].ToString());
            info.supportInfo = jsd["support_info"]["supportInfo"].ToString();

            // Trap and army entries share one layout: "a" is the id, "b" the number, "c" the
            // name-hidden flag and "d" the fuzzy flag.
            info.trapTotal = int.Parse(jsd["trap_info"]["trapTotal"].ToString());
            LitJson.JsonData trapInfo = jsd["trap_info"]["trapInfo"];
            for (int i = 0; i < trapInfo.Count; ++i)
            {
                ReconMgr.ReconArmyStruct xTrap = new ReconMgr.ReconArmyStruct();
                xTrap.armyID = int.Parse(trapInfo[i]["a"].ToString());
                xTrap.armyNumber = int.Parse(trapInfo[i]["b"].ToString());
                xTrap.isNameHide = int.Parse(trapInfo[i]["c"].ToString());
                xTrap.isValueFuzzy = int.Parse(trapInfo[i]["d"].ToString());
                info.trapGroup.Add(xTrap);
            }

            info.armyTotal = int.Parse(jsd["fight_info"]["armyTotal"].ToString());
            LitJson.JsonData armyInfo = jsd["fight_info"]["armyInfo"];

            for (int i = 0; i < armyInfo.Count; ++i)
            {
                ReconMgr.ReconArmyStruct xarmy = new ReconMgr.ReconArmyStruct();
                xarmy.armyID = int.Parse(armyInfo[i]["a"].ToString());
                xarmy.armyNumber = int.Parse(armyInfo[i]["b"].ToString());
                xarmy.isNameHide = int.Parse(armyInfo[i]["c"].ToString());
                xarmy.isValueFuzzy = int.Parse(armyInfo[i]["d"].ToString());
                info.armyGroup.Add(xarmy);
            }

            // Buff entries use "b" for the attribute id, "v" for the value and "i" for the fuzzy
            // flag.
            LitJson.JsonData buffinfo = jsd["fight_info"]["buffInfo"];
            for (int i = 0; i < buffinfo.Count; ++i)
            {
                ReconMgr.BuffStruct buffStru = new ReconMgr.BuffStruct();
                buffStru.buffName = ConfigMgr.Instance.getValue(buffinfo[i]["b"].ToString(), "attribute", "scout_attribute");
                buffStru.value = int.Parse(buffinfo[i]["v"].ToString());
                buffStru.isValueFuzzy = int.Parse(buffinfo[i]["i"].ToString());
                info.BuffGroup.Add(buffStru);
            }
        }
        else
        {
            info.spy_tip = spy_tip;
        }
    }

    /// <summary>
    /// This variant reads three fields at the top level of the payload, not under "castle_info",
    /// and does not check spy_tip.
    /// </summary>
    public static void Add_Recon_Type6(Email_Recon_Info info, LitJson.JsonData jsd)
    {
        info.playerName = jsd["playerName"].ToString();
        info.iconID = int.Parse(jsd["iconID"].ToString());
        info.leagueFlag = jsd["leagueFlag"].ToString();


    }

    /// <summary>
    /// Works like Add_Recon_Type1 but parses only castle and fight info, with no resources, support
    /// or traps.
    /// </summary>
    public static void Add_Recon_Type2(Email_Recon_Info info, LitJson.JsonData jsd)
    {
        string spy_tip = jsd["spy_tip"].ToString();
        if (spy_tip == string.Empty)
        {
            info.spy_tip = spy_tip;
            info.playerName = jsd["castle_info"]["playerName"].ToString();
            info.castleName = jsd["castle_info"]["castleName"].ToString();
            info.iconID = int.Parse(jsd["castle_info"]["iconID"].ToString());
            info.leagueFlag = jsd["castle_info"]["leagueFlag"].ToString();
            info.kingdomID = int.Parse(jsd["castle_info"]["kingdomID"].ToString());
            info.posX = int.Parse(jsd["castle_info"]["posX"].ToString());
            info.posY = int.Parse(jsd["castle_info"]["posY"].ToString());
            info.magicPower = ulong.Parse(jsd["castle_info"]["magicPower"]["value"].ToString());
            info.mp_isValueFuzzy = ulong.Parse(jsd["castle_info"]["magicPower"]["isValueFuzzy"].ToString());
            info.armyTotal = int.Parse(jsd["fight_info"]["armyTotal"].ToString());

            LitJson.JsonData armyInfo = jsd["fight_info"]["armyInfo"];

            for (int i = 0; i < armyInfo.Count; ++i)
            {
                ReconMgr.ReconArmyStruct xarmy = new ReconMgr.ReconArmyStruct();
                xarmy.armyID = int.Parse(armyInfo[i]["a"].ToString());
                xarmy.armyNumber = int.Parse(armyInfo[i]["b"].ToString());
                xarmy.isNameHide = int.Parse(armyInfo[i]["c"].ToString());
                xarmy.isValueFuzzy = int.Parse(armyInfo[i]["d"].ToString());
                info.armyGroup.Add(xarmy);
            }

            LitJson.JsonData buffinfo = jsd["fight_info"]["buffInfo"];
            for (int i = 0; i < buffinfo.Count; ++i)
            {
                ReconMgr.BuffStruct buffStru = new ReconMgr.BuffStruct();
                buffStru.buffName = ConfigMgr.Instance.getValue(buffinfo[i]["b"].ToString(), "attribute", "scout_attribute");
                buffStru.value = int.Parse(buffinfo[i]["v"].ToString());
                buffStru.isValueFuzzy = int.Parse(buffinfo[i]["i"].ToString());
                info.BuffGroup.Add(buffStru);
            }
        }
        else
        {
            info.spy_tip = spy_tip;
        }


    }

    /// <summary>
    /// Reads only the identity and position fields under "castle_info" and does not check spy_tip.
    /// </summary>
    public static void Add_Recon_Type3(Email_Recon_Info info, LitJson.JsonData jsd)
    {
        info.playerName = jsd["castle_info"]["playerName"].ToString();
        info.iconID = int.Parse(jsd["castle_info"]["iconID"].ToString());
        info.leagueFlag = jsd["castle_info"]["leagueFlag"].ToString();
        info.posX = int.Parse(jsd["castle_info"]["posX"].ToString());
        info.posY = int.Parse(jsd["castle_info"]["posY"].ToString());
    }

    /// <summary>
    /// Fills a generic Email_Info from a battle payload. The _info parameter is not read.
    /// </summary>
    public static void Add_Battle_type7(Email_Info info, LitJson.JsonData jsd, proto.new_message.MailData _info)
    {
        info.target_kindid = uint.Parse(jsd["info"]["target_kingid"].ToString());
        info.target_pox_x = int.Parse(jsd["info"]["target_pox_x"].ToString());
        info.target_pox_y = int.Parse(jsd["info"]["target_pox_y"].ToString());
        // The attacker's user id is stored in email_sender_iconid, and the attacker's user name
        // becomes both Sender_name and email_content.
        info.email_sender_iconid = uint.Parse(jsd["attack"]["user_id"].ToString());
        info.Sender_name = jsd["attack"]["user_name"].ToString();
        info.email_content = jsd["attack"]["user_name"].ToString();

        LitJson.JsonData get_resource = jsd["res"];
        // These entries get only a count and an item id. ItemType is not read, so the type, table
        // and sprite fields are left unset.
        for (int i = 0; i < get_resource.Count; ++i)
        {
            Materialitem info3 = new Materialitem();
            info3.count = int.Parse(get_resource[i]["Count"].ToString());
            info3.Matial_id = int.Parse(get_resource[i]["Item"].ToString());
            info.get_resource.Add(info3);
        }
    }
    /// <summary>
    /// 添加聚集报告信息
    /// </summary>
    /// <param name="info">Info.</param>
    /// <param name="content">Content.</param>
    public static void Add_Gather_Report_info(Email_Gather_Info info, string content)
    {
        // gather_id is stored as res_id, along with the map target of the gather.
        LitJson.JsonData poJsonData = LitJson.JsonMapper.ToObject(content);
        info.res_id = int.Parse(poJsonData["gather_id"].ToString());
        info.target_kindid = uint.Parse(poJsonData["target_kingid"].ToString());
        info.target_pox_x = int.Parse(poJsonData["target_pox_x"].ToString());
        info.target_pox_y = int.Parse(poJsonData["target_pox_y"].ToString());
        LitJson.JsonData get_resource = poJsonData["res"];

        // Types are classified through _itemTypeCache, whose numbering is res 0, item 1, equip 2,
        // glyph 3, gem 4 and material 5, unlike the other two maps. Unknown types are skipped.
        for (int i = 0; i < get_resource.Count; ++i)
        {
            Materialitem info3 = new Materialitem();
            info3.count = int.Parse(get_resource[i]["Count"].ToString());
            info3.Matial_id = int.Parse(get_resource[i]["Item"].ToString());
            var itemType = get_resource[i]["ItemType"].ToString();
            // _itemType is a shared static field used only as the out target for this lookup.
            if (_itemTypeCache.TryGetValue(itemType, out _itemType))
            {
                switch (_itemType)
                {
                    case 0:
                        info3.Matial_type = MaterialType.res;
                        info3.table_name = "item_bag";
                        info3.sprite_name = "spr_item";
                        // Resources go to get_resource, and every other known type goes to
                        // get_material.
                        info.get_resource.Add(info3);
                        // Nothing follows the switch in this loop, so break and continue both end
                        // the iteration here.
                        break;
                    case 1:
                        info3.Matial_type = MaterialType.item;
                        info3.table_name = "item_bag";
                        info3.sprite_name = "spr_item";
                        info.get_material.Add(info3);
                        continue;
                    case 2:
                        info3.Matial_type = MaterialType.equip;
                        info3.table_name = "item_equipment";
                        info3.sprite_name = "spr_equip";
                        info.get_material.Add(info3);
                        continue;
                    case 3:
                        // Glyphs use the "magic_item_exp" table with the "spr_magic" sprite.
                        info3.Matial_type = MaterialType.glyph;
                        info3.table_name = "magic_item_exp";
                        info3.sprite_name = "spr_magic";
                        info.get_material.Add(info3);
                        continue;
                    case 4:
                        info3.Matial_type = MaterialType.gem;
                        info3.table_name = "item_gem";
                        info3.sprite_name = "spr_gem";
                        info.get_material.Add(info3);
                        continue;
                    case 5:
                        info3.Matial_type = MaterialType.material;
                        info3.table_name = "item_material";
                        info3.sprite_name = "spr_material";
                        info.get_material.Add(info3);
                        break;
                    default:
                        continue;
                }
            }
        }
    }

    /// <summary>
    /// 添加活动邮件信息
    /// </summary>
    /// <param name="info">Info.</param>
    /// <param name="content">Content.</param>
    public static void Add_Campaign_Info(Email_System_LNotify_info info, string content, string reward)
    {
        // Follows the same pattern as Add_System_Info: sub-type text first, then dropList items,
        // then reward items, all appended to get_resource.
        LitJson.JsonData poJsonData = new LitJson.JsonData();
        poJsonData = LitJson.JsonMapper.ToObject(content);

        // Activity sub types not listed below leave _dis_content unchanged.
        switch (info._title.Email_Sub_Type)
        {
            case (int)SubMailType_activity.activity_common:
                info._dis_content = info._title.email_content;
                break;
            case (int)SubMailType_activity.activity_time:
                // The payload's "level" fills "mail_90".
                info._dis_content = string.Format(I18N.T("mail_90"), poJsonData["level"].ToString());
                break;
            case (int)SubMailType_activity.monster_Top:
                // The world boss rank fills "world_boss_16". The other two boss sub types use
                // fixed texts.
                info._dis_content = string.Format(I18N.T("world_boss_16"), poJsonData["rank"].ToString());
                break;
            case (int)SubMailType_activity.monster_Bottom:
                info._dis_content = I18N.T("world_boss_17");
                break;
            case (int)SubMailType_activity.monster_Other:
                info._dis_content = I18N.T("world_boss_18");
                break;
        }

        if (poJsonData != null && poJsonData.ContainsKey("dropList")
            && poJsonData["dropList"].ToJson() != null && poJsonData["dropList"].Count > 0)
        {
            LitJson.JsonData stuff = poJsonData["dropList"];
            Add_Res(stuff,info.get_resource);
        }

        // An empty reward string means no reward, and the string must not be null.
        if (reward.ToString() != string.Empty)
        {
            LitJson.JsonData pay = LitJson.JsonMapper.ToObject(reward);
            if (pay.Count > 0)
            {
                Add_Res(pay, info.get_resource);
            }
        }

    }

    // 添加转兵邮件
    public static void Add_trans_notify(Email_Trans_Info info, string content)
    {
        // The content must parse as JSON even for sub type 3, which reads only "tip".
        LitJson.JsonData poJsonData = LitJson.JsonMapper.ToObject(content);

        // Sub type 3 shows a translated tip. Every other sub type carries full sender and receiver
        // details plus attachments.
        if (info._title.Email_Sub_Type == 3)
        {
            info.dis_content = I18N.T(poJsonData["tip"].ToString());
        }
        else
        {
            info.Sender_K_Id = uint.Parse(poJsonData["sender_kingid"].ToString());
            info.Sender_pox_x = int.Parse(poJsonData["sender_pox_x"].ToString());
            info.Sender_pox_y = int.Parse(poJsonData["sender_pox_y"].ToString());
            info.email_sender_Rank = int.Parse(poJsonData["sender_rank"].ToString());
            info.Sender_name = poJsonData["sender_name"].ToString();
            info.Sender_head_id = uint.Parse(poJsonData["sender_icon"].ToString());
            info.Sender_id = ulong.Parse(poJsonData["sender_id"].ToString());

            info.Receiver_x = int.Parse(poJsonData["target_pox_x"].ToString());
            info.Receiver_y = int.Parse(poJsonData["target_pox_y"].ToString());
            info.Receiver_name = poJsonData["target_name"].ToString();
            info.Receiver_Rank = int.Parse(poJsonData["target_rank"].ToString());
            info.Receiver_head_id = uint.Parse(poJsonData["target_icon"].ToString());
            info.Receiver_id = ulong.Parse(poJsonData["target_id"].ToString());

            LitJson.JsonData stuff = poJsonData["res"];

            // 附件
            for (int i = 0; i < stuff.Count; ++i)
            {
                Materialitem info3 = new Materialitem();
                info3.count = int.Parse(stuff[i]["Count"].ToString());
                info3.Matial_id = int.Parse(stuff[i]["Item"].ToString());
                info.get_resource.Add(info3);
            }
        }
    }

    /// <summary>
    /// Appends one Materialitem to _list for every element of _res, so every element is kept.
    /// Unknown ItemType strings are logged and shown as ordinary bag items.
    /// </summary>
    public static void Add_Res(LitJson.JsonData _res,List<Materialitem> _list)
    {
        for (var i = 0; i < _res.Count; i++)
        {
            var _add = new Materialitem();
            _add.count = int.Parse(_res[i]["Count"].ToString());
            _add.Matial_id = int.Parse(_res[i]["Item"].ToString());
            var itemType = _res[i]["ItemType"].ToString();
            // A failed lookup sets the scratch value to -1, which forces the default branch.
            // _addEmialType is a shared static field used only for this lookup.
            if (!_addEamilTypeDict.TryGetValue(itemType, out _addEmialType))
            {
                _addEmialType = -1;
            }
            switch (_addEmialType)
                {
                    case 0://resource
                        _add.Matial_type = MaterialType.res;
                        _add.table_name = "item_bag";
                        _add.sprite_name = "spr_item";
                        break;
                    case 1://item
                        _add.Matial_type = MaterialType.item;
                        _add.table_name = "item_bag";
                        _add.sprite_name = "spr_item";
                        break;
                    case 2://equip
                        _add.Matial_type = MaterialType.equip;
                        _add.table_name = "item_equipment";
                        _add.sprite_name = "spr_equip";
                        break;
                    case 3://gem
                        _add.Matial_type = MaterialType.gem;
                        _add.table_name = "item_gem";
                        _add.sprite_name = "spr_gem";
                        break;
                    case 4://material
                        _add.Matial_type = MaterialType.material;
                        _add.table_name = "item_material";
                        _add.sprite_name = "spr_material";
                        break;
                    // Glyphs keep MaterialType.material but read from the "magic_skill" table with
                    // the "spr_magic" sprite.
                    case 5://glyph
                        _add.Matial_type = MaterialType.material;
                        _add.table_name = "magic_skill";
                        _add.sprite_name = "spr_magic";
                        break;
                    default:
                        // The unknown type string is logged before the entry falls back to the
                        // item bag.
                        Log.W("目标类型{0}不存在",_res[i]["ItemType"].ToString());
                        _add.Matial_type = MaterialType.item;
                        _add.table_name = "item_bag";
                        _add.sprite_name = "spr_item";
                        break;
                }
            _list.Add(_add);
        }
    }

    /// <summary>
    /// Maps a winner id to a win or loss for the viewer. When Judge_Attack puts the viewer on the
    /// attacking side (result 1 or 2), _winid 1 counts as a win. Otherwise any _winid other than 1
    /// counts as a win.
    /// </summary>
    private bool Judge_Win(int _winid, UInt64 _attackid, List<Email_Member_Info> _list,int attack_mass_type)
    {
        if (Judge_Attack(_attackid, _list, attack_mass_type) > 0)
        {
            if (_winid == 1)
            { return true; }
            else
            { return false; }
        }
        else
        {
            if (_winid == 1)
            { return false; }
            else
            { return true; }
        }
    }

    #region Support Method

    /// <summary>
    /// Places the viewer, either the current user or the shared-mail user id, on a side. It returns
    /// 2 for an attacking member or for the attacker of a mass attack (attack_mass_type 1), 1 for
    /// the attacker of any other attack, and 0 otherwise.
    /// </summary>
    private static int Judge_Attack(UInt64 _attackid, List<Email_Member_Info> _list,int attack_mass_type)
    {
        // Membership is checked first, so a viewer who is both a member and the attacker gets 2
        // whatever the mass type.
        for (int i = 0; i < _list.Count; i++)
        {
            if (DataMgr.Instance.UserData.UserID == _list[i]._id || NetMgr.Instance.UINetEmailMsgNew.shareEmailUserID == _list[i]._id)
            {
                return 2;
            }
        }
        if (_attackid == DataMgr.Instance.UserData.UserID || NetMgr.Instance.UINetEmailMsgNew.shareEmailUserID == _attackid)
        {
            if (attack_mass_type == 1)
            {
                return 2;
            }
        }
        if (_attackid == DataMgr.Instance.UserData.UserID || NetMgr.Instance.UINetEmailMsgNew.shareEmailUserID == _attackid)
        {
            return 1;
        }
        return 0;
    }

    #endregion

    /// <summary>
    /// Does nothing when the list is null or nothing is subscribed. Otherwise every subscriber
    /// receives the same list instance.
    /// </summary>
    public static void Op_email_event(List<string> email_idlist)
    {
        if (op_emial_by_state != null && email_idlist != null)
        {
            op_emial_by_state(email_idlist);
        }
    }

    /// <summary>
    /// This map is used only by Add_Gather_Report_info. It is the only map where glyph comes before
    /// gem.
    /// </summary>
    private static readonly Dictionary<string, int> _itemTypeCache = new Dictionary<string, int>
                    {
                     {"res",0},{"item",1},{"equip",2},{"glyph",3},{"gem",4},{"material",5}
                    };

    /// <summary>
    /// This map is used only by Add_Battle_type1. It has no glyph entry, so glyph materials are
    /// dropped there.
    /// </summary>
    private static readonly Dictionary<string, int> _typeCache= new Dictionary<string, int>
                    {
                        {"res",0},
                        {"item",1},
                        {"equip",2},
                        {"gem",3},
                        {"material",4}
                    };

    /// <summary>
    /// Scratch out target for the gather report lookup.
    /// </summary>
    private static int _itemType;

    /// <summary>
    /// Scratch out target for Add_Res, set to -1 when a type is unknown.
    /// </summary>
    private static int _addEmialType;

    /// <summary>
    /// This map is used only by Add_Res. Its numbering runs res 0 to material 4, like _typeCache,
    /// and adds glyph as 5.
    /// </summary>
    private static readonly Dictionary<string,int> _addEamilTypeDict = new Dictionary<string, int>
                    {
                        {"res",0},
                        {"item",1},
                        {"equip",2},
                        {"gem",3},
                        {"material",4},
                        {"glyph",5}
                    }; 
}
