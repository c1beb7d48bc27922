/*
 * Shows a ranking list window for the RankingDatas object passed in when it opens. When the base
 * class calls fillContent, OnInit reads that data and sets the window title and the score column
 * header. It then fills the viewer's own rank row and builds the list rows. CreateItem clones a
 * template row up to 13 times under a grid, and a UIWrapContent refills recycled rows through the
 * same FillRankingData as you scroll. Header text, row visuals and the own-rank wording all branch
 * on rankingType. For RankType.None they also branch on RankingDataMgr.Instance.SelectOrederType,
 * which is read when the window fills and does not come from the passed data.
 */
using System.Collections.Generic;
using DG.Tweening;
using proto;
using proto.new_message;
using UnityEngine;

public class UIRankingDetails : UIBase
{
    /// <summary>
    /// Template row that CreateItem clones for each initially created row; the template itself is
    /// never filled.
    /// </summary>
    private Transform item;
	/// <summary>
	/// Press target under the own-rank header that shows a tip through ShowTip; CreateTitle hides
	/// this same path for world boss rankings.
	/// </summary>
	private Transform iconQ;
    private UIGrid itemGrid;
    /// <summary>
    /// Wrap component on the grid object; it recycles row objects while scrolling and fills them
    /// through onInitializeItem.
    /// </summary>
    private UIWrapContent m_UIWrap_tab;
    /// <summary>
    /// Set from m_Data in OnInit; holds the row list, the viewer's rank and the ranking type that
    /// every fill method reads.
    /// </summary>
    private RankingDatas rankingDatas;
    private UILabel myNum;
    readonly string UIAssetName = "Rankingsub_interface";
    public UIRankingDetails()
    {

    }


    /// <summary>
    /// Requests the window asset from the "ui.ab" bundle after the base open, passing onLoadRes as
    /// the load callback.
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

    protected override void addEventListener()
    {
    }

    /// <summary>
    /// All setup lives in OnInit; the other lifecycle hooks here are empty.
    /// </summary>
    protected override void fillContent()
    {
        OnInit();
    }

    protected override void handleLanguage()
    {
        
    }

    protected override void removeEventListener()
    {
         
    }

    protected override void afterFillContent()
    {
         
    }

    /// <summary>
    /// Only defers to the base class; the cached widget fields are not cleared here.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }

    /// <summary>
    /// Order matters: rankingDatas must be assigned before CreateTitle, ShowMyTitle and CreateItem
    /// read it, and myNum, item and itemGrid must be looked up before ShowMyTitle and CreateItem
    /// use them.
    /// </summary>
    private void OnInit()
    {
        rankingDatas = (RankingDatas)m_Data;

        // The handler is bound by method name, so renaming CloseWindow would silently unbind the
        // button.
        UIButton btn_close = this.getElement<UIButton>("Top/BuildFin/Btn_Return");
        setButtonClickEvent(btn_close, this, "CloseWindow");
		iconQ = getChild ("Top/Top_my/Icon?");
        UILabel lblTitle = this.getElement<UILabel>("Top/BuildFin/lbl_Title");
        lblTitle.text = CreateTitle();
        item = this.getElement<Transform>("Mid/Darg_Panel/Item");
        itemGrid = this.getElement<UIGrid>("Mid/Darg_Panel/Panel/Grid");
        myNum = this.getElement<UILabel>("Top/Top_my/Lbl_num");
        UILabel lblname = this.getElement<UILabel>("Top/Title/Lbl_name");
        lblname.text = I18N.T("hero_attribute_6");
        m_UIWrap_tab = itemGrid.GetComponent<UIWrapContent>();
        ShowMyTitle();
        CreateItem();


		// ShowTip is called on both press and release and forwards the pressed flag to the tip.
		setButtonPressEvent (iconQ.gameObject, ShowTip);

    }



    /// <summary>
    /// 关闭当前窗口，返回上一界面
    /// </summary>
    private void CloseWindow()
	{
		// Raises the world boss model event before closing, whatever rankingType was shown.
		EventSysteam.Raise_OnShowWorldBossModel();
        Close();
    }

