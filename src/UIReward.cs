/*
 * Shows queued reward popups one at a time: a small pop for land-unlock rewards (operation type 1)
 * and a large pop for city and user level-ups (types 2 to 4). Rewards come from the open data in
 * fillContent and from EID_OnAdd_Reward events, and both go into RewardQueue. CheckRewardData
 * takes the next one only while IsShowing is false. ShowRewardPanel fills the chosen pop, sets
 * effect render queues and plays its tween. The button handlers end in ClosePanel, which restores
 * the pop, clears IsShowing and checks the queue again; when the queue is empty the window closes
 * itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIReward : UIBase
{
    private GameObject smallReward;
    private GameObject smallPanel;
    private UIButton smallBtn;
    private UIButton largeBtn;
    private GameObject largeReward;
    private GameObject largePanel;
    private GameObject largePlayer;
    private GameObject largeCity;
    private Transform Fx_rays;
    private Transform Fx_sBullet;
    private Transform Fx_flash;
    private Transform Fx_smoke;
    private Transform Fx_column;
    private Transform Fx_lBullet;
    /// <summary>
    /// True from ShowRewardPanel until ClosePanel; while set, queued rewards wait and
    /// CheckRewardData does nothing.
    /// </summary>
    private bool IsShowing = false;
    /// <summary>
    /// 1 selects the small pop and 2 the large pop, and it stays 0 until the first reward is shown.
    /// ClosePanel and CheckRewardData read the value left by the last reward shown.
    /// </summary>
    private int curOpenPanel = 0;
    /// <summary>
    /// Kept so the get button can tell whether the shown reward is a land unlock and which value to
    /// send with it.
    /// </summary>
    private RewardUIData curReUIData;
    /// <summary>
    /// First-in, first-out list of pending rewards; entries added during a showing wait until that
    /// popup is dismissed.
    /// </summary>
    Queue<RewardUIData> RewardQueue = new Queue<RewardUIData>();
   
    private UILabel TitleLable;
    private readonly string UIAssetName = "RewardUI";
    public UIReward()
    {
    }
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // The popup's prefab is requested from the ui.ab bundle, and onLoadRes receives the loaded
        // objects.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { UIAssetName });
    }
    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }
    protected override void addEventListener()
    {
        // Rewards raised while the window is open are only queued; they are shown once the current
        // popup closes, through ClosePanel.
        EventMgr.Instance.AddEventListener<RewardUIData>(ECoreEventType.EID_OnAdd_Reward, OnAdd_Reward);

    }
    protected override void fillContent()
    {
        // The child lookups must run before any reward is shown, since every panel setup method
        // works on these cached objects.
        InitFields();

        RewardUIData rData = m_Data as RewardUIData;
        if (rData != null)
        {
            // The opening reward is queued rather than shown directly, so it passes the same
            // IsShowing check as event rewards; afterFillContent then starts the display.
            RewardQueue.Enqueue(rData);

        }

    }
    protected override void handleLanguage()
    {

    }
    protected override void removeEventListener()
    {
         EventMgr.Instance.RemoveEventListener<RewardUIData>(ECoreEventType.EID_OnAdd_Reward, OnAdd_Reward);
    }
    protected override void afterFillContent()
    {
        CheckRewardData();
    }
    public override void Dispose()
    {
        TitleLable = null;
        smallReward = null;
        smallPanel = null;
        smallBtn = null;
        largeBtn = null;
        largeReward = null;
        largePanel = null;
        largePlayer = null;
        largeCity = null;


        Fx_rays = null;
        Fx_sBullet = null;
        Fx_flash = null;
        Fx_smoke = null;
        Fx_column = null;
        Fx_lBullet = null;

        // Drops rewards that were still waiting, so they are not shown if the window opens again.
        RewardQueue.Clear();
        

        base.Dispose();
    }
    private void InitFields()
    {
        
        smallReward = getChild("SmallPop").gameObject;
        smallPanel = getChild(smallReward.transform, "Panel").gameObject;
        largeReward = getChild("LargePop").gameObject;
        largePanel = getChild(largeReward.transform, "Panel").gameObject;
        largePlayer = getChild(largeReward.transform, "Panel/playerReward").gameObject;
        largeCity = getChild(largeReward.transform, "Panel/cityReward").gameObject;
        
        smallBtn = getElement<UIButton>(smallPanel.transform, "btn_Get");
        largeBtn = getElement<UIButton>(largePanel.transform, "btn_Get");
        Fx_rays = getChild(smallReward.transform, "FX_Rays");
        Fx_sBullet = getChild(smallReward.transform, "FX_Bullet");
        Fx_flash = getChild(largeReward.transform, "FX_Flash");
        Fx_smoke = getChild(largeReward.transform, "FX_Smoke");
        Fx_column = getChild(largeReward.transform, "Panel/playerReward/FX_Column");
        Fx_lBullet = getChild(largeReward.transform, "Panel/cityReward/FX_Bullet");

        // With resetOnPlay the open tween starts from its first frame each time OpenCurPanel plays
        // it for the next queued reward.
        smallPanel.GetComponent<UIPlayTween>().resetOnPlay = true;
        largePanel.GetComponent<UIPlayTween>().resetOnPlay = true;


        // Only the small pop's title is fixed here; the large pop's texts are filled for each
        // reward.
        TitleLable = getChild("SmallPop/Panel/TitleBg/Title_Lab").GetComponent<UILabel>();
        TitleLable.text = I18N.T("building_info_jiangli");
    }
    private void CheckRewardData()
    {
        // Guard so a new reward never replaces one the player has not dismissed yet.
        if (IsShowing) return;

        if (RewardQueue.Count > 0)
        {
            curReUIData = RewardQueue.Dequeue();
            ShowRewardPanel(curReUIData);
        }
        else
        {
            // The queue is empty, so the window closes; the check below uses the panel type of the
            // last reward shown.
            Close();
            // A guide starts only when the last popup was the large one and the user is at level
            // 5, for example when a user level-up to 5 was the final queued reward.
            if (curOpenPanel == 2 && DataMgr.Instance.UserData.Level == 5)
            {
                GuideConstants.Start("1401", 91401);
            }
        }
        

    }
    private void ShowRewardPanel(RewardUIData reData)
    {
        // Each branch fills its pop and records which pop to open; type 4 only selects the large
        // pop and leaves its contents as they were.
        switch (reData.rOprType)
        {
            case 1://unlock new area
                curOpenPanel = 1;
                SetUnlockLandRewardPanel(reData.rOprValue, reData.rItemList);
                break;
            case 2://cityLevelUp
                curOpenPanel = 2;
                SetCityLevelUpPanel(reData.rOprValue, reData.rItemList);
                break;

            case 3://userLevelUp
                curOpenPanel = 2;
                SetUserLevelUpPanel(reData.rOprValue, reData.rItemList);
                break;
            case 4://userLevelUpChangeArms
                curOpenPanel = 2;
                break;
            default:
                break;
        }


        // Render queues are set before the pop opens, so its effects use the new queue from the
        // first frame.
        InitCurPanelRenderQueue();
        OpenCurPanel();

        // Set last so CheckRewardData ignores further calls until ClosePanel resets it.
        IsShowing = true;
    }
    private void InitCurPanelRenderQueue()
    {
        // Effects get the panel's render queue plus 10; a first draw call at 3000, for example,
        // gives 3010 for each effect.
        int panelqueue = 0;
        List<UIDrawCall> panelDCList = m_uiData.UIGo.GetComponent<UIPanel>().drawCalls;

        if (panelDCList.Count > 0)
        {
            panelqueue = panelDCList[0].renderQueue;
            Log.W(panelqueue.ToString());
        }
        else
        {
            panelqueue = GameConst.PANEL3020_RENDERQUEUE;
        }

        if (curOpenPanel == 1)//new area reward
        {
            // The same button serves every queued reward, so the click handler is attached only
            // when the button has none yet.
            if (smallBtn.onClick.Count == 0)
            {
                setButtonClickEvent(smallBtn, this, "BtnEvent_GetReward");
            }
            // The pop is switched on only while the effect queues are set and off again
            // afterwards; OpenCurPanel activates it later.
            smallReward.SetActive(true);
            Fx_rays.SetMaterialRenderQueue(panelqueue + 10);
            Fx_sBullet.SetMaterialRenderQueue(panelqueue + 10);
            smallReward.SetActive(false);
            
        }
        else if (curOpenPanel == 2)//city or userLvUp reward
        {
            if (largeBtn.onClick.Count == 0)
            {
                setButtonClickEvent(largeBtn, this, "BtnEvent_ConfirmReward");
            }
            largeReward.SetActive(true);
            Fx_flash.SetMaterialRenderQueue(panelqueue + 10);
            Fx_smoke.SetMaterialRenderQueue(panelqueue + 10);
            Fx_column.SetMaterialRenderQueue(panelqueue + 10);
            Fx_lBullet.SetMaterialRenderQueue(panelqueue + 10);
            largeReward.SetActive(false);
        }

    }
    private void OpenCurPanel()
    {
        Transform Rewardpop = null;
        if (curOpenPanel == 1)
        {
            Rewardpop = smallReward.transform;
        }
        else if (curOpenPanel == 2)
        {
            Rewardpop = largeReward.transform;
        }

        // The pop is brought back to the origin because ClosePanel moves it down to y -1136.
        Rewardpop.localPosition = Vector3.zero;
        // The inner panel is activated here because each setup method ends with it hidden.
        getChild(Rewardpop, "Panel").gameObject.SetActive(true);
        Rewardpop.gameObject.SetActive(true);
        getElement<UIPlayTween>(Rewardpop, "Panel").Play(true);
    }
    private void BtnEvent_GetReward()
    {
        // Only a land-unlock reward sends a request, carrying the castle guid and the reward's
        // operation value; the popup closes in either case.
        if (curReUIData != null && curReUIData.rOprType == 1)
        {
            NetMgr.Instance.UINetCastleMsg.Send_UnlockReward_Request(DataMgr.CCastleGuid, curReUIData.rOprValue);
        }
        ClosePanel();
    }
    private void BtnEvent_ConfirmReward()
    {
        ClosePanel();
    }
    private void ClosePanel()
    {
        Transform CloseTr = null;

        // Both branches move the pop off screen and turn back on the slots and effect parts that
        // the setup methods hid for lists with fewer than three rewards, then hide the pop, so the
        // next reward starts with all three slots visible.
        switch (curOpenPanel)
        {
            case 1://newArea
                smallReward.transform.localPosition = new Vector3(0, -1136f, 0);
                for (int i = 1; i <= 3; i++)
                {
                    CloseTr = getChild(smallPanel.transform, string.Format("reward_{0}",i));
                    CloseTr.gameObject.SetActive(true);

                    CloseTr = getChild(Fx_sBullet.transform,string.Format("tuowei{0}",i));
                    CloseTr.GetComponent<MeshRenderer>().enabled = true;

                    CloseTr = getChild(Fx_sBullet.transform, string.Format("baodian{0}", i));
                    CloseTr.gameObject.SetActive(true);

                }
                smallPanel.SetActive(false);
                smallReward.SetActive(false);
                break;
            case 2://cityLevelUp
                largeReward.transform.localPosition = new Vector3(0, -1136f, 0);
                for (int i = 1; i <= 3; i++)
                {
                    CloseTr = getChild(largePlayer.transform,string.Format("reward_{0}",i));
                    CloseTr.gameObject.SetActive(true);

                    CloseTr = getChild(largePlayer.transform, string.Format("FX_Column/guang{0}",i));
                    CloseTr.gameObject.SetActive(true);
                    
                }
                largePlayer.SetActive(false);
                largeCity.SetActive(false);
                largePanel.SetActive(false);
                largeReward.SetActive(false);
                break;

            default:
                break;
        }


        // The flag is cleared before CheckRewardData so it can show the next queued reward or
        // close the window.
        IsShowing = false;
        CheckRewardData();
    }
    
    private void SetCityLevelUpPanel(int reValue, List<RewardItem> reList)
    {
        // The pop and panel are active while their children are filled; the panel is hidden again
        // at the end and turned on by OpenCurPanel.
        largeReward.SetActive(true);
        largePanel.SetActive(true);
        //Init title Panel info
        getElement<UISprite>(largePanel.transform, "rewardPic").spriteName = "Icon_G_City1";
        getElement<UILabel>(largePanel.transform, "lbl_rewardText").text = string.Format(I18N.T("city_info_14"), reValue);
        getElement<UILabel>(largeBtn.transform, "Label").text = I18N.T("research_16");
        //init reward items
        largeCity.SetActive(true);
        // Uses the first draw call's render queue, or the fixed render queue when the panel has no
        // draw calls yet, like InitCurPanelRenderQueue.
        List<UIDrawCall> panelDCList = m_uiData.UIGo.GetComponent<UIPanel>().drawCalls;
        int panelqueue = panelDCList.Count > 0 ? panelDCList[0].renderQueue : GameConst.PANEL3020_RENDERQUEUE;
        getChild(largeCity.transform, "FX_Bullet").SetMaterialRenderQueue(panelqueue + 10);

        Transform itemChild = null;

        // Slots are filled in list order, with reList[i - 1] going into reward_i.
        for (int i = 1; i <= reList.Count; i++)
        {

            itemChild = getChild(largeCity.transform,string.Format("reward_{0}",i));
            getElement<UISprite>(itemChild, "icon").spriteName = reList[i - 1].iconName;
            getElement<UILabel>(itemChild, "Label").text = UIUsefulTool.AddTextColor(reList[i - 1].rItemCount.ToString(), TextColor.green);
            
            UILabel lbl_temp = getElement<UILabel>(itemChild, "Lbl");
            UIUsefulTool.DisposeLabelClamp(lbl_temp, reList[i - 1].rWordValue);
            
            // Only entries marked as items get a press tooltip with their name and description.
            if (reList[i - 1].IsItem)
            {
                //item add tips
                string showTips = string.Format ("{0}\n{1}",reList[i - 1].rWordValue, reList[i - 1].des);
                // onPress passes true on press and false on release, so the tip shows while the
                // slot is held; it is placed at screen x 0 and 55 above the slot.
                UIEventListener.Get(itemChild.gameObject).onPress = (GameObject go, bool state) =>
                {
                    Vector2 tipsPostion = (Vector2)UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position);
                    tipsPostion.x = 0;
                    tipsPostion.y += 55;

                    UIMgr.Instance.ExplainTips(showTips, state, tipsPostion, TipDirection.Bottom2Top);
                };
                
            }
        }
        // Hidden until OpenCurPanel turns it on and plays the tween.
        largePanel.SetActive(false);
    }
    private void SetUserLevelUpPanel(int reValue, List<RewardItem> reList)
    {
        largeReward.SetActive(true);
        largePanel.SetActive(true);
        //Init title Panel info
        getElement<UISprite>(largePanel.transform, "rewardPic").spriteName = FGetTableValue.Get_Player_Avatar_Info((uint)DataMgr.Instance.UserData.HeadID, "icon_2");
        getElement<UILabel>(largePanel.transform, "lbl_rewardText").text = string.Format(I18N.T("player_info_32"), reValue);
        getElement<UILabel>(largeBtn.transform, "Label").text = I18N.T("research_16");
        //init reward items
        largePlayer.SetActive(true);
        List<UIDrawCall> panelDCList = m_uiData.UIGo.GetComponent<UIPanel>().drawCalls;
        int panelqueue = panelDCList.Count > 0 ? panelDCList[0].renderQueue : GameConst.PANEL3020_RENDERQUEUE;
        getChild(largePlayer.transform, "FX_Column").SetMaterialRenderQueue(panelqueue + 10);
        Transform itemChild = null;
        for (int i = 1; i <= reList.Count; i++)
        {
            itemChild = getChild(largePlayer.transform, string.Format("reward_{0}", i));
            getElement<UISprite>(itemChild, "Pic").spriteName = reList[i - 1].iconName;
            getElement<UILabel>(itemChild, "lbl_rewardText").text = reList[i - 1].rWordValue;
        }
        // Unused slots and their matching column effects are hidden, so two rewards hide reward_3
        // and guang3; ClosePanel shows them again.
        if (reList.Count < 3)
        {
            for (int i = reList.Count + 1; i <= 3; i++)
            {
                itemChild = getChild(largePlayer.transform, string.Format("reward_{0}", i));
                itemChild.gameObject.SetActive(false);

                itemChild = getChild(largePlayer.transform, string.Format("FX_Column/guang{0}", i));
                itemChild.gameObject.SetActive(false);
            }
        }
        largePanel.SetActive(false);
    }
    private void SetUnlockLandRewardPanel(int reValue, List<RewardItem> reList)
    {

        //init title panel info
        int unlockTile = DataMgr.Instance.GetCurCastleInfo().GetUnlockedLandNum()+1;
        getElement<UILabel>(smallPanel.transform, "lbl_ExpText").text = string.Format(I18N.T("tile_info_5"), unlockTile - 13);
        getChild(smallPanel.transform, "lbl_ExpText").localPosition = new Vector3(0, 78, 0);
        getElement<UILabel>(smallBtn.transform, "Label").text = I18N.T("tile_info_6");
        //init reward items
        Transform itemChild = null;
        UILabel lbl_temp;
        int i = 0;
        for (i = 1; i <= reList.Count; i++)
        {

            itemChild = getChild(smallPanel.transform, string.Format("reward_{0}",i));
            // x = 77 * (2i - n - 1) centres n slots around zero, 154 apart: n = 3 gives -154, 0
            // and 154, n = 2 gives -77 and 77, and n = 1 gives 0.
            itemChild.localPosition = new Vector3(77 * (i - reList.Count + i - 1), -14, 0);
            
            getElement<UISprite>(itemChild, "icon").spriteName = reList[i - 1].iconName;
            //set Item quality border
            getElement<UISprite>(itemChild, "icon/Box").spriteName = Utils.GetQ(reList[i - 1].rare);
            Utils.CreateItemCounts(getElement<UISprite>(itemChild, "icon/Box"), reList[i - 1].value, reList[i - 1].rare, reList[i - 1].left_corner,false, 0);

                lbl_temp = getElement<UILabel>(itemChild, "Lbl");
                UIUsefulTool.DisposeLabelClamp(lbl_temp, reList[i - 1].rWordValue);

                getElement<UILabel>(itemChild, "Label").text = UIUsefulTool.AddTextColor(string.Format ("+{0}",reList[i - 1].rItemCount), TextColor.green);
            
            if (reList[i - 1].IsItem)
            {
                //item add tips
                string showTips = string.Format("{0}\n{1}", reList[i - 1].rWordValue, reList[i - 1].des);
                // Same press tooltip as in SetCityLevelUpPanel.
                UIEventListener.Get(itemChild.gameObject).onPress = (GameObject go, bool state) =>
                {
                    Vector2 tipsPostion = (Vector2)UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position);
                    tipsPostion.x = 0;
                    tipsPostion.y += 55;

                    UIMgr.Instance.ExplainTips(showTips, state, tipsPostion, TipDirection.Bottom2Top);
                };

            }
        }
        // The bullet effect moves right by 77 for each missing reward (0, 77, 154 for three, two,
        // one), the same shift as the leftmost slot (-154, -77, 0).
        Fx_sBullet.transform.localPosition = new Vector3(77 * (3 - reList.Count), 152, 0);
        if (reList.Count < 3)
        {
            // Slots, trails and blasts beyond the list length are turned off; ClosePanel turns
            // them back on.
            for (i = reList.Count + 1; i <= 3; i++)
            {
                itemChild = getChild(smallPanel.transform,string.Format("reward_{0}",i));
                itemChild.gameObject.SetActive(false);

                itemChild = getChild(Fx_sBullet.transform, string.Format("tuowei{0}", i));
                itemChild.GetComponent<MeshRenderer>().enabled = false;

                itemChild = getChild(Fx_sBullet.transform, string.Format("baodian{0}", i));
                itemChild.gameObject.SetActive(false);

            }
        }
    }

    private void OnAdd_Reward(CoreEvent<RewardUIData> e)
    {

        // Only queued here; the reward is shown after the current popup closes.
        RewardQueue.Enqueue(e.Data);
    }
}
