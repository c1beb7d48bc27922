/*
 * Turns scout results into on-screen lists and tracks march alarms against the player's castles.
 * ReconMgr, a singleton set in Awake, fills ReconInfo from a scout report or DC_Recon_Pasiva_info
 * from spy data fetched per march. Both are maps from InfoTypt keys to label/value rows, with
 * hidden names and fuzzy values formatted by IsNameHide, IsValueFuzzy and Buff_IsValueFuzzy.
 * ReconInfoWidget takes a map of that shape and creates one ReconInfoEleme per entry; each eleme
 * creates one row per pair, sizes its background, and reports how far down the next eleme goes.
 * ReconMgr also keeps per-castle dictionaries of garrison and outgoing marches from alarm
 * notifications, stamps each march with Time.time when its data or time changes, and raises
 * EventSysteam events so views can refresh. It sends scout march, spy-info and scout-cost requests
 * to the game server and handles their replies.
 */
using System.Collections.Generic;
using UnityEngine;
using proto.new_message;
using LitJson;
using System;
using proto.data;

/// <summary>
/// Builds one titled section of rows. Call StartCreatItem first, then SetElemeBGWidth, because the
/// height math uses the m_ItemCount that StartCreatItem sets.
/// </summary>
public class ReconInfoEleme : MonoBehaviour
{
    /// <summary>
    /// Height of one grid row, used with both row counts to resize the background.
    /// </summary>
    public  int UIGrid_CellHeight;
    public int ElemeTopHeight;
    /// <summary>
    /// Number of rows the background sprite is drawn for in the prefab; any height beyond these
    /// rows is kept as padding.
    /// </summary>
    public int ModelUIm_ItemCount;
    public ReconInfoItem m_ReconInfoItem;
    public ReconInfoItem_icon m_ReconInfoItem_icon;
    public UIGrid Item_Parent;
    public UILabel Title;
    public UISprite ElemeBG;
    public int m_ItemCount;
    /// <summary>
    /// Vertical space this section takes: the background height plus ElemeTopHeight.
    /// ReconInfoWidget subtracts it to place the next section.
    /// </summary>
    public int NextElemePosY;
    /// <summary>
    /// keyResult and ValueResult are used only by item type 3, and every iteration overwrites both
    /// before use.
    /// </summary>
    string keyResult = string.Empty;
    string ValueResult = string.Empty;
    /// <summary>
    /// ItemType picks the row prefab and formatting: 1 gives resource rows with icons, 2 gives
    /// plain name/value rows with hidden-name handling, and 3 gives percentage rows for buffs.
    /// m_ItemCount is set to the pair count before any branch runs, and an empty InfoGroup creates
    /// no rows.
    /// </summary>
    public void StartCreatItem(Dictionary<string, string> InfoGroup,int ItemType)
    {
        m_ItemCount = InfoGroup.Count;
        GameObject obj;
        if (ItemType==1)
        {           
            foreach (var item in InfoGroup)
            {
                // Each row is parented under the grid with unit scale and zero position; the
                // UIGrid reposition at the end sets the real layout.
                obj = Instantiate(m_ReconInfoItem_icon.gameObject) as GameObject;
                obj.transform.parent = Item_Parent.transform;
                obj.transform.localScale = Vector3.one;
                obj.transform.localPosition = Vector3.zero;
                ReconInfoItem_icon temp = obj.GetComponent<ReconInfoItem_icon>();
                temp.ShowInfo_DoubleType(item.Key,item.Value);
                // These are the same translated keys RechangeReconInfo uses for the five resource
                // values, so each resource row gets its sprite. A key that matches none keeps the
                // prefab's sprite.
                if (item.Key==I18N.T("45"))
                {
                    temp.ShowIcon("Need_Food");
                }
                else if(item.Key == I18N.T("46") )
                {
                    temp.ShowIcon("Need_Wood");
                }
                else if (item.Key == I18N.T("47"))
                {
                    temp.ShowIcon("Need_Stone");
                }
                else if (item.Key == I18N.T("48"))
                {
                    temp.ShowIcon("Need_Iron");
                }
                else if (item.Key == I18N.T("49"))
                {
                    temp.ShowIcon("Need_Silver");
                }
            }
        }
        if (ItemType==2)
        {
            foreach (var item in InfoGroup)
            {
                obj = Instantiate(m_ReconInfoItem.gameObject) as GameObject;
                obj.transform.parent = Item_Parent.transform;
                obj.transform.localScale = Vector3.one;
                obj.transform.localPosition = Vector3.zero;
                ReconInfoItem temp = obj.GetComponent<ReconInfoItem>();

                // Names hidden by IsNameHide start with "？？？？", so they contain the full-width
                // question mark. Such rows show only "？？？？" and drop the real name, so
                // "？？？？Archer" displays as "？？？？".
                string temp_key = item.Key;
                int index_num_key = temp_key.IndexOf('？');
                if (index_num_key >= 0)
                {
                    // Any full-width question mark in the value is replaced with the translated
                    // scout_info_2 text.
                    temp.ShowInfo_DoubleType("？？？？", item.Value.Replace("？", I18N.T("scout_info_2")));
                }
                else
                {
                    temp.ShowInfo_DoubleType(item.Key, item.Value.Replace("？", I18N.T("scout_info_2")));
                }
            }
        }

        if (ItemType ==3)
        {
            foreach (var item in InfoGroup)
            {
                obj = Instantiate(m_ReconInfoItem.gameObject) as GameObject;
                obj.transform.parent = Item_Parent.transform;
                obj.transform.localScale = Vector3.one;
                obj.transform.localPosition = Vector3.zero;
                ReconInfoItem temp = obj.GetComponent<ReconInfoItem>();
                keyResult = item.Key;
                // The key is cut at its first '%', then string.Format with one empty argument
                // fills any {0} placeholder left in it, so "Attack {0}%" becomes "Attack ".
                int num_divide = item.Key.IndexOf('%');
                if (num_divide >= 0)
                {
                    keyResult = item.Key.Remove(num_divide);
                    keyResult = string.Format(keyResult, string.Empty);
                }             
                // Buff_IsValueFuzzy marks uncertain values with a trailing "？". For "12.50？" the
                // mark is at index 5, so the value becomes "12.50%(" plus the scout_info_2 text
                // plus ")". An exact "12.50" becomes "12.50%".
                int index_num = item.Value.IndexOf('？');
                if (index_num>=0 )
                {
                    string value = item.Value.Remove(index_num);
                    ValueResult = (string.Format("{0}{1}({2})", value, "%", I18N.T("scout_info_2")));
                }
                else
                {
                    ValueResult = (string.Format("{0}{1}", item.Value, "%"));
                }
                temp.ShowInfo_DoubleType(keyResult, ValueResult);
            }
        }
        // Asks the UIGrid to lay out the new children on its next update.
        Item_Parent.repositionNow = true;
    }