	private void ShowTip(GameObject go, bool pressed)
	{
		// The tip is placed at the fixed position (119, 445), not next to the icon.
		UIMgr.Instance.ExplainTips(I18N.T("rank_24"), pressed, new Vector2(119, 445), false);
	}
    /// <summary>
    /// 创建排行信息列表
    /// </summary>
    private void CreateItem()
    {
        //13 人加载
        int loadCount = 13;
        if (rankingDatas.rankingDatas.Count <= 13)
        {
            loadCount = rankingDatas.rankingDatas.Count;
        }
        for (var i = 0; i < loadCount; i++)
        {
            var itemModle = Object.Instantiate(item.gameObject) as GameObject;
            // A failed cast skips that index but keeps counting, so the rank numbering of later
            // rows is unchanged.
            if (itemModle == null)
            {
                continue;
            }
            itemModle.name = (i+1).ToString();
            // Passing false keeps the clone's local transform so the grid, not world position,
            // decides its placement.
            itemModle.transform.SetParent(itemGrid.transform, false); 
            FillRankingData(itemModle, rankingDatas.rankingDatas[i], i + 1);
        }
        itemGrid.Reposition();
        // The callback's second argument is used directly as the list index, and the rank shown is
        // that index plus one.
        m_UIWrap_tab.onInitializeItem = ((o, index, lastIndex) =>
        {
            FillRankingData(o, rankingDatas.rankingDatas[index], index + 1);
        });
        m_UIWrap_tab.ReStart();
        // cellHeight is copied from the grid so recycled rows use the same spacing as the initial
        // layout.
        m_UIWrap_tab.cellHeight = itemGrid.cellHeight;
        m_UIWrap_tab.maxIndex = rankingDatas.rankingDatas.Count;
    }

    /// <summary>
    /// Ranks 1 to 3 show the sprite "Ranking1" to "Ranking3" and hide the number; rank 4 and up
    /// show the number and hide the sprite. The text and sprite name are set either way. The score
    /// uses N0 grouping, so 1234567 shows as 1,234,567 under a comma-grouping culture.
    /// </summary>
    private void FillRankingData(GameObject itemModle, RankingData data,int rangking)
    {
        UILabel lbl_ranking = this.getElement<UILabel>(itemModle.transform, "ranking");
        UISprite spr_rankingIcon = this.getElement<UISprite>(itemModle.transform, "rankingIcon");
      
        lbl_ranking.gameObject.SetActive(rangking > 3);
        spr_rankingIcon.gameObject.SetActive(rangking <= 3);
        lbl_ranking.text = rangking.ToString();
        spr_rankingIcon.spriteName = string.Format("Ranking{0}",rangking);
        UILabel lbl_Lbl_num = this.getElement<UILabel>(itemModle.transform, "Lbl_num");
        lbl_Lbl_num.text = string.Format("{0:N0}",data.scores);
        CreateMsg(itemModle, data);
    }

    /// <summary>
    /// Returns the window title and, as a side effect, sets the score column header. kill_monster,
    /// destroy_tribe, destroy_castle, fight_win and global_league_end get title rank_3 but leave
    /// the header unchanged. Any rankingType other than None or WorldBoss returns an empty title.
    /// </summary>
    private string CreateTitle()
    {
        UILabel lblscroblTitle = this.getElement<UILabel>("Top/Title/Lbl_power");
        string title = string.Empty;
        if (rankingDatas.rankingType == RankType.None)
        {
            OrederType type = RankingDataMgr.Instance.SelectOrederType;
            switch (type)
            {
                case OrederType.oreder_type_player_power:
                    title = I18N.T("rank_3");
                    lblscroblTitle.text = I18N.T("rank_18");
                    break;
                case OrederType.oreder_type_hero_level:
                    title = I18N.T("rank_5");
                    lblscroblTitle.text = I18N.T("rank_20");
                    break;
                case OrederType.oreder_type_castle_level:
                    title = I18N.T("rank_4");
                    lblscroblTitle.text = I18N.T("rank_19");
                    break;
                case OrederType.oreder_type_league_power:
                    title = I18N.T("rank_8");
                    lblscroblTitle.text = I18N.T("rank_22");
                    break;
                case OrederType.oreder_type_league_level:
                    title = I18N.T("rank_9");
                    lblscroblTitle.text = I18N.T("rank_23");
                    break;
                case OrederType.oreder_type_kill_enemy:
                    title = I18N.T("rank_6");
                    lblscroblTitle.text = I18N.T("rank_21");
                    break;
                case OrederType.oreder_type_league_kill_enemy:
                    title = I18N.T("rank_10");
                    lblscroblTitle.text = I18N.T("rank_21");
                    break;
                case OrederType.oreder_type_kill_monster:
                    title = I18N.T("rank_3");
                    break;
                case OrederType.oreder_type_destroy_tribe:
                    title = I18N.T("rank_3");
                    break;
                case OrederType.oreder_type_destroy_castle:
                    title = I18N.T("rank_3");
                    break;
                case OrederType.oreder_type_fight_win:
                    title = I18N.T("rank_3");
                    break;
                case OrederType.oreder_type_global_league_end:
                    title = I18N.T("rank_3");
                    break;
            }
        }
        else if (rankingDatas.rankingType == RankType.WorldBoss)
        {
            getChild("Top/Top_my/Icon?").gameObject.SetActive(false);
            title = I18N.T("world_boss_13");
            lblscroblTitle.text = I18N.T("world_boss_14");
        }
        return title;
    }

