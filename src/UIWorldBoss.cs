/*
 * A world boss window whose layout is driven by the shared
 * TickMgr.Instance.WorldBossStateResponse. fillContent binds the widgets, asks for the boss state
 * and calls SendRequest. SendRequest requests the ranking list, rebuilds the boss model and
 * rewards only when the boss id changes, and then lays out the widgets for the current state. A
 * server packet with protocol 4731 replaces the shared state: state 0 closes the window and its
 * child pages, and any other state runs SendRequest again. Update rewrites the countdown label
 * each frame for states 1 and 2.
 */
using System.Collections.Generic;
using UnityEngine;
using proto.new_message;

public class UIWorldBoss : UIBasic
{
    private UILabel lblTitle;
    private UILabel lblBossName;//boss名字

    private UILabel lblTime1;
    private UILabel lblTime2;

    private UILabel lblPos1, lblPos2;

    private UILabel lblRank, lblScore;

    private UILabel lblUnOpened;
    private UILabel lblTip;

    private Transform line;
    private Transform line2;

    private Transform Top;
    private Transform Bottom;
    private string world2;//距离攻打开始时间：

    private string world10;//距离结束时间：

    /// <summary>
    /// 用于播放场景动画的容器
    /// </summary>
    private Transform modelParent;

    private UISprite bg;

    private Transform _fx;

    /// <summary>
    /// Four parallel slots. Slot i shows the item named in config column "drop" + (i + 1) of the
    /// boss row.
    /// </summary>
    private UISprite[] reward = new UISprite[4];
    private UISprite[] rare = new UISprite[4];
    private UILabel[] cnt = new UILabel[4];
    private UISprite[] type = new UISprite[4];

    /// <summary>
    /// Created on the first ranking response and reused afterwards. ShowRank does nothing while it
    /// is still null.
    /// </summary>
    private RankingDatas _rankingDatas;
    /// <summary>
    /// Starts at 0, so the first SendRequest with a nonzero bossID builds the model and rewards. A
    /// bossID of 0 is never built.
    /// </summary>
    private int bossid = 0;

    void Awake()
    {
        UIAssetName = "World_Boss_UI";
    }