    /// <summary>
    /// Resizes the background to fit m_ItemCount rows while keeping the prefab's padding. Example:
    /// cell height 40, model count 5 and background 260 give padding 60; with 3 rows the background
    /// becomes 120 + 60 = 180, and with ElemeTopHeight 20, NextElemePosY is 200. Padding is read
    /// from the current height, so this expects the height the prefab was instantiated with.
    /// </summary>
    public void SetElemeBGWidth()
    {
        int nSourceHeight = ElemeBG.height;
        int nModleHeight = UIGrid_CellHeight * ModelUIm_ItemCount;
        int nTimeHeight = UIGrid_CellHeight * m_ItemCount;
        ElemeBG.height = nTimeHeight + (nSourceHeight - nModleHeight);
        NextElemePosY = ElemeBG.height + ElemeTopHeight;
    }

}

/// <summary>
/// A row with a title label and a value label.
/// </summary>
public class ReconInfoItem : MonoBehaviour
{
    public UILabel Title;
    public UILabel Value;

    public void ShowInfo_DoubleType(string title,string value)
    {
        Title.text = title;
        Value.text = value;
    }
    /// <summary>
    /// Single-text form: the text goes in the title and the value label is blanked.
    /// </summary>
    public void ShowInfo_AloneType(string info)
    {
        Value.text = string.Empty;
        Title.text = info;
    }
}

/// <summary>
/// Same two labels as ReconInfoItem, plus a sprite set by name.
/// </summary>
public class ReconInfoItem_icon : MonoBehaviour
{
    public UISprite Icon;
    public UILabel Title;
    public UILabel Value;
    public void ShowInfo_DoubleType(string title, string value)
    {
        Title.text = title;
        Value.text = value;
    }
    public void ShowInfo_AloneType(string info)
    {
        Value.text = string.Empty;
        Title.text = info;
    }
    public void ShowIcon(string IconName)
    {
        Icon.spriteName = IconName;
    }
}

/// <summary>
/// Shows a heading string on its label.
/// </summary>
public class ReconInfoTab : MonoBehaviour
{
    public UILabel TabTitleLable;
    public  void ShowTabtitle(string Str)
    {
        TabTitleLable.text = Str;
    }
}