    /// <summary>
    /// Each row shows one of three visuals: a player portrait, a city icon or a league flag.
    /// Player-style names are "(tag)name" only when leagueName is non-empty. For example,
    /// leagueName "X", legueTag "ABC" and playerName "Bob" give "(ABC)Bob", and an empty leagueName
    /// gives "Bob".
    /// </summary>
    private void CreateMsg(GameObject itemModle,RankingData data)
    {
        UILabel lblscroblName = this.getElement<UILabel>(itemModle.transform, "Lbl_name");
        UILabel lblAlliance = this.getElement<UILabel>(itemModle.transform, "Lbl_Alliance");
        UISprite iconPecture = this.getElement<UISprite>(itemModle.transform, "Icon_pecture");
        UISprite iconCity = this.getElement<UISprite>(itemModle.transform, "Icon_city");
		Transform flag =  this.getElement<Transform>(itemModle.transform, "flag");

        if (rankingDatas.rankingType == RankType.None)
        {
            OrederType type = RankingDataMgr.Instance.SelectOrederType;
            switch (type)
            {
                case OrederType.oreder_type_player_power:
                case OrederType.oreder_type_kill_enemy:
                case OrederType.oreder_type_kill_monster:
                case OrederType.oreder_type_destroy_tribe:
                case OrederType.oreder_type_destroy_castle:
                case OrederType.oreder_type_fight_win:
                    iconCity.gameObject.SetActive(false);
					flag.gameObject.SetActive(false);
					iconPecture.gameObject.SetActive(true);
                    iconPecture.spriteName = "Plyer_Icon_B_01";
                    lblscroblName.text = string.Format("{0}{1}", string.IsNullOrEmpty(data.leagueName) ? string.Empty : string.Format("({0})", data.legueTag), data.playerName);
                    lblAlliance.text = string.Format(I18N.T("rank_11"), data.leagueName);
					lblAlliance.gameObject.SetActive(!string.IsNullOrEmpty(data.leagueName));
                    break;
                // Hero rows put the hero name in the main label and the owner's "(tag)name" in the
                // alliance label, the reverse of player rows.
                case OrederType.oreder_type_hero_level:
                    iconCity.gameObject.SetActive(false);
					flag.gameObject.SetActive(false);
					iconPecture.gameObject.SetActive(true);
                    iconPecture.spriteName = HeroMgr.Instance.ShowHeroIcon(data.playerIcon, 1);
                    lblAlliance.text = string.Format("{0}{1}", string.IsNullOrEmpty(data.leagueName) ? string.Empty : string.Format("({0})", data.legueTag), data.playerName);
                    lblscroblName.text = data.heroName;
                    break;
                // Castle rows show the city icon without changing its sprite, with the city name
                // as main text.
                case OrederType.oreder_type_castle_level:
                    iconCity.gameObject.SetActive(true);
					flag.gameObject.SetActive(false);
					iconPecture.gameObject.SetActive(false);
                    lblAlliance.text = string.Format("{0}{1}", string.IsNullOrEmpty(data.leagueName) ? string.Empty : string.Format("({0})", data.legueTag), data.playerName);
                    lblscroblName.text = data.cityName;
                    break;
                // League rows show the flag built from the row's flag data, the league name as
                // main text, and the player name formatted through rank_12.
                case OrederType.oreder_type_league_power:
                case OrederType.oreder_type_league_level:
                case OrederType.oreder_type_league_kill_enemy:
                case OrederType.oreder_type_global_league_end:
                    iconCity.gameObject.SetActive(false);
					flag.gameObject.SetActive(true);
					iconPecture.gameObject.SetActive(false);
					flag.GetComponentInChildren<LeagueFlag_Item>().InitFields(new LeagueFlagInfo(data.leagueFlagInfo),3300);
                    lblscroblName.text = data.leagueName;
                    lblAlliance.text = string.Format(I18N.T("rank_12"), data.playerName);
                    break;
            }
        }
        else if (rankingDatas.rankingType == RankType.WorldBoss)
        {
            iconCity.gameObject.SetActive(false);
			flag.gameObject.SetActive(false);
			iconPecture.gameObject.SetActive(true);
            iconPecture.spriteName = "Plyer_Icon_B_01";
            lblscroblName.text = string.Format("{0}{1}", string.IsNullOrEmpty(data.leagueName) ? string.Empty : string.Format("({0})", data.legueTag), data.playerName);
            lblAlliance.text = string.Format(I18N.T("rank_11"), data.leagueName);
			lblAlliance.gameObject.SetActive(!string.IsNullOrEmpty(data.leagueName));
        }
    }

