/*
 * Runs a Unity UI panel for playing magic cards from the current castle against the target
 * described by the Castle_Magic_info passed in as m_Data. Open loads the panel asset, and
 * fillContent then builds everything in order: the title, the target's visible buffs, a copy of
 * the player's own buff view, and the card row. Each card gets a play type from range,
 * target-rule, cost and strength checks, and the cards are animated into evenly spaced slots.
 * Event handlers react to skill success or failure, card returns and card-info requests, and every
 * close path runs through OnClosePanel.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class UIMagicPlay : UIBase
{
    /// <summary>
    /// Asset name requested from the "ui.ab" bundle in Open.
    /// </summary>
    private readonly string UIAssetName = "MagicPlayUI";
	/// <summary>
	/// Set from m_Data in fillContent before any Init step runs, because every Init method reads
	/// it; it is nulled in Dispose.
	/// </summary>
	private Castle_Magic_info mDetail_info = null;
    /// <summary>
    /// Index into mKeepinfolist of the entry found by Init_Address; GoToWildLand_Targert reads it.
    /// It stays 0 when no entry matches.
    /// </summary>
    private int m_num = 0;

    private Transform m_CardGrid;
    private GameObject m_myCard;
    private GameObject m_Keep_Buff;
    private UIButton m_Btn_Linkaddress;
    private GameObject m_card_info;
    private UILabel m_lbl_Tar;
    private UILabel m_lbl_My;
    private TweenPosition m_TP_Bottom;
    private GameObject m_bar_item;
    private Transform m_Tar_BuffGrid;

    /// <summary>
    /// Set when the target is more than 10 grid steps away, which makes Judge_Skill_Play_Type
    /// return outside_targert for every card.
    /// </summary>
    private bool is_outoff_Tar = false;
    /// <summary>
    /// Snapshot of the castle's magic resource taken in InitReady and compared with each card's
    /// consumption.
    /// </summary>
    private int m_cur_Magic_count;

    /// <summary>
    /// Horizontal spacing between card slots, multiplied by Constants.Screen_Scale in InitFields.
    /// </summary>
    private float xOffset = 127f;
    /// <summary>
    /// Spawned cards in slot order: the list index decides the x slot, and each GameObject name is
    /// its card key, which ResetCardPosition parses back.
    /// </summary>
    private List<GameObject> m_cards = new List<GameObject>();


    public UIMagicPlay()
    { }

    /// <summary>
    /// The base call runs first, then the panel asset is requested asynchronously and delivered to
    /// onLoadRes.
    /// </summary>
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);


        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    /// <summary>
    /// Five handlers are registered here; removeEventListener must remove exactly the same type and
    /// handler pairs.
    /// </summary>
    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<Buffinfo>(ECoreEventType.EID_ReleaseSkill_Success, ReleaseSkill_Success);
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_ReleaseSkill_fail, ReleaseSkill_fail);
        EventMgr.Instance.AddEventListener<uint>(ECoreEventType.EID_ResetCardPosition, ResetCardPosition);
        EventMgr.Instance.AddEventListener<MagicCard>(ECoreEventType.EID_Show_Card_info, Show_Card_info);
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_MagicPaly_Close, Event_CloseUI);
    }

    /// <summary>
    /// mDetail_info must be assigned before InitFields, since Init reads it throughout. Afterwards
    /// a buff-info request is sent for the current castle and both magic tip values are reset to 0.
    /// </summary>
    protected override void fillContent()
    {        
        mDetail_info = m_Data as Castle_Magic_info;
        KindomSceneMgr.Instance.Show_Buff_line(mDetail_info.mKeepinfolist);
        InitFields();
        // The request uses the current castle guid with the arguments 0 and 1.
        NetMgr.Instance.UINetCastleMsg.Send_Get_BuffInfo_Request(DataMgr.CCastleGuid, 0, 1);
        DataMgr.Instance.TipsDataMgr.Set_magic_Power(0);
        DataMgr.Instance.TipsDataMgr.Set_magic_Ready(0);
    }

    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
		EventMgr.Instance.RemoveEventListener<Buffinfo>(ECoreEventType.EID_ReleaseSkill_Success, ReleaseSkill_Success);
		EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_ReleaseSkill_fail, ReleaseSkill_fail);
		EventMgr.Instance.RemoveEventListener<uint>(ECoreEventType.EID_ResetCardPosition, ResetCardPosition);
		EventMgr.Instance.RemoveEventListener<MagicCard>(ECoreEventType.EID_Show_Card_info, Show_Card_info);
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_MagicPaly_Close, Event_CloseUI);
    }

    /// <summary>
    /// Runs Show_Hide_Page(false) once content is built; Dispose reverses it with
    /// Show_Hide_Page(true).
    /// </summary>
    protected override void afterFillContent()
    {
        Show_Hide_Page(false);
    }

    /// <summary>
    /// Restores the other pages and dispatches a quest update event. It also clears the net layer's
    /// target castle id before dropping references and calling base.Dispose.
    /// </summary>
    public override void Dispose()
    {
        Show_Hide_Page(true);
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_QUEST_UPDATE_WEIGH, true));
        NetMgr.Instance.UINetMagicMsg.magic_targert_castleID = 0;
        mDetail_info = null;
        m_cards = null;
        m_CardGrid = null;
        m_myCard = null;
        m_Keep_Buff = null;
        m_Btn_Linkaddress = null;
        m_card_info = null;
        m_lbl_Tar = null;
        m_lbl_My = null;
        m_TP_Bottom = null;
        m_bar_item = null;
        m_Tar_BuffGrid = null;

        base.Dispose();
    }


    /// <summary>
    /// The children found here must exist before Init: Init_Tar_Buff clones m_bar_item into
    /// m_Tar_BuffGrid, and InitReady parents cards under m_myCard.
    /// </summary>
    private void InitFields()
    {

        xOffset *= Constants.Screen_Scale;
        m_Tar_BuffGrid = getChild("BuffGrid/ExpPanel/Grid_All");

        m_bar_item = getChild("BuffGrid/ExpPanel/BuffItem").gameObject;

        m_CardGrid = getChild("DesCard");// card bottom parent
		m_myCard = getChild("myCard").gameObject;
        Init();
    }

    /// <summary>
    /// The order matters: Init_Titel assigns m_card_info, m_Keep_Buff and m_TP_Bottom, and
    /// Init_Address inside it needs m_Keep_Buff. InitReady runs last and sets is_outoff_Tar before
    /// classifying any card.
    /// </summary>
    private void Init()
    {
        Init_Titel();
        Init_Tar_Buff();
        InitMyBuff();
        InitReady();
    }
    
    private void Init_Titel()
    {
        // The league sprite changes when the target's league counts as the player's own or the
        // user names match.
        if (DataMgr.Instance.Leagueid_Is_My(mDetail_info.league_id) || mDetail_info.user_name == DataMgr.Instance.UserData.UserName)
        {
            getChild("Title/spr_league").GetComponent<UISprite>().spriteName = "Btn_LianMengbangchu";
        }

        getChild("Title/lbl_userName").GetComponent<UILabel>().text = mDetail_info.user_name;
        getChild("Title/lbl_leagueName").GetComponent<UILabel>().text = mDetail_info.league_name;
        getChild("Title/lbl_level").GetComponent<UILabel>().text = "LV." + mDetail_info.magic_strength.ToString();

        m_TP_Bottom = getChild("Buttom").GetComponent<TweenPosition>();
        m_card_info = getChild("Buttom/Magic_Info").gameObject;

        m_lbl_Tar = m_card_info.transform.FindChild("lbl_Tar").GetComponent<UILabel>();
        m_lbl_My = m_card_info.transform.FindChild("lbl_My").GetComponent<UILabel>();
        
        getChild("Buttom/Magic_count/lbl_Num").GetComponent<UILabel>().text = DataMgr.Instance.GetCurCastleInfo().Res_magic.CurrentNum.ToString();
        m_Keep_Buff = getChild("Buttom/Buff_Keep").gameObject;

        Init_Address();

        // Bottom bar slide target, for example Screen_Scale 1 gives -475 and Screen_Scale 1.5
        // gives -475 + 188 * 0.5 / 2 = -428.
        float yoffset = -475 + 188 * (Constants.Screen_Scale - 1) / 2;
        m_TP_Bottom.to = new Vector3(0, yoffset, 0);
        m_TP_Bottom.enabled = true;

    }

    /// <summary>
    /// Two passes put buffs of type 1 ahead of type 2 in the grid. The last Init argument (false,
    /// then true) tells UIBuffShowItem which pass it came from. Judge_Show_Buff is called with
    /// Need_Judge_Type true, so each pass keeps only its own type.
    /// </summary>
    private void Init_Tar_Buff()
    {
        for (int i = 0; i < mDetail_info.bufflist.Count; i++)
        {
            if (Judge_Show_Buff(1, mDetail_info.bufflist[i],true))
            {
                GameObject item = Instantiate(m_bar_item) as GameObject;
                item.AddComponent<UIBuffShowItem>().Init(mDetail_info.bufflist[i].buff_id, mDetail_info.bufflist[i].left_time
                    , mDetail_info.bufflist[i].total_time, mDetail_info.bufflist[i].gameRunTime, false);
                UIUsefulTool.SetGridChild(item, m_Tar_BuffGrid,true);
            }
        }
        for (int i = 0; i < mDetail_info.bufflist.Count; i++)
        {
            if (Judge_Show_Buff(2, mDetail_info.bufflist[i], true))
            {
                GameObject item = Instantiate(m_bar_item) as GameObject;
                item.AddComponent<UIBuffShowItem>().Init(mDetail_info.bufflist[i].buff_id, mDetail_info.bufflist[i].left_time
                    , mDetail_info.bufflist[i].total_time, mDetail_info.bufflist[i].gameRunTime, true);
                UIUsefulTool.SetGridChild(item, m_Tar_BuffGrid, true);
            }
        }
        
        // The grid stays hidden and is repositioned one second later by Update_Buff_Pos, after the
        // cloned items have been parented.
        m_Tar_BuffGrid.gameObject.SetActive(false);
        Invoke("Update_Buff_Pos", 1);
    }

    private void Update_Buff_Pos()
    {
        m_Tar_BuffGrid.gameObject.SetActive(true);
        m_Tar_BuffGrid.GetComponent<UIGrid>().Reposition();
        m_Tar_BuffGrid.GetComponent<UIGrid>().enabled = true;
    }

    /// <summary>
    /// Clones the main menu's buff_View and parents the copy under my_BuffItem, so the player's own
    /// buffs appear on this panel.
    /// </summary>
    private void InitMyBuff()
    {
        GameObject instance = Instantiate(UIMgr.Instance.Root.FindChild("UIMainMenu/Top/buff_View").gameObject) as GameObject;
        UIUsefulTool.SetGridChild(instance, getChild("my_BuffItem"), true);
    }
	
    private void InitReady()
    {
        // Targets more than 10 steps from the current castle mark every card as out of range.
        if (TargetInCasting() > 10)
        {
            is_outoff_Tar = true;
        }
        m_cur_Magic_count = (int)DataMgr.Instance.GetCurCastleInfo().Res_magic.CurrentNum;

		// During a non-drama guide step, the guide card id is taken from the text after the last
		// '/' in click_region, so "a/b/10005" gives 10005. It stays -1 when there is no slash or
		// the text does not parse.
		int guideCardId = -1;
		if (!GuideDramaMgr.IsGuideDramaing && GuideMgr.Instance.IsGuideing)
		{
			var data = ConfigMgr.Instance.getLine(GuideMgr.Instance.CurrentGuideID, "player_guide");
			if (data != null && data.ContainsKey("click_region"))
			{
				var s = data["click_region"];
				var idx = s.LastIndexOf('/');
				if (idx == -1)
					guideCardId = -1;
                else
                {
                    if (!int.TryParse(s.Substring(idx + 1), out guideCardId))
                        guideCardId = -1;
                }
			}
		}

        if (DataMgr.Instance.Dic_City_MagicInfo.ContainsKey(DataMgr.CCastleGuid))
        {
            foreach (var pair in DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards)
            {
                // Key 0 and cards that fail Judge_Card_State for state 3 are skipped.
                if (pair.Key == 0 || !DataMgr.Instance.Judge_Card_State(DataMgr.CCastleGuid,pair.Key, 3))
                {
                    continue;
                }
                MagicCard card = pair.Value;
                card.magicplay_Type = Judge_Skill_Play_Type(pair.Key, card.level);

                GameObject go = Instantiate(KindomSceneMgr.Instance.mCardsItem, transform.position, transform.rotation) as GameObject;
                // While a guide runs, only the guide's card becomes draggable, and the others get
                // a plain UICardsItem with HighBox hidden. Outside a guide, every card is
                // draggable.
                if (card.id == guideCardId || !GuideMgr.Instance.IsGuideing)
                {
                    go.AddComponent<UICardsDragItem>().Init(card, m_CardGrid);
                }
                else
                {
                    var highBox = go.transform.FindChild("HighBox");
                    if (highBox)
                        highBox.gameObject.SetActive(false);
                    go.AddComponent<UICardsItem>().Init(card);
                }
                
                Destroy(go.GetComponent<UIScrollView>());
                // Naming the card after its key lets ResetCardPosition find it from an event id.
                go.name = pair.Key.ToString();
                // Cards start small, offset by 600 on x and tilted; UpdateShow later moves and
                // rotates them into their slots.
                UIUsefulTool.SetGridChild(go, m_myCard.transform, 0.25f * Constants.Screen_Scale, new Vector3(600, 0, 0), Quaternion.Euler(20, 0, 25), true);
                m_cards.Add(go);
            }
        }

        if (m_cards.Count > 0)
        {
            // Touch is blocked long enough to cover the deal-in, for example 3 cards give 0.5 +
            // 0.6 = 1.1 s, against UpdateShow's 0.4 + 3 × 0.2 = 1.0 s.
            UIMgr.Instance.BlockingScreenTouch(0.5f + 0.2f * m_cards.Count);
        }
        StartCoroutine(UpdateShow(0.2f));
    }

    /// <summary>
    /// Sends back to its slot only the card whose name equals the event id, using the same slot
    /// formula as UpdateShow and ResetShow.
    /// </summary>
    private void ResetCardPosition(CoreEvent<uint> id)
    {
        for (int i = 0; i < m_cards.Count; i++)
        {
            if (int.Parse(m_cards[i].name) == id.Data)
            {
                // Slot index 2 sits at m_myCard's position; index 0 is two spacings to the left,
                // and so on.
                Vector3 toPosition = m_myCard.transform.position + new Vector3(xOffset * (i - 2), 0, 0) * 0.001757469f;
                iTween.MoveTo(m_cards[i], toPosition, 0.5f);
            }
        }
    }

    /// <summary>
    /// Records the new buff locally, hides the card area and closes the panel one second later.
    /// </summary>
    private void ReleaseSkill_Success(CoreEvent<Buffinfo> info)
    {
        mDetail_info.bufflist.Add(info.Data);
        Invoke("CloseUI", 1);
        Hide_Card();
    }

    /// <summary>
    /// Any failure brings every card back to its slot.
    /// </summary>
    private void ReleaseSkill_fail(CoreEvent<bool> info)
    {
        ResetShow();
    }

    /// <summary>
    /// A card id of 0 hides the info panel. Otherwise the target line shows the target's level for
    /// that skill (0 if it has none) and its magic strength. The own line shows the skill entry and
    /// the current castle's magic level, with a coloured note added for weak or no-effect cards.
    /// </summary>
    private void Show_Card_info(CoreEvent<MagicCard> info)
    {
        if (info.Data.id == 0)
        {
            m_card_info.SetActive(false);
            return;
        }
        m_card_info.SetActive(true);
        if (mDetail_info.skill_list.ContainsKey(info.Data.id))
        {
            m_lbl_Tar.text = string.Format(I18N.T("magic_name_7"), mDetail_info.skill_list[info.Data.id], mDetail_info.magic_strength);
        }
        else
        {
            m_lbl_Tar.text = string.Format(I18N.T("magic_name_7"), 0, mDetail_info.magic_strength);
        }
        string str = string.Format(I18N.T("magic_name_6"), DataMgr.Instance.Dic_MagicSkill_Info[info.Data.id], DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].magic_level);
        if (info.Data.magicplay_Type == Magic_play_type.magic_Weak)
        {
            string shanShuo = string.Format("[66CBC8]{0}[-]", I18N.T("magic_name_8"));
            m_lbl_My.text = string.Format("[B39075]{0}[-] ({1})", str, shanShuo);
        }
        else if (info.Data.magicplay_Type == Magic_play_type.no_Effect)
        {
            string noEffect = string.Format("[FF3A3A]{0}[-]", I18N.T("magic_name_9"));
            m_lbl_My.text = string.Format("[B39075]{0}[-] ({1})", str, noEffect);
        }
        else
        {
            m_lbl_My.text = string.Format("[B39075]{0}[-]", str);
        }
    }

    /// <summary>
    /// Uses the first keep entry whose source coordinates equal the current castle. It shows the
    /// keep-buff block with a clickable link to that entry's target coordinates and stores the
    /// index in m_num.
    /// </summary>
    private void Init_Address()
    {
        for (int i = 0; i < mDetail_info.mKeepinfolist.Count; i++)
        {
            if (mDetail_info.mKeepinfolist[i].magic_from_x == DataMgr.Instance.GetCurCastleInfo().PosX && mDetail_info.mKeepinfolist[i].magic_from_y == DataMgr.Instance.GetCurCastleInfo().PosY)
            {
                m_num = i;
                m_Keep_Buff.SetActive(true);
                string xy = string.Format("[0A28B6]{0}[-]", "X:" + mDetail_info.mKeepinfolist[i].magic_targert_x.ToString() + " Y:" + mDetail_info.mKeepinfolist[i].magic_targert_y.ToString());
                m_Btn_Linkaddress = m_Keep_Buff.GetComponentInChildren<UIButton>();
                m_Btn_Linkaddress.transform.GetComponent<UILabel>().text = string.Format("[FFD695]{0}{1}[-]", I18N.T("magic_name_33"), xy);
                UIEventListener.Get(m_Btn_Linkaddress.gameObject).onClick = GoToWildLand_Targert;
                break;
            }
        }
    }

    /// <summary>
    /// Waits twice the step time, then tweens each card to its slot, pausing one step between
    /// cards. HighBox is only switched on after a card's pause. With no cards, the loop has nothing
    /// to move.
    /// </summary>
    private IEnumerator UpdateShow(float time)
    {
        if (m_cards.Count == 0)
            yield return null;

        yield return new WaitForSeconds(time * 2);
        float tween_time = 0.5f;
        Vector3 qua = new Vector3(0, 0, 0);
        for (int i = 0; i < m_cards.Count; i++)
        {
            Vector3 toPosition = m_myCard.transform.position + new Vector3(xOffset * (i - 2), 0, 0) * 0.001757469f;
            iTween.MoveTo(m_cards[i], toPosition, tween_time);
            iTween.RotateTo(m_cards[i], qua, tween_time);
            yield return new WaitForSeconds(time);

            Transform highBox = m_cards[i].transform.FindChild("HighBox");
            if (highBox)
            {
                highBox.gameObject.SetActive(true);
                highBox.transform.FindChild("Sprite2").gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Reactivates every card, resets drag cards to their static effect and tweens each one back to
    /// its slot, blocking touch for 0.8 s.
    /// </summary>
    private void ResetShow()
    {
        if (m_cards.Count == 0)
        {
            return;
        }         
        UIMgr.Instance.BlockingScreenTouch(0.8f);
        for (int i = 0; i < m_cards.Count; i++)
        {
            Vector3 toPosition = m_myCard.transform.position + new Vector3(xOffset * (i - 2), 0, 0) * 0.001757469f;
            m_cards[i].SetActive(true);
            UICardsDragItem dragItem = m_cards[i].GetComponent<UICardsDragItem>();
            if (dragItem != null)
                dragItem.Set_Show_Effect_Static();
            iTween.MoveTo(m_cards[i], toPosition, 0.5f);
        }
    }

	/// <summary>
	/// Returns false for expired buffs, where the time since gameRunTime exceeds left_time. It
	/// writes buff_Type into info as a side effect. A type mismatch only rejects the buff when
	/// Need_Judge_Type is true. seetype 1 shows to all. seetype 2 needs the buff to come from the
	/// current castle or the target point to belong to the player. seetype 3 needs the target to be
	/// the player or to share the player's nonzero league. seetype 4 needs the target to be the
	/// player. Any other value hides the buff.
	/// </summary>
	private bool Judge_Show_Buff(int buff_Debuff, Buffinfo info, bool Need_Judge_Type)
	{
		bool IsShow = false;
        if (Time.time - info.gameRunTime > info.left_time)
        {
            return false;
        }
		info.buff_Type = int.Parse(FGetTableValue.Get_Buff_Effect_Str(info.buff_id, "type"));
		if (info.buff_Type != buff_Debuff)
		{
			if (Need_Judge_Type)
			{
				return false;
			}
		}
		int seetype = int.Parse(FGetTableValue.Get_Buff_Effect_Str(info.buff_id, "seetype"));
		switch (seetype)
		{
		case 1:
			IsShow = true;
			break;
		case 2:
			if (info.buff_from_id == DataMgr.CCastleGuid
			    || DataMgr.Instance.CSPointInfo.userID == DataMgr.Instance.UserData.UserID)
			{
				IsShow = true;
			}
			else
			{
				IsShow = false;
			}
			break;
		case 3:
			if (DataMgr.Instance.CSPointInfo.userID == DataMgr.Instance.UserData.UserID
			    || (DataMgr.Instance.CSPointInfo.league_id != 0 && DataMgr.Instance.CSPointInfo.league_id == DataMgr.Instance.LeagueData.SelfLeagueID))
			{
				IsShow = true;
			}
			else
			{
				IsShow = false;
			}
			break;
		case 4:
			if (DataMgr.Instance.CSPointInfo.userID == DataMgr.Instance.UserData.UserID)
			{
				IsShow = true;
			}
			else
			{
				IsShow = false;
			}
			break;
		}
		return IsShow;
	}

    /// <summary>
    /// The checks run in priority order: range or id 10029, then the table's target rule, then
    /// magic cost, then, for type 2 only, the strength gap. Rule 1 requires the target to be the
    /// player. Rule 2 requires the player's league but not the player. Rule 3 requires neither.
    /// Rule 4 requires either. Other target values pass.
    /// </summary>
    private Magic_play_type Judge_Skill_Play_Type(uint id, int skillLevel)
    {
        if (is_outoff_Tar || id == 10029)
        {
            return Magic_play_type.outside_targert;
        }
        int goal = int.Parse(FGetTableValue.Get_Buff_Effect_Str(id, "target"));
        int BuffDebuff = int.Parse(FGetTableValue.Get_Buff_Effect_Str(id, "type"));
        switch (goal)
        {
            case 1:
                if (DataMgr.Instance.CSPointInfo.userID != DataMgr.Instance.UserData.UserID)
                {
                    return Magic_play_type.error_Targert;
                }
                break;
            case 2:
                if (!DataMgr.Instance.Leagueid_Is_My(DataMgr.Instance.CSPointInfo.league_id) || DataMgr.Instance.CSPointInfo.userID == DataMgr.Instance.UserData.UserID)
                {
                    return Magic_play_type.error_Targert;
                }
                break;
            case 3:
                if (DataMgr.Instance.CSPointInfo.userID == DataMgr.Instance.UserData.UserID || DataMgr.Instance.Leagueid_Is_My(DataMgr.Instance.CSPointInfo.league_id))
                {
                    return Magic_play_type.error_Targert;
                }
                break;
            case 4:
                if (DataMgr.Instance.CSPointInfo.userID != DataMgr.Instance.UserData.UserID && !DataMgr.Instance.Leagueid_Is_My(DataMgr.Instance.CSPointInfo.league_id))
                {
                    return Magic_play_type.error_Targert;
                }
                break;
        }
        // The consumption row key is id * 1000 + level, for example id 10005 at level 3 reads row
        // 10005003.
        if (m_cur_Magic_count < int.Parse(ConfigMgr.Instance.getValue((int)id * 1000 + skillLevel, "consumption", "magic_exp")))
        {
            return Magic_play_type.noEnough_Magic;
        }
        if (BuffDebuff == 2)
        {
            int level = 0;
            if (mDetail_info.skill_list.Count > 0 && mDetail_info.skill_list.ContainsKey(id))
            {
                level = mDetail_info.skill_list[id];
            }
            // The gap is the target's strength plus its level in this skill, minus the castle's
            // magic level plus the card level. For example 12 + 2 - (6 + 3) = 5 is weak, 10 or
            // more has no effect, and below 5 stays normal.
            if (mDetail_info.magic_strength + level - (DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].magic_level + skillLevel) >= 5
                && mDetail_info.magic_strength + level - (DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].magic_level + skillLevel) < 10)
            {
                return Magic_play_type.magic_Weak;
            }
            if (mDetail_info.magic_strength + level - (DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].magic_level + skillLevel) >= 10)
            {
                return Magic_play_type.no_Effect;
            }
        }
        return Magic_play_type.normal;
    }


	/// <summary>
	/// Returns the step distance between the target grid cell and the current castle, 0 for the
	/// same cell. Within |dX| column steps, Y can range from das to asd, with odd column offsets
	/// shifting by X's parity. Steps outside that range are added. Example: X=4, Y=10, X1=6, Y1=15
	/// gives asd 11, das 9, so the result is 15 - 11 + 2 = 6.
	/// </summary>
	private int TargetInCasting()
	{
		if (DataMgr.Instance.CSPointInfo.GridX == DataMgr.Instance.GetCurCastleInfo().PosX
		    && DataMgr.Instance.CSPointInfo.GridY == DataMgr.Instance.GetCurCastleInfo().PosY)
		{
			return 0;
		}
		
		int X = DataMgr.Instance.CSPointInfo.GridX;
		int Y = DataMgr.Instance.CSPointInfo.GridY;
		int X1 = DataMgr.Instance.GetCurCastleInfo().PosX;
		int Y1 = DataMgr.Instance.GetCurCastleInfo().PosY;
		int asd = 0;
		int das = 0;
		if (X == X1)
		{
			return Mathf.Abs(Y - Y1);
		}
		else
		{
			if ((X - X1) % 2 == 0)
			{
				asd = Y + Mathf.Abs(X - X1) / 2;
				das = Y - Mathf.Abs(X - X1) / 2;
			}
			else if ((X % 2) == 0)
			{
				asd = Y + (Mathf.Abs(X - X1) - 1) / 2;
				das = Y - (Mathf.Abs(X - X1) + 1) / 2;
			}
			else
			{
				asd = Y + (Mathf.Abs(X - X1) + 1) / 2;
				das = Y - (Mathf.Abs(X - X1) - 1) / 2;
			}
			if (Y1 > asd)
			{
				return Y1 - asd + Mathf.Abs(X - X1);
			}
			else if(Y1 < das)
			{
				return das - Y1 + Mathf.Abs(X - X1);
			}
			else
			{
				return Mathf.Abs(X - X1);
			}
		}
	}

    /// <summary>
    /// Travels to the target coordinates of the keep entry chosen in Init_Address.
    /// </summary>
    private void GoToWildLand_Targert(GameObject go)
    {
        GoToWildLand(DataMgr.CKingID, mDetail_info.mKeepinfolist[m_num].magic_targert_x, mDetail_info.mKeepinfolist[m_num].magic_targert_y);
    }

    /// <summary>
    /// Navigates first, then closes through the common close path.
    /// </summary>
    private void GoToWildLand(uint kid, int x, int y)
    {
        UnityEngineExtends.Click_Btn_GotoTar(kid, x, y, true);
        OnClosePanel(base.gameObject);
    }

    private void CloseUI()
    {
        OnClosePanel(base.gameObject);
    }

    private void Event_CloseUI(CoreEvent<bool> e)
	{
		OnClosePanel(base.gameObject);
	}

    /// <summary>
    /// Every close goes through here. It removes the casting-distance effect and the buff line
    /// drawn in fillContent, and hides the scene UI effect before Close.
    /// </summary>
    private void OnClosePanel(GameObject go)
    {
        KindomSceneMgr.Instance.Remove_SkillCasting_distance_effect();
        KindomSceneMgr.Instance.Delete_Show_Buff_line();
        KindomSceneMgr.Instance.mUI_effect[KindomSceneMgr.Instance.AssetName9].SetActive(false);
        Close();
    }

    /// <summary>
    /// Hides the bottom bar, the card row and the title, leaving the scene visible until CloseUI
    /// fires.
    /// </summary>
    private void Hide_Card()
    {
		getChild("Buttom").gameObject.SetActive(false);
        m_myCard.SetActive(false);
		getChild("Title").gameObject.SetActive(false);
    }

    /// <summary>
    /// true shows the kingdom page and calls Offset on the main menu with false. false calls Offset
    /// on the kingdom page and on the main menu with true.
    /// </summary>
    private void Show_Hide_Page(bool _isShow)
    {
        if (_isShow)
        {
            UIMgr.Instance.Show(EUIPage.UI_Kingdom);
            UIMgr.Instance.Offset(EUIPage.UI_MainMenu, false);
        }
        else
        {
            UIMgr.Instance.Offset(EUIPage.UI_Kingdom);
            UIMgr.Instance.Offset(EUIPage.UI_MainMenu, true);
        }
    }
}