/// <summary>
/// Lays out one ReconInfoEleme per entry of a type-to-rows map, stacked downward from FristTab_Y.
/// </summary>
public class ReconInfoWidget : MonoBehaviour
{
    public float FristTab_Y;
    public ReconInfoEleme m_Eleme;
    public GameObject Item_Parent;
    float CurrentPosY;
    /// <summary>
    /// Holds every section created so far. It is not cleared here, so a second StartCreatItem call
    /// places its sections after the earlier ones.
    /// </summary>
    List<ReconInfoEleme> Elemegroup = new List<ReconInfoEleme>();
    /// <summary>
    /// The map's enumeration order sets the top-to-bottom order of sections. res uses icon rows
    /// (1), buff uses percentage rows (3), and every other key, including army, trap and
    /// reinforcements, uses plain rows (2). Title and background size are set before the section is
    /// recorded, so its NextElemePosY is final when positions are computed.
    /// </summary>
    public void StartCreatItem(Dictionary<int, Dictionary<string, string>> ElemeInfoGroup)
    {
        GameObject obj;
        foreach (var item in ElemeInfoGroup)
        {
            obj = Instantiate(m_Eleme.gameObject) as GameObject;
            obj.transform.parent = Item_Parent.transform;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
            ReconInfoEleme Temp_Eleme = obj.GetComponent<ReconInfoEleme>();
            if (item.Key==(int)ReconMgr.InfoTypt.res)
            {
                Temp_Eleme.StartCreatItem(item.Value, 1);
            }
            else if (item.Key == (int)ReconMgr.InfoTypt.buff)
            {
                Temp_Eleme.StartCreatItem(item.Value,3);
            }
            else
            {
                Temp_Eleme.StartCreatItem(item.Value, 2);
            }
            SetTitleShow(item.Key,Temp_Eleme);
            Temp_Eleme.SetElemeBGWidth();
            Elemegroup.Add(Temp_Eleme);
            
        }
        Updata_ElemePos();
    }
    /// <summary>
    /// Each section sits below the previous one by that section's NextElemePosY. Example:
    /// FristTab_Y 0 with heights 200 and 150 puts three sections at 0, -200 and -350.
    /// </summary>
    void Updata_ElemePos()
    {
        for (int i = 0; i < Elemegroup.Count; i++)
        {
            if (i==0)
            {
                CurrentPosY = FristTab_Y;
            }
            else
            {
                CurrentPosY = CurrentPosY - Elemegroup[i - 1].NextElemePosY;
            }
            Elemegroup[i].transform.localPosition = new Vector3(0, CurrentPosY,0);
        }
    }
    /// <summary>
    /// Sets a translated heading per InfoTypt. Key 3 (reinforcements) and unknown keys have no
    /// branch; they only log an error and keep the prefab's title.
    /// </summary>
    void SetTitleShow(int type, ReconInfoEleme Temp_Eleme)
    {
        if (type == (int)ReconMgr.InfoTypt.res)
        {
            Temp_Eleme.Title.text = I18N.T("player_info_15");
        }
        else if (type == (int)ReconMgr.InfoTypt.army)
        {
            Temp_Eleme.Title.text = I18N.T("ui_report_9");
        }
        else if (type == (int)ReconMgr.InfoTypt.trap)
        {
            Temp_Eleme.Title.text = I18N.T("mail_13");
        }
        else if (type == (int)ReconMgr.InfoTypt.buff)
        {
            Temp_Eleme.Title.text = I18N.T("mail_14");
        }
        else
        {
            Debug.LogError("未知类型");
        }
    }
}

/// <summary>
/// Singleton manager; Instance returns null until Awake has run.
/// </summary>
public class ReconMgr :MonoBehaviour
{
    static ReconMgr Inst;
    public static ReconMgr Instance { get { return Inst; } }
    /// <summary>
    /// References to the most recent garrison and outgoing march dictionaries built in
    /// Rechange_Pasiva_Info. A notify with a non-empty list builds a new dictionary, so the ones
    /// already stored in ToCity_DataGroup or ToArmy_DataGroup stay as they were.
    /// </summary>
    private Dictionary<uint, OtherMarchInfo> m_city_data;
    private Dictionary<uint, OtherMarchInfo> m_army_data;
    Dictionary<InitiativeInfoType, Dictionary<int, string>> InitiativeInfo = new Dictionary<InitiativeInfoType, Dictionary<int, string>>();
    Dictionary<int, string> ArmmyInfo = new Dictionary<int, string>();
    /// <summary>
    /// Map from InfoTypt value to title/value rows, filled by RechangeReconInfo. Its entries are
    /// the resValue, armyValue, trapValue and buffValue fields themselves, so the next
    /// RechangeReconInfo call clears rows still referenced from the previous result.
    /// </summary>
    public Dictionary<int, Dictionary<string, string>> ReconInfo = new Dictionary<int, Dictionary<string, string>>();
    Dictionary<string, string> resValue = new Dictionary<string, string>();
    Dictionary<string, string> armyValue = new Dictionary<string, string>();
    Dictionary<string, string> trapValue = new Dictionary<string, string>();
    Dictionary<string, string> buffValue = new Dictionary<string, string>();
    /// <summary>
    /// March id of the last spy-info request; a response for any other march is rejected.
    /// </summary>
    public uint curTouchInfo_MarId = 0;