    /// <summary>
    /// An unranked viewer (rank 0 or less) gets the number hidden and the label set to union_120;
    /// later cases may overwrite that text. For example, rank 0 with hero_level still ends as
    /// rank_14, and a league ranking with LeagueID 0 ends as rank_16 whatever the rank. A league
    /// member who is unranked keeps union_120, and WorldBoss always ends as rank_13.
    /// </summary>
    private void ShowMyTitle()
    {
        UILabel lblMyInfo = this.getElement<UILabel>("Top/Top_my/Lbl_des");
        lblMyInfo.gameObject.SetActive(true);
        myNum.text = rankingDatas.myRanking.ToString();
        if (rankingDatas.myRanking <= 0)
        {
            lblMyInfo.text = I18N.T("union_120"); //"未上榜";
        }
        myNum.gameObject.SetActive(rankingDatas.myRanking>0);
        if (rankingDatas.rankingType == RankType.None)
        {
            OrederType type = RankingDataMgr.Instance.SelectOrederType;
            switch (type)
            {
                case OrederType.oreder_type_player_power:
                case OrederType.oreder_type_kill_enemy:
                case OrederType.oreder_type_kill_monster:
                case OrederType.oreder_type_destroy_tribe:
                case OrederType.oreder_type_destroy_castle:
                case OrederType.oreder_type_fight_win:
                    if (rankingDatas.myRanking > 0)
                    {
                        lblMyInfo.text = I18N.T("rank_13"); //"当前玩家排名：";
                    }
                    break;
                case OrederType.oreder_type_hero_level:
                    lblMyInfo.text = I18N.T("rank_14"); //"当前玩家训练排名：";
                    break;
                case OrederType.oreder_type_castle_level:
                    if (rankingDatas.myRanking > 0)
                    {
                        lblMyInfo.text = I18N.T("rank_15"); //"当前霸主排名：";
                    }
                    break;
                case OrederType.oreder_type_league_power:
                case OrederType.oreder_type_league_level:
                case OrederType.oreder_type_league_kill_enemy:
                case OrederType.oreder_type_global_league_end:
                    if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueID > 0 && rankingDatas.myRanking > 0)
                    {
                        lblMyInfo.text = I18N.T("rank_17"); //"您所在联盟排名：";
                    }
                    if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueID <= 0)
                    {
                        lblMyInfo.text = I18N.T("rank_16"); //"您当前未加入联盟：";
                    }
                    break;
            }
        }
        else if (rankingDatas.rankingType == RankType.WorldBoss)
        {
            lblMyInfo.text = I18N.T("rank_13");
        }
    }
}