    private void CloseWindow()
    {
        // The same Offset pair that fillContent calls when the window opens, called again before
        // Close.
        UIMgr.Instance.Offset(EUIPage.UI_MainMenu);
        if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom)
        {
            UIMgr.Instance.Offset(EUIPage.UI_Kingdom);
        }
        Close();
    }

    /// <summary>
    /// 查看排名
    /// </summary>
    private void ShowRank()
    {
        if (TickMgr.Instance.WorldBossStateResponse == null)
        {
            return;
        }
        // State 1 is the countdown-to-start phase, the one that shows world2. No ranking is opened
        // then; a notice is shown instead.
        if (TickMgr.Instance.WorldBossStateResponse.state == 1)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("world_boss_15"));
            return;
        }
        if (_rankingDatas == null)
        {
            return;
        }
        // Hides the 3D model and effects before opening the ranking page. OnShowWorldBossModel,
        // raised through EventSysteam, shows them again.
        if (this.modelParent)
        {
            this.modelParent.gameObject.SetActive(false);
        }
        if (this._fx)
        {
            this._fx.gameObject.SetActive(false);
        }
        UIMgr.Instance.Open(EUIPage.UI_Ranking_Details, _rankingDatas);
    }

    private void OnShowWorldBossModel()
    {
        if (this.modelParent)
        {
            this.modelParent.gameObject.SetActive(true);
        }
        if (this._fx)
        {
            this._fx.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 查看规则
    /// </summary>
    private void ShowRule()
    {
        if (this.modelParent)
        {
            this.modelParent.gameObject.SetActive(false);
        }
        if (this._fx)
        {
            this._fx.gameObject.SetActive(false);
        }
        // Opens the shared popup with 3 as its data.
        UIMgr.Instance.Open(EUIPage.UI_monster_thatPOP, (int)3);
    }

    protected override void fillContent()
    {
        base.fillContent();

        // These lookups must happen before afterFillContent, which reads _fx and bg.
        this.modelParent = this.getChild("modelParent");

        this._fx = this.getChild("FX");

        this.bg = this.getElement<UISprite>("Bg");

        this.world2 = I18N.T("world_boss_2");
        this.world10 = I18N.T("world_boss_10");

        UIMgr.Instance.Offset(EUIPage.UI_MainMenu);

        if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom)
        {
            UIMgr.Instance.Offset(EUIPage.UI_Kingdom);
        }

        UIButton btn = this.getElement<UIButton>("Top_bg/Btn_Return");
        this.setButtonClickEvent(btn, this, "CloseWindow");

        btn = this.getElement<UIButton>("Bottom_Btns/btnRank");
        this.setButtonClickEvent(btn, this, "ShowRank");
        this.setButtonEnable(btn, I18N.T("world_boss_6"));

        btn = this.getElement<UIButton>("Bottom_Btns/btnRule");
        this.setButtonClickEvent(btn, this, "ShowRule");
        this.setButtonEnable(btn, I18N.T("world_boss_7"));

        this.Top = this.getChild("TopInfo");
        // Top and Bottom stay hidden until SendRequest finishes laying them out, so partly filled
        // labels are never shown.
        this.Top.gameObject.SetActive(false);

        this.lblBossName = this.getElement<UILabel>(this.Top, "BossName");

        this.lblTime1 = this.getElement<UILabel>(this.Top, "black1/lbl_1");//距离攻打开始时间：
        this.lblTime2 = this.getElement<UILabel>(this.Top, "black1/lbl_2");//19:20:37

        this.lblPos1 = this.getElement<UILabel>(this.Top, "black2/Pos_1");
        this.lblPos2 = this.getElement<UILabel>(this.Top, "black2/Pos_2");//X:794 Y:361

        this.Bottom = this.getChild("Below");
        this.Bottom.gameObject.SetActive(false);

        this.lblRank = this.getElement<UILabel>(this.Bottom, "black1/TipRank");
        this.lblScore = this.getElement<UILabel>(this.Bottom, "black2/TipScore");

        this.lblUnOpened = this.getElement<UILabel>(this.Bottom, "black/TipCenter");
        this.lblTip = this.getElement<UILabel>(this.Bottom, "Tip1");

        this.reward[0] = this.getElement<UISprite>(this.Bottom, "Grid/SkillGroup_a/Icon");
        this.reward[1] = this.getElement<UISprite>(this.Bottom, "Grid/SkillGroup_b/Icon");
        this.reward[2] = this.getElement<UISprite>(this.Bottom, "Grid/SkillGroup_c/Icon");
        this.reward[3] = this.getElement<UISprite>(this.Bottom, "Grid/SkillGroup_d/Icon");

        this.rare[0] = this.getElement<UISprite>(this.Bottom, "Grid/SkillGroup_a/Rare");
        this.rare[1] = this.getElement<UISprite>(this.Bottom, "Grid/SkillGroup_b/Rare");
        this.rare[2] = this.getElement<UISprite>(this.Bottom, "Grid/SkillGroup_c/Rare");
        this.rare[3] = this.getElement<UISprite>(this.Bottom, "Grid/SkillGroup_d/Rare");

        this.type[0] = this.getElement<UISprite>(this.Bottom, "Grid/SkillGroup_a/deco/corner_bg");
        this.type[1] = this.getElement<UISprite>(this.Bottom, "Grid/SkillGroup_b/deco/corner_bg");
        this.type[2] = this.getElement<UISprite>(this.Bottom, "Grid/SkillGroup_c/deco/corner_bg");
        this.type[3] = this.getElement<UISprite>(this.Bottom, "Grid/SkillGroup_d/deco/corner_bg");

        this.cnt[0] = this.getElement<UILabel>(this.Bottom, "Grid/SkillGroup_a/deco/cnt_bg/Cnt");
        this.cnt[1] = this.getElement<UILabel>(this.Bottom, "Grid/SkillGroup_b/deco/cnt_bg/Cnt");
        this.cnt[2] = this.getElement<UILabel>(this.Bottom, "Grid/SkillGroup_c/deco/cnt_bg/Cnt");
        this.cnt[3] = this.getElement<UILabel>(this.Bottom, "Grid/SkillGroup_d/deco/cnt_bg/Cnt");

        lblTitle = this.getElement<UILabel>("Top_bg/Bg/lbl_Title");
        lblTitle.text = I18N.T("world_boss_1");
        lblUnOpened.text = I18N.T("world_boss_4");
        lblTip.text = I18N.T("world_boss_5");
        // SendRequest uses whatever state is cached. If none is cached yet, it returns at once,
        // and the 4731 response triggers it later.
        Utils.ReqWorldBoss();
        this.SendRequest();
    }

    protected override void addEventListener()
    {
        base.addEventListener();
        // These subscriptions are matched by removeEventListener. Without the removal, packets
        // would still reach this window after it closes.
        EventSysteam.OnServerResp += this.OnServerResp;
        EventSysteam.OnShowWorldBossModel += this.OnShowWorldBossModel;
    }

    protected override void removeEventListener()
    {
        base.removeEventListener();
        EventSysteam.OnServerResp -= this.OnServerResp;
        EventSysteam.OnShowWorldBossModel -= this.OnShowWorldBossModel;
    }

    private void OnServerResp(MessagePacket mp)
    {
        if (mp == null)
        {
            return;
        }
        if (mp.protocolID == 4731)
        {
            // Replaces the shared state in TickMgr, so Update, ShowRank and RespRankDatas all read
            // the new values.
            TickMgr.Instance.WorldBossStateResponse = Serialize.Gamelogic_Deserialize<s2c_WorldBoss_State_response>(mp.buffer);
            if (TickMgr.Instance.WorldBossStateResponse.state == 0)
            {
                this.CloseWindow();
                UIMgr.Instance.Close(EUIPage.UI_Ranking_Details);
                UIMgr.Instance.Close(EUIPage.UI_monster_thatPOP);
            }
            else
            {
                this.SendRequest();
            }
        }
    }

    protected override void afterFillContent()
    {
        base.afterFillContent();
        // Puts the effects 150 render-queue steps after the background's draw call, so they draw
        // over it.
        _fx.SetMaterialRenderQueue(bg.drawCall.renderQueue + 150);
    }


    /// <summary>
    /// 请求排行榜数据
    /// </summary>
    private void RequestRankDatas()
    {
        c2s_WorldBoss_Order_request req = new c2s_WorldBoss_Order_request();
        byte[] msg = Serialize.GetProtocolBuffer(req);
        // The reply is handled by RespRankDatas.
        NetMgr.Instance.SendMessageToGameSvr(4732, msg, this.RespRankDatas);
    }

    private void RespRankDatas(byte[] msg)
    {
        s2c_WorldBoss_Order_response resp = Serialize.Gamelogic_Deserialize<s2c_WorldBoss_Order_response>(msg);
        if (this._rankingDatas == null)
        {
            this._rankingDatas = new RankingDatas()
            {
                rankingDatas = new List<RankingData>(),
            };
        }
        // Clears the list on every response, so repeated requests replace the entries instead of
        // adding to them. The player's own rank comes from the cached state, not from this reply.
        this._rankingDatas.rankingDatas.Clear();
        this._rankingDatas.myRanking = TickMgr.Instance.WorldBossStateResponse.rank;
        this._rankingDatas.rankingType = RankType.WorldBoss;
        // A null list leaves the ranking empty.
        if (resp.player_order_list != null)
        {
            OrderPlayerData data = null;
            for (int i = 0, length = resp.player_order_list.Count; i < length; i++)
            {
                data = resp.player_order_list[i];
                this._rankingDatas.rankingDatas.Add(new RankingData()
                {
                    playerName = data.player_name,
                    leagueName = data.league_name,
                    legueTag = data.league_tag,
                    playerIcon = data.player_icon,
                    scores = data.scores,
                });
            }
        }


    }

    /// <summary>
    /// 打开场景时进行请求
    /// </summary>
    public void SendRequest()
    {
        if (TickMgr.Instance.WorldBossStateResponse == null)
        {
            return;
        }
        // Ranking is requested on every call, even when the boss has not changed.
        this.RequestRankDatas();
        Log.E("bossid={0}", TickMgr.Instance.WorldBossStateResponse.bossID);
        if (this.bossid != TickMgr.Instance.WorldBossStateResponse.bossID)
        {
            this.bossid = TickMgr.Instance.WorldBossStateResponse.bossID;
            string key = ConfigMgr.Instance.getValue(this.bossid, "key_name", "map_boss");
            if (string.IsNullOrEmpty(key))
            {
                this.lblBossName.text = string.Empty;
            }
            else
            {
                this.lblBossName.text = I18N.T(key);
            }

            // The old model is destroyed right away, before LoadBoss, so two boss models never sit
            // under modelParent together.
            UnityEngine.Transform _old = this.getChild("modelParent/boss");
            if (_old)
            {
                GameObject.DestroyImmediate(_old.gameObject);
            }

            KindomSceneMgr.Instance.LoadBoss((uint)this.bossid, this.modelParent, this.bg);

            // If the ranking page is already open, the new model stays hidden, just as ShowRank
            // left it.
            if (UIMgr.Instance.GetPage(EUIPage.UI_Ranking_Details) != null)
            {
                this.modelParent.gameObject.SetActive(false);
                this._fx.gameObject.SetActive(false);
            }

            // The boss row must have drop1 to drop4 columns, and each item_bag row must have
            // key_name, lv and key_description; the dictionary indexer throws on a missing key.
            Dictionary<string, string> dic = ConfigMgr.Instance.getLine(this.bossid, "map_boss");

            for (int i = 0; i < 4; i++)
            {
                this.reward[i].spriteName = ConfigMgr.Instance.getValue(dic["drop" + (i + 1)], "icon", "item_bag");
                Dictionary<string, string> dic1 = ConfigMgr.Instance.getLine(dic["drop" + (i + 1)], "item_bag");
                // Built once per slot and captured by the press handler. The item level is put
                // into the localized name's format string, and the description goes on the next
                // line.
                string showTips = string.Format("{0}\n{1}", string.Format(I18N.T(dic1["key_name"]), dic1["lv"]), I18N.T(dic1["key_description"]));
                UIEventListener.Get(this.reward[i].gameObject).onPress = (go, state) =>
                {
                    // The tooltip is pinned to x = 0 and placed 55 units above the icon's screen
                    // position.
                    Vector2 pos = UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position);
                    pos.x = 0;
                    pos.y += 55;
                    UIMgr.Instance.ExplainTips(showTips, state, pos, TipDirection.Bottom2Top, true, Vector2.zero, false);
                };
                string q = ConfigMgr.Instance.getValue(dic["drop" + (i + 1)], "rare", "item_bag");

                // Each optional column (rare, left_corner, value) shows its widget only when the
                // config value is non-empty, and hides it otherwise.
                if (!string.IsNullOrEmpty(q))
                {
                    rare[i].spriteName = Utils.GetQ(q);
                    rare[i].gameObject.SetActive(true);
                }
                else
                {
                    rare[i].gameObject.SetActive(false);
                }

                q = ConfigMgr.Instance.getValue(dic["drop" + (i + 1)], "left_corner", "item_bag");

                if (!string.IsNullOrEmpty(q))
                {
                    type[i].spriteName = q;
                    type[i].gameObject.SetActive(true);
                }
                else
                {
                    type[i].gameObject.SetActive(false);
                }

                q = ConfigMgr.Instance.getValue(dic["drop" + (i + 1)], "value", "item_bag");

                if (!string.IsNullOrEmpty(q))
                {
                    cnt[i].text = q;
                    cnt[i].transform.parent.gameObject.SetActive(true);
                }
                else
                {
                    cnt[i].transform.parent.gameObject.SetActive(false);
                }
            }
        }
        // States 0 and 1 show the not-opened layout, and only state 1 adds the start countdown.
        // Every other state shows the end countdown, the position link, the rank and the score.
        if (TickMgr.Instance.WorldBossStateResponse.state == 0 || TickMgr.Instance.WorldBossStateResponse.state == 1)
        {
            if (TickMgr.Instance.WorldBossStateResponse.state == 1)
            {
                lblTime1.text = world2;
                lblTime2.text = " " + UIUsefulTool.FormatTimeStr(TickMgr.Instance.WorldBossStateResponse.left_time);
                lblTime1.transform.parent.gameObject.SetActive(true);
            }
            else
            {
                lblTime1.transform.parent.gameObject.SetActive(false);
            }
            this.lblPos1.transform.parent.gameObject.SetActive(false);
            // Removes the click handler so the hidden coordinate label cannot jump to a stale
            // position.
            UIEventListener.Get(this.lblPos2.gameObject).onClick = null;
            lblRank.transform.parent.gameObject.SetActive(false);
            lblScore.transform.parent.gameObject.SetActive(false);
            lblUnOpened.gameObject.SetActive(true);
        }
        else
        {
            lblTime1.transform.parent.gameObject.SetActive(true);
            lblTime1.text = world10;
            lblTime2.text = " " + UIUsefulTool.FormatTimeStr(TickMgr.Instance.WorldBossStateResponse.left_time);
            lblPos1.transform.parent.gameObject.SetActive(true);
            this.lblPos1.text = I18N.T("world_boss_3");
            // NGUI markup colours and underlines the boss coordinates; ClickPos uses the same
            // gridX and gridY.
            this.lblPos2.text = " [4485ff][u]X:" + TickMgr.Instance.WorldBossStateResponse.gridX + " Y:" + TickMgr.Instance.WorldBossStateResponse.gridY + "[-][/u]";
            UIEventListener.Get(this.lblPos2.gameObject).onClick = this.ClickPos;
            lblRank.transform.parent.gameObject.SetActive(true);
            // A rank of 0 or less shows the world_boss_11 text in place of a number.
            if (TickMgr.Instance.WorldBossStateResponse.rank > 0)
            {
                lblRank.text = string.Format(I18N.T("world_boss_8"), TickMgr.Instance.WorldBossStateResponse.rank);
            }
            else
            {
                lblRank.text = string.Format(I18N.T("world_boss_8"), I18N.T("world_boss_11"));
            }
            lblScore.transform.parent.gameObject.SetActive(true);
            lblScore.text = string.Format(I18N.T("world_boss_9"), TickMgr.Instance.WorldBossStateResponse.score.ToPermil());
            lblUnOpened.gameObject.SetActive(false);

        }
        this.Top.gameObject.SetActive(true);
        this.Bottom.gameObject.SetActive(true);
    }

    private void ClickPos(GameObject go)
    {
        UIMgr.Instance.Offset(EUIPage.UI_MainMenu);
        if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom)
        {
            UIMgr.Instance.Offset(EUIPage.UI_Kingdom);
        }
        // Moves the view to the boss grid in the kingdom given by DataMgr.CKingID.
        UnityEngineExtends.Click_Btn_GotoTar(DataMgr.CKingID, TickMgr.Instance.WorldBossStateResponse.gridX, TickMgr.Instance.WorldBossStateResponse.gridY, true);
    }

    /// <summary>
    /// Rewrites the countdown text every frame from left_time; this method never changes left_time
    /// itself. It does nothing while there is no state or the state is 0, and also for states other
    /// than 1 and 2.
    /// </summary>
    void Update()
    {
        if (TickMgr.Instance.WorldBossStateResponse == null || TickMgr.Instance.WorldBossStateResponse.state == 0)
        {
            return;
        }
        if (TickMgr.Instance.WorldBossStateResponse.state == 1)
        {

            // The labels are null until fillContent assigns them, so each one is checked before it
            // is used.
            if (lblTime1)
            {
                lblTime1.text = world2;
            }
            if (lblTime2)
            {
                lblTime2.text = " " + UIUsefulTool.FormatTimeStr(TickMgr.Instance.WorldBossStateResponse.left_time);
            }
        }
        else if (TickMgr.Instance.WorldBossStateResponse.state == 2)
        {
            if (lblTime1)
            {
                lblTime1.text = world10;
            }
            if (lblTime2)
            {
                lblTime2.text = " " + UIUsefulTool.FormatTimeStr(TickMgr.Instance.WorldBossStateResponse.left_time);
            }
        }
    }
}