    /// <summary>
    /// One troop or trap line from a report. For isNameHide and isValueFuzzy, 1 means a hidden name
    /// or an approximate count, and 0 means the value is shown as is.
    /// </summary>
    public struct ReconArmyStruct
    {
        public int armyID;
        public int armyNumber;
        public int isNameHide;
        public int isValueFuzzy;
    }

    /// <summary>
    /// Per castle id, garrison marches (notify march id 0) and outgoing marches, each keyed by
    /// march id.
    /// </summary>
    public Dictionary<uint, Dictionary<uint, OtherMarchInfo>> ToCity_DataGroup = new Dictionary<uint, Dictionary<uint, OtherMarchInfo>>();
    public Dictionary<uint, Dictionary<uint, OtherMarchInfo>> ToArmy_DataGroup = new Dictionary<uint, Dictionary<uint, OtherMarchInfo>>();
    /// <summary>
    /// Castle ids that have an entry in either group, in first-seen order.
    /// </summary>
    public List<uint> CastleIDGroup = new List<uint>();
    /// <summary>
    /// Time.time when each march's data or remaining time was last received.
    /// </summary>
    public Dictionary<uint, float> GetTimeByMarchID = new Dictionary<uint, float>();
    
    /// <summary>
    /// Time.time of the last time-change notify for each march.
    /// </summary>
    public Dictionary<uint, float> changeTimeGroup = new Dictionary<uint, float>();
    /// <summary>
    /// Maps each listed march id to the march id of the notify that carried it, which is 0 for
    /// garrison lists.
    /// </summary>
    public Dictionary<uint, uint> marchIDByMarchID = new Dictionary<uint, uint>();

    /// <summary>
    /// Spy results per march id, cached so a repeat request for the same march opens the page
    /// without a server call.
    /// </summary>
    public Dictionary<uint, Email_Info> Email_InfoGroup = new Dictionary<uint, Email_Info>();
    public Dictionary<int, Dictionary<string, string>> DC_Recon_Pasiva_info = new Dictionary<int, Dictionary<string, string>>();
    Dictionary<string, string> Recon_Pasiva_armyValue = new Dictionary<string, string>();
    Dictionary<string, string> Recon_Pasiva_BuffValue = new Dictionary<string, string>();

    private enum InitiativeInfoType
    {
        resource = 1,
        armmy = 2,
        reliefArmmy = 3,
        trap = 4,
        armmyAddInfo = 5
    }
    public enum InfoTypt
     {
        res = 1,
        army = 2,
        reinforcements = 3,
        trap = 4,
        buff = 5
    }

