/*
 * Shows a panel for unlocking or upgrading one magic card. It clones the card's scene object into
 * its own grid, animates it forward, and lists the mage tower level, fragment count and magic dust
 * the next step needs. Update_Page1_Info checks those three requirements into isComfirm_Up. For a
 * card with positive card_State the first button opens page 2, which compares current and
 * next-level values from the magic_exp config; otherwise it sends the unlock request at once.
 * Server replies arrive as events that play an effect and rebuild page 1, and closing cancels
 * pending Invokes and tweens the clone back before calling Close.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using DG.Tweening;
using UnityEngine;

public class UICardsUpGrade : UIBase
{
    /// <summary>
    /// Prefab name that Open requests from the "ui.ab" bundle; onLoadRes receives the loaded
    /// objects.
    /// </summary>
    private readonly string UIAssetName = "CardsUpGradeUI";

    /// <summary>
    /// Card currently shown. ShowUpgradeEffect replaces it with each reply's data, after copying go
    /// across so close animations still target the source card.
    /// </summary>
    private MagicCard info;

    private Transform m_cardGrid;

    private GameObject m_LevelUp_Panel;

    protected UILabel m_lbl_MagicLevel;
    private GameObject m_MagicLevel;
    private UISprite m_spr_MagicIcon;
    private UISprite m_spr_MagicComfirm;
    private UIButton m_magicLevel_tips_info;

    private GameObject m_ResCount;
    private UISprite m_spr_ResIcon;
    private UISprite m_spr_ResComfirm;
    private UILabel m_lbl_ResCount;
    private UIButton m_Res_tips_info;

    private GameObject m_StarsCount;
    private UISprite m_spr_StarsIcon;
    private UISprite m_spr_StarsComfirm;
    private UILabel m_lbl_StarsCount;
    private UIButton m_Stars_tips_info;

    private UILabel m_lbl_titel;
    private GameObject m_Update_info;
    private Transform m_cardlevel;
    private Transform m_ReadTime;
    private Transform m_KeepTime;
    private Transform m_Attribute;

    private UIButton m_btn_Upgrade0;
    private UILabel m_lbl_Upgrade0;
    private UIButton m_btn_Upgrade1;
    private UILabel m_lbl_Upgrade1;
    private UIButton m_Help;
    private UILabel m_lbl_Help;

    private UIButton m_btn_Close;
    private UISprite m_spr_bg;

    /// <summary>
    /// postarget is where the entry tween stops; postarget1 is the other end of the ping-pong loop
    /// started by pingpongTransform.
    /// </summary>
    private Transform postarget;
    private Transform postarget1;
    /// <summary>
    /// Seconds left on the help cooldown. updateHelpTime decrements it once per second, and
    /// Send_Help_Success resets it.
    /// </summary>
    private int time_count;

    private int fragmentcont;
    private int magicLevel;
    /// <summary>
    /// Set in ShowCardInfo and cleared only in ClosePage, so a repeated fillContent while open does
    /// not run InitFields again or clone a second card.
    /// </summary>
    private bool isOpend;

    /// <summary>
    /// True only when the last Update_Page1_Info found all three requirements met. At max level
    /// that method returns early, so the flag keeps its previous value.
    /// </summary>
    private bool isComfirm_Up = true;
    private bool isMax_Level = false;
    private GameObject m_card;
    /// <summary>
    /// Holds the card state from before the latest reply. ShowEffect reads it before
    /// ShowUpgradeEffect overwrites it, so the animation matches the action just performed rather
    /// than the new state.
    /// </summary>
    int m_card_state;

    GameObject m_Unlock_Effect;
    GameObject m_Upgrade_Effect;

    /// <summary>
    /// 1 while page 1 is showing, 2 after OnUpGradeCard0 opened page 2. Update_Card_count uses it
    /// to decide whether the page-2 button also needs refreshing.
    /// </summary>
    int m_Upgrade_Model=1;

    public UICardsUpGrade()
    {
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { UIAssetName });
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {
		// Each subscription is paired with a removal in removeEventListener using the same id and
		// handler, so the two lists must change together.
		EventMgr.Instance.AddEventListener<MagicCard> (333, ShowUpgradeEffect);
		EventMgr.Instance.AddEventListener<bool> (344, Send_Help_Success);
		EventMgr.Instance.AddEventListener<uint> (350, Update_Card_count);
    }

    protected override void fillContent()
    {
        if (isOpend)
            return;
        InitFields();

        ShowCardInfo(m_Data as MagicCard);
    }

    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
		EventMgr.Instance.RemoveEventListener<MagicCard> (333, ShowUpgradeEffect);
		EventMgr.Instance.RemoveEventListener<bool> (344, Send_Help_Success);
		EventMgr.Instance.RemoveEventListener<uint> (350, Update_Card_count);
    }

    protected override void afterFillContent()
    {
    }

    public override void Dispose()
    {
        m_cardGrid = null;
        m_spr_MagicIcon = null;
        m_spr_ResIcon = null;
        m_btn_Upgrade0 = null;
        m_lbl_Upgrade0 = null;
        m_btn_Close = null;
        m_card = null;
        // ShowEffect's delayed timer checks m_Unlock_Effect for null, so clearing it here makes
        // that callback do nothing once the panel is disposed.
        m_Unlock_Effect = null;

        base.Dispose();
    }

    private void InitFields()
    {
        m_Unlock_Effect = getChild("FX_UI023").gameObject;
        m_Upgrade_Effect = getChild("Card_Combining").gameObject;

        m_cardGrid = getChild("cardgrid");

        m_LevelUp_Panel = getChild("MagicLevel").gameObject;

        m_MagicLevel = getChild("MagicLevel/MagicLevel").gameObject;
        m_spr_MagicIcon = m_MagicLevel.transform.FindChild("spr_Icon").GetComponent<UISprite>();
        m_spr_MagicComfirm = m_MagicLevel.transform.FindChild("spr_Comfirm").GetComponent<UISprite>();
        m_lbl_MagicLevel = m_MagicLevel.transform.FindChild("lbl_Level").GetComponent<UILabel>();
        m_magicLevel_tips_info = m_MagicLevel.transform.FindChild("Box").GetComponent<UIButton>();
        // The magic-level box gets an empty press handler, but the other two tips use this box's
        // position as their anchor.
        UIEventListener.Get(m_magicLevel_tips_info.gameObject).onPress = (GameObject go, bool state) => { };

        m_ResCount = getChild("MagicLevel/ResCount").gameObject;
        m_spr_ResIcon = m_ResCount.transform.FindChild("spr_Icon").GetComponent<UISprite>();
        m_spr_ResComfirm = m_ResCount.transform.FindChild("spr_Comfirm").GetComponent<UISprite>();
        m_lbl_ResCount = m_ResCount.transform.FindChild("lbl_Count").GetComponent<UILabel>();
        m_Res_tips_info = m_ResCount.transform.FindChild("Box").GetComponent<UIButton>();
        UIEventListener.Get(m_Res_tips_info.gameObject).onPress = (GameObject go, bool state) =>
        {
            // The resource tip is anchored at the magic-level box's position, not at
            // m_Res_tips_info itself; the stars tip below does the same.
            UIMgr.Instance.ExplainTips(I18N.T ("magic_name_58"), state, m_magicLevel_tips_info.transform.position, TipDirection.Bottom2Top, false, new Vector2(20, 10), false);
        };

        m_StarsCount = getChild("MagicLevel/StarsCount").gameObject;
        m_spr_StarsIcon = m_StarsCount.transform.FindChild("spr_Icon").GetComponent<UISprite>();
        m_spr_StarsComfirm = m_StarsCount.transform.FindChild("spr_Comfirm").GetComponent<UISprite>();
        m_lbl_StarsCount = m_StarsCount.transform.FindChild("lbl_Count").GetComponent<UILabel>();
        m_Stars_tips_info = m_StarsCount.transform.FindChild("Box").GetComponent<UIButton>();
        UIEventListener.Get(m_Stars_tips_info.gameObject).onPress = (GameObject go, bool state) =>
        {
            UIMgr.Instance.ExplainTips(I18N.T ("magic_name_57"), state, m_magicLevel_tips_info.transform.position, TipDirection.Bottom2Top, false, new Vector2(20, 10), false);
        };

        m_lbl_titel = getChild("lbl_MaxLv").GetComponent<UILabel>();
        m_lbl_titel.text = I18N.T ("magic_name_1");

        m_Update_info = getChild("UpdateInfo").gameObject;
        m_cardlevel = m_Update_info.transform.FindChild("CardLevel");
        getElement<UILabel>(m_cardlevel, "lbl_des").text = I18N.T ("magic_name_43");
        m_ReadTime = m_Update_info.transform.FindChild("ReadTime");
        getElement<UILabel>(m_ReadTime, "lbl_des").text = I18N.T ("magic_name_44");
        m_KeepTime = m_Update_info.transform.FindChild("KeepTime");
        getElement<UILabel>(m_KeepTime, "lbl_des").text = I18N.T ("magic_name_45");
        m_Attribute = m_Update_info.transform.FindChild("Attribute");
        getElement<UILabel>(m_Attribute, "lbl_des").text = I18N.T ("magic_name_46");

        m_Help = getChild("btn_Help").GetComponent<UIButton>();
        m_Help.transform.FindChild("lbl_des").GetComponent<UILabel>().text = I18N.T ("magic_name_36");
        m_lbl_Help = m_Help.transform.FindChild("lbl_time").GetComponent<UILabel>();

        m_btn_Upgrade0 = getChild("btn_Upgrade0").GetComponent<UIButton>();
        m_lbl_Upgrade0 = m_btn_Upgrade0.transform.FindChild("Label").GetComponent<UILabel>();
        m_btn_Upgrade1 = getChild("btn_Upgrade1").GetComponent<UIButton>();
        m_lbl_Upgrade1 = m_btn_Upgrade1.transform.FindChild("Label").GetComponent<UILabel>();

        postarget = getChild("Cardspos");
        postarget1 = getChild("Cardspos1");

        m_btn_Close = getChild("btn_Close").GetComponent<UIButton>();
        m_spr_bg= getChild("btn_Close").GetComponent<UISprite>();

        // Handlers are bound by method name string, so renaming any of these methods requires
        // updating the strings too.
        setButtonClickEvent(m_btn_Upgrade0, this, "OnUpGradeCard0");
        setButtonClickEvent(m_btn_Upgrade1, this, "OnUpGradeCard1");
        setButtonClickEvent(m_Help, this, "Send_Help");
        setButtonClickEvent(m_btn_Close, this, "OnClosePanel");

        // Set_m_Upgrade_Effect_RedQ reads the sprite's NGUI drawCall, which exists only after the
        // panel has built its draw calls, so it runs on a 0.4 s delay instead of inline.
        Invoke("Set_m_Upgrade_Effect_RedQ", 0.4f);
    }

    private void ShowCardInfo(MagicCard minfo)
    {
        info = minfo;
        m_card_state = info.card_State;

        // The clone starts at the source card's world position and rotation, so it appears to lift
        // off the original before tweening forward.
        m_card = UnityEngine.Object.Instantiate(info.go, info.go.transform.position, info.go.transform.rotation) as GameObject;
        m_card.GetComponent<UICardsItem>().Init(info);
        // Layer 9 is set on the root and its direct children only; deeper descendants keep their
        // own layer.
        m_card.layer = 9;
        for (int i = 0; i < m_card.transform.childCount; i++)
        {
            m_card.transform.GetChild(i).gameObject.layer=9;
        }
        // Removing the collider stops the clone from taking the clicks the source card would
        // handle.
        Destroy(m_card.GetComponent<BoxCollider>());
        // Parented into the grid at scale 0.32, the clone grows to 0.85 over 2 s while moving to
        // postarget over 1.5 s. The ping-pong loop is then scheduled at 2 s by
        // Init_Page1_info(2f).
        UIUsefulTool.SetGridChild_noPosition(m_card, m_cardGrid, 0.32f, true);
        iTween.ScaleTo(m_card, new Vector3(0.85f, 0.85f, 0.85f), 2f);
        Hashtable m_hash = new Hashtable();
        m_hash.Add("easeType", iTween.EaseType.easeOutBack);
        m_hash.Add("time", 1.5f);
        m_hash.Add("position", postarget.position);
        iTween.MoveTo(m_card, m_hash);

        isOpend = true;
        Init_Page1_info(2f);

        // Remaining cooldown is the stored length minus the whole seconds elapsed since it
        // started. For example, length 28800, start 100 and Time.time 3700 give 28800 - 3600 =
        // 25200.
        time_count = DataMgr.Instance.Magic_help_time - (int)Mathf.FloorToInt(Time.time - DataMgr.Instance.Magic_GameRunTime);
        m_Help.enabled = false;
        m_Help.defaultColor = Color.black;
        // The first tick runs immediately and subtracts 1 before displaying, so 25200 shows as
        // 25199 at once.
        InvokeRepeating("updateHelpTime", 0f, 1f);
    }

    private void Init_Page1_info(float delay_Time)
    {
        Invoke("pingpongTransform", delay_Time);

        if (info.level >= int.Parse(FGetTableValue.Get_magic_skill_Str(info.id, "maxlv")))
        {
            // At max level the requirement panel is hidden and no check runs. isMax_Level makes
            // OnUpGradeCard1 close the panel instead of sending a request.
            m_LevelUp_Panel.SetActive(false);
            m_lbl_Upgrade0.text = I18N.T ("29");
            m_lbl_Upgrade1.text = I18N.T ("magic_btn_4");
            isMax_Level = true;
            m_lbl_titel.gameObject.SetActive(true);
            return;
        }
        Update_Page1_Info();
    }

    private void Update_Page1_Info()
    {
        if (info.level >= int.Parse(FGetTableValue.Get_magic_skill_Str(info.id, "maxlv")))
        {
            return;
        }
        // Highest level among the player's mage towers; it must reach info.tower_level.
        magicLevel = DataMgr.Instance.GetHighestLvByBuildType(BuildingType.btype_mage_tower);
        // Reset before the three checks; any failing check clears it.
        isComfirm_Up = true;

        string Level_Str = string.Format(I18N.T ("magic_name_2"), info.tower_level);
        if (magicLevel >= info.tower_level)
        {
            m_spr_MagicComfirm.spriteName = "pro_gou";
            // NGUI colour markup: [RRGGBB]text[-] tints the text, green for a met requirement and
            // red otherwise.
            m_lbl_MagicLevel.text = string.Format("[{0}]{1}[-]", "00F600", Level_Str);
        }
        else
        {
            m_spr_MagicComfirm.spriteName = "pro_cha";
            m_lbl_MagicLevel.text = string.Format("[{0}]{1}[-]", "FF2200", Level_Str);
            // isComfirm_Up is set to true at the start of each refresh and cleared here when a
            // requirement fails.
            isComfirm_Up = false;
        }

        fragmentcont = ItemMgr.Instance.GetHaveCountByItemID_CardItem(info.id);
        // For example, 12 fragments owned against 10 required shows green "12/10" with a check
        // mark; 8 against 10 shows red "8/10" and clears isComfirm_Up.
        if (fragmentcont >= info.item)
        {
            m_lbl_ResCount.text = string.Format("[{0}]{1}/{2}[-]", "00F600", fragmentcont, info.item);
            m_spr_ResComfirm.spriteName = "pro_gou";
        }
        else
        {
            m_lbl_ResCount.text = string.Format("[{0}]{1}/{2}[-]", "FF2200", fragmentcont, info.item);
            m_spr_ResComfirm.spriteName = "pro_cha";
            isComfirm_Up = false;
        }

        if (DataMgr.Instance.UserData.MagicDust >= info.Stars)
        {
            m_lbl_StarsCount.text = string.Format("[{0}]{1}/{2}[-]", "00F600", DataMgr.Instance.UserData.MagicDust, info.Stars);
            m_spr_StarsComfirm.spriteName = "pro_gou";
        }
        else
        {
            m_lbl_StarsCount.text = string.Format("[{0}]{1}/{2}[-]", "FF2200", DataMgr.Instance.UserData.MagicDust, info.Stars);
            m_spr_StarsComfirm.spriteName = "pro_cha";
            isComfirm_Up = false;
        }

        // Positive card_State takes the upgrade path, where button0 only opens page 2 and its
        // enabled state is not touched here. Otherwise the unlock path hides help and enables
        // button0 only if every requirement is met.
        if (info.card_State > 0)
        {
            m_lbl_Upgrade0.text = I18N.T ("28");
            m_lbl_Upgrade1.text = I18N.T ("28");
        }
        else
        {
            m_lbl_Upgrade0.text = I18N.T ("magic_btn_1");
            m_lbl_Upgrade1.text = I18N.T ("magic_btn_1");
            m_Help.gameObject.SetActive(false);
            // With the help button hidden, button0 is moved to a fixed local position to take the
            // freed space.
            m_btn_Upgrade0.transform.localPosition = new Vector3(0f, -476f, -71f);
            if (!isComfirm_Up)
                m_btn_Upgrade0.isEnabled = false;
            else
                m_btn_Upgrade0.isEnabled = true;
        }
    }

    private void Init_Page2_Info()
    {
        // Page 2 swaps button0 for button1 and the requirement panel for the value comparison.
        m_Help.gameObject.SetActive(false);
        m_btn_Upgrade0.gameObject.SetActive(false);
        m_btn_Upgrade1.gameObject.SetActive(true);

        m_LevelUp_Panel.SetActive(false);
        m_Update_info.SetActive(true);
        if (!isComfirm_Up)
            m_btn_Upgrade1.isEnabled = false;
        else
            m_btn_Upgrade1.isEnabled = true;

        m_card.GetComponent<UICardsItem>().Show_UpdateInfo();

        if (isMax_Level)
        {
            m_cardlevel.FindChild("lbl_count").GetComponent<UILabel>().text = string.Format("[C49E82]{0}(Max)[-]", info.level);
            m_ReadTime.FindChild("lbl_count").GetComponent<UILabel>().text = string.Format("[C49E82]{0}[-]", info.wait_time.Convert_time());
            m_KeepTime.FindChild("lbl_count").GetComponent<UILabel>().text = string.Format("[C49E82]{0}[-]", info.keep_time.Convert_time());
            m_Attribute.gameObject.SetActive(false);
        }
        else
        {
            // magic_exp rows are keyed by id*1000+level. For id 5 at level 3, the current row is
            // 5003 and the next is 5004.
            int info_id = (int)info.id * 1000 + info.level;
            int info_id_next = (int)info.id * 1000 + info.level + 1;
            m_cardlevel.FindChild("lbl_count").GetComponent<UILabel>().text = string.Format("[C49E82]{0}[-] [{1}](+1)[-]", info.level, "00F600");

            string is_transform = ConfigMgr.Instance.getValue(info_id_next, "is_transform", "magic_exp");
            // Positive means the next level waits less. For a current wait of 300 and a next-row
            // wait of 240 the change is 60, shown as "(-60)", or as converted time when
            // is_transform is "1".
            int wait_count = info.wait_time - int.Parse(ConfigMgr.Instance.getValue(info_id_next, "wait", "magic_exp"));
            string wait_count_Str = wait_count.ToString();
            if (is_transform == "1")
                wait_count_Str = wait_count.Convert_time();

            // A zero change shows only the current value.
            if (wait_count == 0)
            {
                m_ReadTime.FindChild("lbl_count").GetComponent<UILabel>().text = string.Format("[C49E82]{0}[-]", info.wait_time.Convert_time(), I18N.T ("magic_name_38"));
            }
            else
            {
                m_ReadTime.FindChild("lbl_count").GetComponent<UILabel>().text = string.Format("[C49E82]{0}[-] [{2}](-{3})[-]", info.wait_time.Convert_time(), I18N.T ("magic_name_38"), "00F600", wait_count_Str);
            }

            // Keep time is compared the other way round, next minus current. For example, 60
            // rising to 90 shows "(+30)".
            int keep_count = int.Parse(ConfigMgr.Instance.getValue(info_id_next, "keep", "magic_exp")) - info.keep_time;
            string keep_count_Str = keep_count.ToString();
            if (is_transform == "1")
                keep_count_Str = keep_count.Convert_time();

            if (keep_count == 0)
            {
                m_KeepTime.FindChild("lbl_count").GetComponent<UILabel>().text = string.Format("[C49E82]{0}[-]", info.keep_time.Convert_time(), I18N.T ("magic_name_38"));
            }
            else
            {
                m_KeepTime.FindChild("lbl_count").GetComponent<UILabel>().text = string.Format("[C49E82]{0}[-] [{2}](+{3})[-]", info.keep_time.Convert_time(), I18N.T ("magic_name_38"), "00F600", keep_count_Str);
            }

            // The displayed attribute comes from the next-level row, while change_value is read
            // from the current row (info_id).
            float attribute_display = float.Parse(ConfigMgr.Instance.getValue(info_id_next, "attribute_display", "magic_exp"));
            if (attribute_display != 0)
            {
                float attribute_count = float.Parse(ConfigMgr.Instance.getValue(info_id, "change_value", "magic_exp"));
                string attribute_display_Str = attribute_display.ToString();
                string attribute_count_Str = attribute_count.ToString();

                if (is_transform == "1")
                {
                    attribute_display_Str = ((int)attribute_display).Convert_time();
                    // The cast happens before negation, so the fraction is truncated. For example,
                    // -90.5 becomes -90, then 90, and is shown as "-" plus Convert_time(90).
                    if (attribute_count < 0)
                        attribute_count_Str = string.Format("-{0}", ((int)attribute_count * -1).Convert_time());
                    else
                        attribute_count_Str = ((int)attribute_count).Convert_time();
                }
                // A positive change gets "(+x)". A negative change already carries its minus sign,
                // so its format adds none. Zero shows the display value alone.
                if (attribute_count > 0)
                {
                    m_Attribute.FindChild("lbl_count").GetComponent<UILabel>().text = string.Format("[C49E82]{0}[-] [{1}](+{2})[-]", attribute_display_Str, "00F600", attribute_count_Str);
                }
                else if (attribute_count < 0)
                {
                    m_Attribute.FindChild("lbl_count").GetComponent<UILabel>().text = string.Format("[C49E82]{0}[-] [{1}]({2})[-]", attribute_display_Str, "00F600", attribute_count_Str);

                }
                else
                {
                    m_Attribute.FindChild("lbl_count").GetComponent<UILabel>().text = string.Format("[C49E82]{0}[-]", attribute_display_Str);
                }
            }
            else
            {
                // A zero attribute_display replaces the value with the player_guide_10 text.
                m_Attribute.FindChild("lbl_count").GetComponent<UILabel>().text = string.Format("[C49E82]{0}[-]", I18N.T ("player_guide_10"));
            }
        }
    }

    /// <summary>
    /// Page 2 only needs button1's enabled state refreshed; its values do not depend on item
    /// counts.
    /// </summary>
    private void Update_Page2_info()
    {
        if (!isComfirm_Up)
            m_btn_Upgrade1.isEnabled = false;
        else
            m_btn_Upgrade1.isEnabled = true;
    }

    private void updateHelpTime()
    {
        time_count -= 1;
        // When the countdown reaches zero, help is enabled only if the card allows help, the
        // player has a league, and the league level reaches union_level. The label resets to
        // "08:00:00", which is 28800 s, and the repeat stops.
        if (time_count <= 0)
        {
            if (FGetTableValue.Get_magic_skill_Str(info.id, "help_amount") != "0" && DataMgr.Instance.LeagueData.SelfLeagueID != 0 && DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueLevel >= int.Parse(FGetTableValue.Get_magic_skill_Str(info.id, "union_level")))
            {
                m_Help.enabled = true;
                m_Help.defaultColor = Color.white;
            }
            m_lbl_Help.text = string.Format("[F3F7C2]{0}[-]", "08:00:00");
            CancelInvoke("updateHelpTime");
        }
        else if (time_count > 0)
        {
            // While time remains, the countdown is written into the help label in red.
            time_count.Convert_time_color(m_lbl_Help, Color.red);
        }
    }

    void Updata_Page()
    {
        // At level 1 or below the panel closes instead of refreshing; CancelInvoke first stops the
        // countdown and any pending calls.
        if (info.level <= 1)
        {
            CancelInvoke();
            Close();
            return;
        }
        // Hides both effects and page 2, then restores the page-1 layout with help and button0.
        m_Upgrade_Effect.SetActive(false);
        m_Unlock_Effect.SetActive(false);
        m_Update_info.SetActive(false);

        m_Help.gameObject.SetActive(true);
        m_btn_Upgrade0.gameObject.SetActive(true);
        m_btn_Upgrade1.gameObject.SetActive(false);

        m_LevelUp_Panel.SetActive(true);

        // The clone takes the new data, and ping-pong restarts after 0.5 s because OnUpGradeCard1
        // cancelled the pending start and ShowUpgradeEffect stopped the tweens.
        m_card.GetComponent<UICardsItem>().UpdateInfo(info, true);
        Init_Page1_info(0.5f);

        m_Upgrade_Model=1;
    }

    void Guide()
    {
        // Raises a wait-event completion with 2801 and the card id; ShowEffect schedules this 3.4
        // s into the unlock sequence.
        EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, new int[] { 2801, (int)info.id });
    }

    void Update_Card_count(CoreEvent<uint> e)
    {
        // The event carries a card id, and only a change to this card's count refreshes the page.
        if (e.Data == info.id)
        {
            Update_Page1_Info();
            if (m_Upgrade_Model == 2)
                Update_Page2_info();
        }
    }

    void Send_Help(GameObject g)
    {
        NetMgr.Instance.UINetMagicMsg.Send_Card_Help_Request(info.id);
    }

    void Send_Help_Success(CoreEvent<bool> e)
    {
        UIMgr.Instance.AddMainUINotify(I18N.T ("union_help_14"));
        // Stores the cooldown and its start in DataMgr so ShowCardInfo can work out the remaining
        // time when the panel is reopened.
        DataMgr.Instance.Magic_help_time = 28800;
        DataMgr.Instance.Magic_GameRunTime = Time.time;
        time_count = 28800;
        m_Help.enabled = false;
        m_Help.defaultColor = Color.black;
        InvokeRepeating("updateHelpTime", 0f, 1f);
    }

    void OnUpGradeCard0(GameObject g)
    {
        // Upgrade path: button0 only switches to page 2, and the request is sent later by button1.
        if (info.card_State > 0)
        {
            m_Upgrade_Model = 2;
            Init_Page2_Info();
        }
        else
        {
            // Unlock path: button0 is disabled before the request goes out and stays disabled
            // until a later unlock-path refresh in Update_Page1_Info sets it again.
            m_btn_Upgrade0.isEnabled = false;
            OnUpGradeCard1(gameObject);
        }

    }

    void OnUpGradeCard1(GameObject g)
    {
        if (isMax_Level)
        {
            // At max level button1 only closes the panel.
            OnClosePanel(gameObject);
            return;
        }
        // This cancels only a pending start of the ping-pong loop; a loop already running
        // continues until ShowUpgradeEffect calls iTween.Stop.
        CancelInvoke("pingpongTransform");
        // If requirements are unmet, nothing is sent and the button stays enabled. After a send,
        // button1 stays disabled until Init_Page2_Info or Update_Page2_info re-evaluates it.
        if (isComfirm_Up)
        {
            if (info.card_State > 0)
            {
                NetMgr.Instance.UINetMagicMsg.SendMagic_Skill_UpgradeRequest(info.id);
            }
            else
            {
                NetMgr.Instance.UINetMagicMsg.SendMagic_Skill_UnlockRequest(info.id);
            }
            m_btn_Upgrade1.isEnabled = false;
        }
    }

    void ShowUpgradeEffect(CoreEvent<MagicCard> e)
    {
        // Reply data keeps the original source object, so OnClosePanel can still tween the clone
        // back to it.
        e.Data.go = info.go;
        info = e.Data;
        // Stopping tweens freezes the clone, so the effect is placed where the card now rests.
        iTween.Stop(m_card);
        ShowEffect();
        m_card_state=info.card_State;
    }

    void pingpongTransform()
    {
        Hashtable m_hash = new Hashtable();
        m_hash.Add("easeType", iTween.EaseType.linear);
        m_hash.Add("loopType", "pingPong");
        m_hash.Add("time", 4f);
        m_hash.Add("position", postarget1.position);
        iTween.MoveTo(m_card, m_hash);
    }

    void Remove_Lock_bg()
    {
        m_card.transform.FindChild("spr_Lock_bg").gameObject.SetActive(false);
    }

	private void ShowEffect()
    {
        // Upgrade branch: touch is blocked for 1.8 s, matching the Updata_Page delay, while the
        // effect plays at the card's position.
        if (m_card_state>0)
        {
            UIMgr.Instance.BlockingScreenTouch(1.8f);
            m_Upgrade_Effect.transform.position = m_card.transform.position;
            m_Upgrade_Effect.SetActive(true);
            Invoke("Updata_Page", 1.8f);
        }
        else
        {
            UIMgr.Instance.BlockingScreenTouch(3.6f);
            // Unlock branch: the grid starts rotating, and after 1.5 s the unlock effect is
            // attached to the card and its lock sprite hidden.
            m_cardGrid.GetComponent<TweenRotation>().enabled = true;
            TimerMgr.Instance.AddTimer(() =>
            {
                // Returns false in both paths; a null effect means the panel was disposed before
                // the timer fired.
                if (m_Unlock_Effect == null)
                    return false;
                // Attaches the effect under the card at scale 1.6 and local offset (15, 63, 0).
                UIUsefulTool.SetGridChild(m_Unlock_Effect, m_card.transform, 1.6f, new Vector3(15f, 63f, 0f), true);
                m_Unlock_Effect.transform.FindChild("FX_break").SetMaterialRenderQueue_Sort(2);
                m_card.transform.FindChild("spr_Lock").gameObject.SetActive(false);
                return false;
            },1.5f,0,0);

            // Sequence: Guide at 3.4 s, touch unblocked and lock background removed at 3.6 s, then
            // Updata_Page at 3.8 s.
            Invoke("Updata_Page", 3.8f);
            Invoke("Remove_Lock_bg", 3.6f);
            Invoke("Guide", 3.4f);
        }
    }

    void Set_m_Upgrade_Effect_RedQ()
    {
         // Draws the effect two render-queue slots above the sprite on btn_Close, with guang0
         // forced to queue 4500.
         m_Upgrade_Effect.transform.SetMaterialRenderQueue(m_spr_bg.drawCall.renderQueue + 2);
         m_Upgrade_Effect.transform.FindChild("guang0").SetMaterialRenderQueue(4500);
         // The effect stays hidden until ShowEffect activates it.
         m_Upgrade_Effect.SetActive(false);
    }

    void OnClosePanel(GameObject g)
    {
        m_LevelUp_Panel.SetActive(false);
        m_Update_info.SetActive(false);
        m_btn_Upgrade0.gameObject.SetActive(false);
        m_btn_Upgrade1.gameObject.SetActive(false);
        m_Help.gameObject.SetActive(false);
        m_btn_Close.gameObject.SetActive(false);

        // Unlike OnUpGradeCard1, this cancels every pending Invoke, including the help countdown
        // and any scheduled page refresh.
        CancelInvoke();

        iTween.ScaleTo(m_card, new Vector3(0.32f, 0.32f, 1f), 0.3f);
        // Unity's object truth test fails for a destroyed source card; in that case the clone only
        // shrinks in place.
        if (info.go)
            iTween.MoveTo(m_card, info.go.transform.position, 0.3f);

        // Delayed by 0.3 s to match the shrink and move tweens.
        Invoke("ClosePage", 0.3f);
    }
    void ClosePage()
    {
        // Cleared so the next fillContent builds the panel again.
        isOpend = false;
        Close();
    }
}