   /// <summary>
   /// Last value passed to Set_Scout_consume; -1 until then.
   /// </summary>
   public int Scout_consume = -1;
    void Awake()
    {
        Inst = this;
    }
    
    
    /// <summary>
    /// Rebuilds ReconInfo from a scout report. The resource section is always added with all five
    /// rows; the army, trap and buff sections are added only when they have at least one row.
    /// </summary>
    public void RechangeReconInfo(Email_Recon_Info m_Email_Info)
    {
        ReconInfo.Clear();
        resValue.Clear();
        armyValue.Clear();
        trapValue.Clear();
        buffValue.Clear();
        // IsValueFuzzy returns an empty string for flag values other than 0 or 1.
        resValue.Add(I18N.T("45"), IsValueFuzzy(m_Email_Info.food_value, m_Email_Info.fv_isValueFuzzy));
        resValue.Add(I18N.T("46"), IsValueFuzzy(m_Email_Info.wood_value, m_Email_Info.wv_isValueFuzzy));
        resValue.Add(I18N.T("47"), IsValueFuzzy(m_Email_Info.stone_value, m_Email_Info.sv_isValueFuzzy));
        resValue.Add(I18N.T("48"), IsValueFuzzy(m_Email_Info.iron_value, m_Email_Info.iv_isValueFuzzy));
        resValue.Add(I18N.T("49"), IsValueFuzzy(m_Email_Info.sliver_value, m_Email_Info.sli_isValueFuzzy));
        ReconInfo.Add((int)InfoTypt.res, resValue);

       for (int i = 0; i < m_Email_Info.armyGroup.Count; i++)
        {
            ReconArmyStruct temp = m_Email_Info.armyGroup[i];
            string key = IsNameHide(temp.armyID, temp.isNameHide);
            string value = IsValueFuzzy((ulong)temp.armyNumber, (ulong)temp.isValueFuzzy);
            while (armyValue.ContainsKey(key))
            {
                // A troop entry whose displayed name matches an earlier one gets trailing spaces
                // until it is unique, so Add accepts it as a distinct key. The label looks the same
                // and all rows are listed.
                key = string.Format("{0} ", key);
            }
            armyValue.Add(key, value);
        }
        if (armyValue.Count > 0)
        {
            ReconInfo.Add((int)InfoTypt.army, armyValue);
        }

        for (int i = 0; i < m_Email_Info.trapGroup.Count; i++)
        {
            ReconArmyStruct temp = m_Email_Info.trapGroup[i];
            string key = IsNameHide(temp.armyID, temp.isNameHide);
            string value = IsValueFuzzy((ulong)temp.armyNumber, (ulong)temp.isValueFuzzy);
            // Unlike troops, traps with the same displayed name share one row, and the later
            // entry's value replaces the earlier one.
            trapValue[key] = value;
        }

        if (trapValue.Count > 0)
        {
            ReconInfo.Add((int)InfoTypt.trap, trapValue );
        }

        for (int i = 0; i < m_Email_Info.BuffGroup.Count; i++)
        {
            BuffStruct temp = m_Email_Info.BuffGroup[i];
            string key = I18N.T(temp.buffName);
            string value = Buff_IsValueFuzzy(temp.value, temp.isValueFuzzy);
            // Buffs whose names translate to the same text likewise collapse into one row, keeping
            // the last value.
            buffValue[key] = value;
        }

        if (buffValue.Count > 0)
        {
            ReconInfo.Add((int)InfoTypt.buff, buffValue);
        }
    }
    public struct BuffStruct
    {
        public string buffName;
        public int value;
        public int isValueFuzzy;
    }
    /// <summary>
    /// The value is in hundredths: 1250 gives 12.50, shown as "12.50", or "12.50？" when the flag is
    /// 1. N2 formatting follows the current culture, and any other flag gives an empty string.
    /// </summary>
    public string Buff_IsValueFuzzy(int value, int isValueFuzzy)
    {
        double result = (value / 100f);
        string str = string.Empty;
        if (isValueFuzzy==0)
        {
            str = result.ToString("N2");
        }
        if (isValueFuzzy == 1)
        {
            str = string.Format("{0:N2}{1}", result, "？");
        }
        return str;
    }
    /// <summary>
    /// Exact counts use N0 with group separators, so 12345 shows as "12,345" in an English culture.
    /// Fuzzy counts add the translated scout_info_2 text in parentheses.
    /// </summary>
    public string IsValueFuzzy(ulong value, ulong isValueFuzzy)
    {
        string result = string.Empty;
        if (isValueFuzzy==0)
        {
            result = value.ToString("N0");
        }
        if (isValueFuzzy == 1)
        {
            result = string.Format("{0:N0}({1})", value, I18N.T("scout_info_2"));
        }
        return result;
    }
    /// <summary>
    /// Reads the troop's name key from the fight_arms config row for armyID and translates it. Flag
    /// 1 adds a "？？？？" prefix, which ReconInfoEleme later uses to hide the name; 0 and any other
    /// flag return the plain name.
    /// </summary>
    public string IsNameHide(int armyID,int isNameHide )
    {
        string index_ID = armyID.ToString();
        string nameKey = ConfigMgr.Instance.getTable("fight_arms")[index_ID]["key_name"];
        string armyName = I18N.T(nameKey);
        string result = string.Empty;
        if (isNameHide==0)
        {
            return armyName;
        }
        else if (isNameHide == 1)
        {
            result = string.Format("{0}{1}", "？？？？", armyName);
            return result;
        }
        else
        {
            return   armyName;
        }   
    }
    /// <summary>
    /// Sends a spy_go march request from the current castle to the grid point in
    /// DataMgr.Instance.CSPointInfo, with no hero; the reply goes to c2s_march_response.
    /// </summary>
    public void requestRecon()
    {
        byte[] t_protof = null;
        c2s_march_request c2s_march_requestProto = new c2s_march_request();
        c2s_march_requestProto.castle_id = DataMgr.CCastleGuid;
        c2s_march_requestProto.target_grid_x = DataMgr.Instance.CSPointInfo.GridX;
        c2s_march_requestProto.target_grid_y = DataMgr.Instance.CSPointInfo.GridY;
        c2s_march_requestProto.hero_id = 0;      
        c2s_march_requestProto.march_type = MarchType.spy_go;

        t_protof = Serialize.GetProtocolBuffer<c2s_march_request>(c2s_march_requestProto);  
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Marching_Request, t_protof, c2s_march_response);
    }

    private void c2s_march_response(byte[] msg)
    {
        c2s_march_response c2s_march_responseProto = Serialize.Gamelogic_Deserialize<c2s_march_response>(msg); 
        // Error code 0 only logs; code 2735 shows a dialog built from three translated strings;
        // every other code is passed to PopupDialog.
        if (c2s_march_responseProto.error_code == 0)
        {
            Debug.LogError("侦查请求成功！");
        }
        else if (c2s_march_responseProto.error_code == 2735)
        {
            UIMgr.Instance.PopupDialog(null, new string[] { I18N.T("alliance_administration_11_1"), I18N.T("research_16"), I18N.T("mail_25") });
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, c2s_march_responseProto.error_code);
        }
    }
    /// <summary>
    /// Stores one march alarm for a castle. A notify with march_id 0 replaces that castle's whole
    /// garrison dictionary, and any other id replaces its whole outgoing dictionary. An empty list
    /// removes the castle's entry, and the castle id leaves CastleIDGroup once neither group holds
    /// it. Raise_RechangeInfo_Complet fires in every case.
    /// </summary>
    public void Rechange_Pasiva_Info(s2c_March_Alarm_Notify notify)
    {     
        uint castleId = notify.castle_id;
        if (!CastleIDGroup.Contains(castleId))
        {
            CastleIDGroup.Add(castleId);
        }
        
       if(notify.march_id==0) //驻防信息
        {
            if (notify.march_info_list.Count>0)
            {
                m_city_data = new Dictionary<uint, OtherMarchInfo>();
                for (int i = 0; i < notify.march_info_list.Count; i++)
                {
                    uint marId = notify.march_info_list[i].march_id;
                    // Dictionary.Add throws if the list repeats a march id.
                    m_city_data.Add(marId, notify.march_info_list[i]);

                    if (GetTimeByMarchID.ContainsKey(marId))
                    {
                        // Every listed march gets a fresh timestamp and its carrier notify id,
                        // overwriting older values.
                        GetTimeByMarchID[marId] = Time.time;
                    }
                    else
                    {
                        GetTimeByMarchID.Add(marId, Time.time);
                    }

                    if (marchIDByMarchID.ContainsKey(marId))
                    {
                        marchIDByMarchID[marId] = notify.march_id;
                    }
                    else
                    {
                        marchIDByMarchID.Add(marId, notify.march_id);
                    }
                }

                if (ToCity_DataGroup.ContainsKey(castleId))
                {
                    ToCity_DataGroup[castleId] = m_city_data;
                }
                else
                {
                    ToCity_DataGroup.Add(castleId, m_city_data);
                }
            }
            else
            {
                if (ToCity_DataGroup.ContainsKey(castleId))
                {
                    ToCity_DataGroup.Remove(castleId);
                }
            }
            
        }
       else //出征部队信息
        {
            if (notify.march_info_list.Count > 0)
            {
                m_army_data = new Dictionary<uint, OtherMarchInfo>();
                for (int i = 0; i < notify.march_info_list.Count; i++)
                {
                    uint marId = notify.march_info_list[i].march_id;
                    m_army_data.Add(marId, notify.march_info_list[i]);

                    if (GetTimeByMarchID.ContainsKey(marId))
                    {
                        GetTimeByMarchID[marId] = Time.time;
                    }
                    else
                    {
                        GetTimeByMarchID.Add(marId, Time.time);
                    }

                    if (marchIDByMarchID.ContainsKey(marId))
                    {
                        marchIDByMarchID[marId] = notify.march_id;
                    }
                    else
                    {
                        marchIDByMarchID.Add(marId, notify.march_id);
                    }

                }

                if (ToArmy_DataGroup.ContainsKey(castleId))
                {
                    ToArmy_DataGroup[castleId] = m_army_data;
                }
                else
                {
                    ToArmy_DataGroup.Add(castleId, m_army_data);
                }
            }
            else
            {
                if (ToArmy_DataGroup.ContainsKey(castleId))
                {
                    ToArmy_DataGroup.Remove(castleId);
                }
            }
            
        }
         
        if (!ToCity_DataGroup.ContainsKey(castleId) && !ToArmy_DataGroup.ContainsKey(castleId))
        {
            CastleIDGroup.Remove(castleId);
        }
        EventSysteam.Raise_RechangeInfo_Complet();
    }

    /// <summary>
    /// marchID is stored before anything else, so both the response check and the cache lookup use
    /// it. A cached result is formatted and the page opens at once; otherwise a request goes out
    /// and s2c_March_Spy_Info_Response finishes the work.
    /// </summary>
    public void c2s_March_Spy_Info_Request(uint cityID,uint marchID)
    {
        curTouchInfo_MarId = marchID;
        if (!Email_InfoGroup.ContainsKey(marchID))
        {
            byte[] t_protof = null;
            c2s_March_Spy_Info_Request c2s_request = new c2s_March_Spy_Info_Request();
            c2s_request.castle_id = cityID;
            c2s_request.march_id = marchID;
            t_protof = Serialize.GetProtocolBuffer<c2s_March_Spy_Info_Request>(c2s_request);
            NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_March_Spy_Info_Request, t_protof, s2c_March_Spy_Info_Response);
        }
        else
        {
            RechangeRecon_PasivaInfo(Email_InfoGroup[curTouchInfo_MarId]);
            UIMgr.Instance.Open(EUIPage.UI_Recon_Pasiva_ArmyInfo);
        }       
    }

    private void s2c_March_Spy_Info_Response(byte[] msg)
    {
        s2c_March_Spy_Info_Response response = Serialize.Gamelogic_Deserialize<s2c_March_Spy_Info_Response>(msg);
        if (response.error_id==(int)proto.new_message.error_id.error_id_noerror)
        {
            if (response.march_id == curTouchInfo_MarId)
            {
                Email_Info temp = new Email_Info();
                JsonData jsd = JsonMapper.ToObject(response.spy_info);
                // Add_Battle_type8 stores the parsed result in Email_InfoGroup under the march id,
                // which the next line reads; swapping them would fail the lookup.
                Add_Battle_type8(jsd, response.march_id, temp);
                RechangeRecon_PasivaInfo(Email_InfoGroup[curTouchInfo_MarId]);
                UIMgr.Instance.Open(EUIPage.UI_Recon_Pasiva_ArmyInfo);
            }
            else
            {
                Debug.LogError("返回的ID 和请求ID 不一致？");
            }           
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, response.error_id);
        }
    }
    /// <summary>
    /// Fills DC_Recon_Pasiva_info with an army section and a buff section, both added even when
    /// empty. Rows with the same displayed key collapse into one, and the later value wins.
    /// </summary>
    public void RechangeRecon_PasivaInfo(Email_Info m_Email_Info)
    {
        DC_Recon_Pasiva_info.Clear();
        Recon_Pasiva_armyValue.Clear();
        Recon_Pasiva_BuffValue.Clear();
        for (int i = 0; i < m_Email_Info.armyGroup.Count; i++)
        {
            ReconArmyStruct temp = m_Email_Info.armyGroup[i];
            string key = IsNameHide(temp.armyID, temp.isNameHide);
            string value = IsValueFuzzy((ulong)temp.armyNumber, (ulong)temp.isValueFuzzy);
            Recon_Pasiva_armyValue[key] = value;
        }
        DC_Recon_Pasiva_info.Add((int)InfoTypt.army, Recon_Pasiva_armyValue);

        for (int i = 0; i < m_Email_Info.BuffGroup.Count; i++)
        {
            BuffStruct temp = m_Email_Info.BuffGroup[i];
            string key = I18N.T(temp.buffName);
            string value = Buff_IsValueFuzzy(temp.value, temp.isValueFuzzy);
            Recon_Pasiva_BuffValue[key] = value;
        }
        DC_Recon_Pasiva_info.Add((int)InfoTypt.buff, Recon_Pasiva_BuffValue);
    }
    /// <summary>
    /// Parses spy JSON into m_Email_Info and caches it in Email_InfoGroup under MarID, replacing
    /// any earlier entry. An empty spy_tip means full data follows; a non-empty tip is stored alone
    /// and no other field is filled here.
    /// </summary>
    void Add_Battle_type8(JsonData jsd,uint MarID, Email_Info m_Email_Info)
    {
        string spyTip = jsd["spy_tip"].ToString();

        if (spyTip == string.Empty)
        {
            m_Email_Info.spy_tip = spyTip;
            m_Email_Info.playerName = jsd["castle_info"]["playerName"].ToString();
            m_Email_Info.castleName = jsd["castle_info"]["castleName"].ToString();
            m_Email_Info.iconID = int.Parse(jsd["castle_info"]["iconID"].ToString());
            m_Email_Info.leagueFlag = jsd["castle_info"]["leagueFlag"].ToString();
            m_Email_Info.posX = int.Parse(jsd["castle_info"]["posX"].ToString());
            m_Email_Info.posY = int.Parse(jsd["castle_info"]["posY"].ToString());
            m_Email_Info.magicPower = ulong.Parse(jsd["castle_info"]["magicPower"]["value"].ToString());
            m_Email_Info.mp_isValueFuzzy = ulong.Parse(jsd["castle_info"]["magicPower"]["isValueFuzzy"].ToString());

            m_Email_Info.armyTotal = int.Parse(jsd["fight_info"]["armyTotal"].ToString());

            // Each army entry uses short keys: "a" is the troop id, "b" the count, "c" the
            // hidden-name flag and "d" the fuzzy-count flag. The lists are cleared first so the
            // parse does not append to older rows.
            JsonData armyInfo = jsd["fight_info"]["armyInfo"];
            m_Email_Info.armyGroup.Clear();
            for (int i = 0; i < armyInfo.Count; i++)
            {
                ReconArmyStruct a;
                a.armyID = int.Parse(armyInfo[i]["a"].ToString());
                a.armyNumber = int.Parse(armyInfo[i]["b"].ToString());
                a.isNameHide = int.Parse(armyInfo[i]["c"].ToString());
                a.isValueFuzzy = int.Parse(armyInfo[i]["d"].ToString());
                m_Email_Info.armyGroup.Add(a);
            }

            JsonData buffInfo = jsd["fight_info"]["buffInfo"];
            m_Email_Info.BuffGroup.Clear();
            for (int j = 0; j < buffInfo.Count; j++)
            {
                BuffStruct temp;
                // The buff entry's "b" id is resolved through the config to the key later
                // translated with I18N.T. "v" is the value in hundredths and "i" is the fuzzy
                // flag.
                temp.buffName = ConfigMgr.Instance.getValue(buffInfo[j]["b"].ToString(), "attribute", "scout_attribute");
                temp.value = int.Parse(buffInfo[j]["v"].ToString());
                temp.isValueFuzzy = int.Parse(buffInfo[j]["i"].ToString());
                m_Email_Info.BuffGroup.Add(temp);
            }
        }
        else
        {
            m_Email_Info.spy_tip = spyTip;
        }
            Email_InfoGroup[MarID] = m_Email_Info;
    }
    
    /// <summary>
    /// Applies a new remaining time to a march. It stamps Time.time in changeTimeGroup and
    /// GetTimeByMarchID, writes left_time into the march's entry in every castle dictionary that
    /// holds it, then raises Raise_Rechange_ChangeTimeNotify. A march found in no dictionary still
    /// gets its timestamps and the event.
    /// </summary>
    public void ChangeTimeNotify(byte[] msg)
    {
        s2c_March_Change_Alarm_Notify notify = Serialize.Gamelogic_Deserialize<s2c_March_Change_Alarm_Notify>(msg);

       
            if (changeTimeGroup.ContainsKey(notify.march_id))
            {
                changeTimeGroup[notify.march_id] = Time.time;
            }
            else
            {
                changeTimeGroup.Add(notify.march_id, Time.time);
            }

            if (GetTimeByMarchID.ContainsKey(notify.march_id))
            {
                GetTimeByMarchID[notify.march_id] = Time.time;
            }
            else
            {
                GetTimeByMarchID.Add(notify.march_id, Time.time);
            }

            foreach (var item in ToCity_DataGroup)
            {
                if (item.Value.ContainsKey(notify.march_id))
                {
                    // The cast narrows left_time to int.
                    item.Value[notify.march_id].left_time =(int)notify.left_time;
                }
            }

            foreach (var item in ToArmy_DataGroup)
            {
                if (item.Value.ContainsKey(notify.march_id))
                {
                    item.Value[notify.march_id].left_time = (int)notify.left_time;
                }
            }

            EventSysteam.Raise_Rechange_ChangeTimeNotify(notify.march_id, notify.left_time);
    }

    /// <summary>
    /// Closes chat when the read flag is set, clears that flag and shareEmailUserID, moves to x, y
    /// through Click_Btn_GotoTar with kid, then closes both mail pages.
    /// </summary>
    public void GoToWildLand(uint kid, int x, int y)
    {
        if (NetMgr.Instance.UINetEmailMsgNew.read)
        {
            UIMgr.Instance.Close(EUIPage.UI_ChatSystem);
        }
        NetMgr.Instance.UINetEmailMsgNew.read = false;
        NetMgr.Instance.UINetEmailMsgNew.shareEmailUserID = 0;
        UnityEngineExtends.Click_Btn_GotoTar(kid, x, y, true);
        UIMgr.Instance.Close(EUIPage.UI_Email_ReadEnter);
        UIMgr.Instance.Close(EUIPage.UI_Email_Total);
    }

    /// <summary>
    /// Asks the server for the current castle's SCOUT_COST attribute; the reply is passed to
    /// NetUsefulTool.HandleAttiMsg.
    /// </summary>
    public void send_scout_consume_request()
{
        byte[] t_protof = null;
        c2s_attr_request c2s_request = new c2s_attr_request();
        c2s_request.city_id = DataMgr.CCastleGuid;
        c2s_request.user_id = DataMgr.Instance.UserData.UserID;
        c2s_request.Attr.Add((int)castle_attr_type.SCOUT_COST);

        t_protof = Serialize.GetProtocolBuffer<c2s_attr_request>(c2s_request);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_attr_request, t_protof, send_scout_consume_Response);
    }

    public  void send_scout_consume_Response(byte[] msg)
    {
        s2c_attr_response_ntf temp_Notify = Serialize.Gamelogic_Deserialize<s2c_attr_response_ntf>(msg);
        NetUsefulTool.HandleAttiMsg(temp_Notify.user_id, temp_Notify.city_id, temp_Notify.hero_id, temp_Notify.attr);
    }
    /// <summary>
    /// The shown scout price is the scout_cost for the current castle's level in the city_level
    /// table, minus value. Example: scout_cost 1000 and value 200 raise Raise_Reconprice with 800.
    /// </summary>
    public void Set_Scout_consume(int value)
    {
        Scout_consume = value;
        UserCastleInfo temp_UserCastleInfo = DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid);
        int cost= int.Parse(ConfigMgr.Instance.getTable("city_level")[temp_UserCastleInfo.Level.ToString()]["scout_cost"]);
        int show_scout_consume = cost - Scout_consume;
        EventSysteam.Raise_Reconprice(show_scout_consume);
    }
}
