/*
 * Runs a three-card carousel for choosing a race. Dragging or clicking the card container rotates
 * the three cards one slot with tweens. When the tweens finish, the card at local x = 0 becomes
 * the selection: its name and explanation are shown, and in the change flow an unlock countdown
 * may start. The bool passed as open data picks the flow: in the selection flow the select button
 * sends a request or opens another page, and in the change flow it opens a gold-priced confirm
 * panel. The detail and confirm panels switch the extended camera off while open, and closing
 * either switches it back on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIRaceSelect : UIBase
{
    /// <summary>
    /// Prefab name requested from the "ui.ab" asset bundle in Open.
    /// </summary>
    private readonly string UIAssetName = "RaceSelectUI";

    private GameObject Btn_Close;
    private UIAnchor Anchor_Left;
    private UIAnchor Anchor_Right;

    private GameObject RaceItemLeft;
    private GameObject RaceItemMid;
    private GameObject RaceItemRight;
    private GameObject RaceContainer;

    private TweenPosition tp_Left;
    private TweenPosition tp_Mid;
    private TweenPosition tp_Right;
    private TweenRotation tr_Left;
    private TweenRotation tr_Mid;
    private TweenRotation tr_Right;
    private UIPlayTween ContainPlayer;

    private UILabel rMain_cName;
    private UILabel rMain_rName;
    private UILabel rMain_Explain;
    private UILabel rMain_LeftTime;
    private UIButton rMain_BtnDetail;
    private UIButton rMain_BtnSelect;

    private GameObject rDet_Panel;
    private UILabel rDet_Title;
    private UILabel rDet_Type;
    private UILabel rDet_CharaInfo;
    private UISprite rDet_SpArmyPic;
    private UILabel rDet_SpArmyName;
    private UILabel rDet_SpArmyInfo;
    private UISprite rDet_SpBudPic;
    private UILabel rDet_SpBudName;
    private UILabel rDet_SpBudInfo;
    private UILabel rDet_SpExplain;
    private UIButton rDet_BtnClose;

    private GameObject conf_Panel;
    private UISprite conf_rFlagOld;
    private UILabel conf_cNameOld;
    private UILabel conf_rNameOld;
    private UILabel conf_rCharaOld;
    private UISprite conf_rFlagNew;
    private UILabel conf_rNameNew;
    private UILabel conf_rCharaNew;
    private UILabel conf_Waring;
    private UIButton conf_BtnCancel;
    private UILabel conf_BtnCoin;
    private UIButton conf_BtnConfirm;


    /// <summary>
    /// Set from the open data in fillContent. True runs the selection flow; false runs the change
    /// flow, whose select button leads to the gold-priced confirm panel.
    /// </summary>
    private bool isSeletRace = true;
    /// <summary>
    /// Race of the centred card, written only by SetMainRaceInfo and read by the detail, confirm
    /// and send methods.
    /// </summary>
    private RaceType curSelRace = RaceType.Naromia;

    /// <summary>
    /// PushPos only ever holds screen pixels from a drag start, but ReleasePos holds screen pixels
    /// after a drag and world coordinates after a click.
    /// </summary>
    private Vector3 PushPos;
    private Vector3 ReleasePos;

    /// <summary>
    /// Gesture guard: set when a rotation starts and cleared by OnTweenPlayFined, so no new
    /// rotation can begin mid-flight.
    /// </summary>
    private bool isPlaying;
    /// <summary>
    /// Order stays left, mid, right by object, but the objects trade places on every rotation, so
    /// code that needs a card's visual slot reads localPosition.x instead of the index.
    /// </summary>
    private List<GameObject> raceItemList;

    /// <summary>
    /// Time.time when the change flow was set up; CaculateUnlockTime subtracts the time elapsed
    /// since then.
    /// </summary>
    private float timeTag;


    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // Requests the view's asset with onLoadRes as the callback; the widget references are only
        // found later, in fillContent.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {
    }

    protected override void fillContent()
    {
        // InitFields must run first because InitMainPanel and every handler it wires use the
        // references found there. Convert.ToBoolean turns null open data into false, so opening
        // without data gives the change flow.
        InitFields();
        isSeletRace = System.Convert.ToBoolean(m_Data);
        InitMainPanel();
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

    public override void Dispose()
    {
        // Ends a running unlock countdown before the widgets go away, then switches off and resets
        // the extended camera that InitMainPanel turned on.
        StopAllCoroutines();
        UIMgr.Instance.SetExtendCameraOn(false, false);
        UIMgr.Instance.ResetExtendCam();
        base.Dispose();
    }


    private void InitFields()
    {
        #region Find References

        // The full-screen background serves as the page's close control; BtnEventClose is attached
        // to it below.
        Btn_Close = getChild("BlackBg").gameObject;

        Anchor_Left = getElement<UIAnchor>("SelectPanel/LeftAnchor");
        Anchor_Right = getElement<UIAnchor>("SelectPanel/RightAnchor");
        // Race1, Race3 and Race2 fill the left, middle and right fields. The text after "Race" is
        // parsed as the RaceType in SetRaceItemDepth, so renaming these children changes which
        // race a card reports.
        RaceItemLeft = getChild("SelectPanel/CamContainer/Race1").gameObject;
        RaceItemMid = getChild("SelectPanel/CamContainer/Race3").gameObject;
        RaceItemRight = getChild("SelectPanel/CamContainer/Race2").gameObject;
        RaceContainer = getChild("SelectPanel/CamContainer").gameObject;

        rMain_cName = getElement<UILabel>("CityName/lbl_CityName");
        rMain_rName = getElement<UILabel>("Bottom/lbl_rName");
        rMain_Explain = getElement<UILabel>("Bottom/lbl_RaceExp");
        rMain_LeftTime = getElement<UILabel>("Bottom/lbl_Time");
        rMain_BtnDetail = getElement<UIButton>("Bottom/Btn_RDetail");
        rMain_BtnSelect = getElement<UIButton>("Bottom/Btn_RSelect");

        rDet_Panel = getChild("DetailPanel").gameObject;
        var dPanel = rDet_Panel.transform;
        rDet_Title = dPanel.FindChild("temp_BG/PosName").GetComponent<UILabel>();
        rDet_Type = dPanel.FindChild("lbl_TypeName").GetComponent<UILabel>();
        rDet_CharaInfo = dPanel.FindChild("InfoTitle1/lbl_SpText").GetComponent<UILabel>();
        rDet_SpArmyPic = dPanel.FindChild("InfoTitle2/spr_Pic").GetComponent<UISprite>();
        rDet_SpArmyName = dPanel.FindChild("InfoTitle2/lbl_Name").GetComponent<UILabel>();
        rDet_SpArmyInfo = dPanel.FindChild("InfoTitle2/lbl_Exp").GetComponent<UILabel>();
        rDet_SpBudPic = dPanel.FindChild("InfoTitle3/spr_Pic").GetComponent<UISprite>();
        rDet_SpBudName = dPanel.FindChild("InfoTitle3/lbl_Name").GetComponent<UILabel>();
        rDet_SpBudInfo = dPanel.FindChild("InfoTitle3/lbl_Exp").GetComponent<UILabel>();
        rDet_SpExplain = dPanel.FindChild("Tag/lbl_Info").GetComponent<UILabel>();
        rDet_BtnClose = dPanel.FindChild("Btn_Close").GetComponent<UIButton>();
        // Clicking the detail panel's own background closes it, just as its close button does.
        UIEventListener.Get(getElement<Transform>(dPanel, "BlackBg").gameObject).onClick =
            (go) => { CloseDetailPanel(); };

        conf_Panel = getChild("ConfirmPanel").gameObject;
        var cPanel = conf_Panel.transform;
        conf_rFlagOld = cPanel.FindChild("Info/spr_FlagOld").GetComponent<UISprite>();
        conf_cNameOld = cPanel.FindChild("Info/lbl_CName").GetComponent<UILabel>();
        conf_rNameOld = cPanel.FindChild("Info/lbl_RNameOld").GetComponent<UILabel>();
        conf_rCharaOld = cPanel.FindChild("Info/lbl_RChara1").GetComponent<UILabel>();
        conf_rFlagNew = cPanel.FindChild("Info/spr_FlagNew").GetComponent<UISprite>();
        conf_rNameNew = cPanel.FindChild("Info/lbl_RNameNew").GetComponent<UILabel>();
        conf_rCharaNew = cPanel.FindChild("Info/lbl_RChara").GetComponent<UILabel>();
        conf_Waring = cPanel.FindChild("lbl_Waring").GetComponent<UILabel>();
        conf_BtnCancel = cPanel.FindChild("Btn_Cancle").GetComponent<UIButton>();
        conf_BtnCoin = cPanel.FindChild("Btn_Confrim/lbl_GoldNum").GetComponent<UILabel>();
        conf_BtnConfirm = cPanel.FindChild("Btn_Confrim").GetComponent<UIButton>();
        // The confirm panel's background likewise acts as a cancel.
        UIEventListener.Get(getElement<Transform>(cPanel, "BlackBg").gameObject).onClick = (go) => { CloseConfPanel(); };

        #endregion

        #region Some Init

        raceItemList = new List<GameObject>();
        raceItemList.Add(RaceItemLeft);
        raceItemList.Add(RaceItemMid);
        raceItemList.Add(RaceItemRight);

        tp_Left = RaceItemLeft.GetComponent<TweenPosition>();
        tr_Left = RaceItemLeft.GetComponent<TweenRotation>();
        tp_Mid = RaceItemMid.GetComponent<TweenPosition>();
        tr_Mid = RaceItemMid.GetComponent<TweenRotation>();
        tp_Right = RaceItemRight.GetComponent<TweenPosition>();
        tr_Right = RaceItemRight.GetComponent<TweenRotation>();

        ContainPlayer = RaceContainer.GetComponent<UIPlayTween>();

        #region SomeBtnEvent

        UIEventListener.Get(RaceContainer).onDragStart = StrDragViewPanel;
        UIEventListener.Get(RaceContainer).onDragEnd = EndDragViewPanel;
        UIEventListener.Get(RaceContainer).onClick = OnClickViewPanel;

        // Clearing first leaves a single finish handler, even if the container already held one.
        // The delegate is bound by method name, so renaming OnTweenPlayFined means changing this
        // string too.
        ContainPlayer.onFinished.Clear();
        EventDelegate tmpd = null;
        tmpd = new EventDelegate(this, "OnTweenPlayFined");
        ContainPlayer.onFinished.Add(tmpd);

        UIEventListener.Get(Btn_Close).onClick = BtnEventClose;

        setButtonClickEvent(rDet_BtnClose, this, "CloseDetailPanel");
        setButtonClickEvent(conf_BtnCancel, this, "CloseConfPanel");
        #endregion

        ShowKey();

        #endregion
    }

    /// <summary>
    /// 设置字段
    /// </summary>
    void ShowKey()
    {
        // Fills the page's fixed captions from localization keys. None depend on the flow or the
        // selected race, and InitMainPanel later overwrites the select button caption in the
        // change flow.
        UILabel l = null;

        l = getElement<UILabel>(rMain_BtnDetail.transform, "Label");
        l.text = I18N.T("race_info_22");
        l = getElement<UILabel>(rMain_BtnSelect.transform, "Label");
        l.text = I18N.T("race_info_8");
        l = getElement<UILabel>("DetailPanel/InfoTitle1/lbl_Title1");
        l.text = I18N.T("race_info_9");
        l = getElement<UILabel>("DetailPanel/InfoTitle2/lbl_Title2");
        l.text = I18N.T("race_info_10");
        l = getElement<UILabel>("DetailPanel/InfoTitle3/lbl_Title3");
        l.text = I18N.T("race_info_11");
        l = getElement<UILabel>("Bottom/Btn_RSelect/Label");
        l.text = I18N.T("race_info_5");
        l = getElement<UILabel>("DetailPanel/Btn_Close/Label");
        l.text = I18N.T("race_info_13");
        l = getElement<UILabel>("DetailPanel/Tag/lbl_Info");
        l.text = I18N.T("race_info_21");
        l = getElement<UILabel>("ConfirmPanel/Info/LabelCName");
        l.text = I18N.T("race_info_23");
        l = getElement<UILabel>("ConfirmPanel/Info/LabelRNameOld");
        l.text = I18N.T("race_info_24");
        l = getElement<UILabel>("ConfirmPanel/Info/LabelRNameNew");
        l.text = I18N.T("race_info_25");
        l = getElement<UILabel>("ConfirmPanel/Info/LabelRChara");
        l.text = I18N.T("race_info_26");
        l = getElement<UILabel>("ConfirmPanel/Info/LabelRChara1");
        l.text = I18N.T("race_info_26");
        l = getElement<UILabel>("ConfirmPanel/temp_BG/PosName");
        l.text = I18N.T("race_info_27");
        l = getElement<UILabel>("ConfirmPanel/Btn_Confrim/Label");
        l.text = I18N.T("research_16");
        l = getElement<UILabel>("ConfirmPanel/Btn_Cancle/Label");
        l.text = I18N.T("research_btn_2");
    }

    /// <summary>
    /// 动画结束后的回调
    /// </summary>
    private void OnTweenPlayFined()
    {
        // Called from the container's onFinished. It releases the gesture guard, and
        // SetRaceItemDepth then restacks the cards and reports the newly centred race.
        isPlaying = false;
        SetRaceItemDepth();
    }

    /// <summary>
    /// 动画结束后，如果当前显示的是中央的item，则会调出相应的文字
    /// </summary>
    /// <param name="race"></param>
    private void SetMainRaceInfo(RaceType race)
    {
        // Stores the race for the later detail, confirm and send steps, then builds the name line
        // rn with an optional localized status suffix.
        curSelRace = race;
        string rn = I18N.T("race_name_" + ((int)race));
        string rinfo = I18N.T("race_info_" + ((int)race));

        // The countdown label is hidden by default and shown again only for an unlocked race in
        // the change flow.
        rMain_LeftTime.gameObject.SetActive(false);

        if (isSeletRace)
        {
            // Selection flow: at level 15 or higher, a race already used by any of the player's
            // castles gets an extra suffix. The select button is left untouched here.
            if (((DataMgr.Instance.UserData.Level >= 15)) &&
                DataMgr.Instance.CastlesInfo.Exists((UserCastleInfo element) => { return element.Race == race; }))
            {
                rn = string.Format("{0} {1}", rn, I18N.T("race_info_14"));
            }
        }
        else
        {
            // Change flow: the castle's current race gets its own suffix, and its select button is
            // disabled.
            if (DataMgr.Instance.GetCurCastleInfo().Race == race)
            {
                rn = string.Format("{0} {1}", rn, I18N.T("race_info_15"));
                setButtonDisable(rMain_BtnSelect);
            }
            else
            {
                // A null info leaves the name without a suffix. An unlocked race shows its
                // remaining time and starts CaculateUnlockTime. SetRaceItemDepth calls
                // StopAllCoroutines before calling here, so only one countdown runs after a
                // rotation.
                RaceInfo info = DataMgr.Instance.GetUnlockRaceInfo(race);
                if (info != null)
                {
                    if (info.Unlocked)
                    {

                        rn = string.Format("{0} {1}", rn, I18N.T("race_info_16"));
                        rMain_LeftTime.text = string.Format(I18N.T("race_info_18"),
                            UIUsefulTool.FormatTimeStr(info.UnlockedTime));
                        rMain_LeftTime.gameObject.SetActive(true);
                        StartCoroutine(CaculateUnlockTime(info.UnlockedTime));
                        setButtonEnable(rMain_BtnSelect);
                    }
                    else
                    {
                        rn = string.Format("{0} {1}", rn, I18N.T("race_info_17"));
                        setButtonDisable(rMain_BtnSelect);
                    }
                }
                setButtonEnable(rMain_BtnSelect);
            }
        }

        rMain_rName.text = rn;
        rMain_Explain.text = rinfo;
    }

    /// <summary>
    /// 计算解锁时间
    /// </summary>
    /// <param name="seconds"></param>
    /// <returns></returns>
    IEnumerator CaculateUnlockTime(float seconds)
    {
        // UnlockedTime is taken as the seconds left when the page was set up, so the time since
        // timeTag is subtracted. Adding 0.5 before the int cast rounds to the nearest second: 100
        // seconds, timeTag 10 and Time.time 13.2 give 96.8, then 97.
        seconds -= Time.time - timeTag;
        int sen = (int) (seconds + 0.5f);

        // Shows the value and then counts down one per real second, so 97 is shown first and 1
        // last. A negative start such as -1.8 truncates toward zero to -1 and skips the loop.
        while (sen > 0)
        {
            rMain_LeftTime.text = string.Format(I18N.T("race_info_18"), UIUsefulTool.FormatTimeStr(sen));
            sen--;
            yield return new WaitForSeconds(1f);
        }

        sen = 0;
        // The countdown always ends on a zero display, including when the remaining time was
        // already negative.
        rMain_LeftTime.text = string.Format(I18N.T("race_info_18"), UIUsefulTool.FormatTimeStr(sen));
    }

    /// <summary>
    /// 背景关闭UI
    /// </summary>
    /// <param name="ob"></param>
    private void BtnEventClose(GameObject ob)
    {
        UIMgr.Instance.Close(EUIPage.UI_RaceSelect);
    }

    #region UIRaceShowEvent

    //拖拽开始
    private void StrDragViewPanel(GameObject go)
    {
        // Screen pixels; only the x difference with the release point matters.
        PushPos = Input.mousePosition;
    }

    //拖拽结束
    private void EndDragViewPanel(GameObject go)
    {
        // Ignored while a rotation plays, because the new tween endpoints are read from current
        // positions and would be taken mid-flight.
        if (isPlaying) return;
        ReleasePos = Input.mousePosition;
        // Dragging left moves the left-slot card to the right slot, the centre card to the left
        // and the right card to the centre. The wrapping card (x < 0) drops to depth 5, below the
        // side depth 6, so it passes behind the others.
        if (ReleasePos.x < PushPos.x)
        {
            for (int i = 0; i < raceItemList.Count; i++)
            {
                Vector3 v3 = raceItemList[i].transform.localPosition;
                if (v3.x < 0)
                {
                    raceItemList[i].GetComponent<UISprite>().depth = 5;
                }
            }

            SetLeftTween();
        }
        else if (ReleasePos.x > PushPos.x)
        {
            // Dragging right mirrors this: the right-slot card (x > 0) drops to depth 5 and wraps
            // to the left slot, while the left card comes to the centre.
            for (int i = 0; i < raceItemList.Count; i++)
            {
                if (raceItemList[i].transform.localPosition.x > 0)
                {
                    raceItemList[i].GetComponent<UISprite>().depth = 5;
                }
            }

            SetRightTween();
        }

        // resetOnPlay restarts every tween from its freshly set from value. isPlaying stays true
        // until OnTweenPlayFined clears it.
        ContainPlayer.resetOnPlay = true;
        ContainPlayer.Play(true);
        isPlaying = true;
    }

    /// <summary>
    /// 点击，0.2的距离阈值
    /// </summary>
    private void OnClickViewPanel(GameObject go)
    {
        if (isPlaying) return;
        // A click uses world coordinates from the NGUI camera, unlike the drag's screen pixels.
        // Within 0.2 world units of x = 0 nothing happens; a click at world x -0.5 rotates as a
        // left drag does, and one at 0.5 as a right drag.
        ReleasePos = UICamera.currentCamera.ScreenToWorldPoint(Input.mousePosition);
        if (ReleasePos.x >= -0.2f && ReleasePos.x <= 0.2f) return;
        if (ReleasePos.x < -0.2f)
        {
            for (int i = 0; i < raceItemList.Count; i++)
            {
                Vector3 v3 = raceItemList[i].transform.localPosition;
                if (v3.x < 0)
                {
                    raceItemList[i].GetComponent<UISprite>().depth = 5;
                }
            }

            SetLeftTween();
        }
        else if (ReleasePos.x > 0.2f)
        {
            for (int i = 0; i < raceItemList.Count; i++)
            {
                if (raceItemList[i].transform.localPosition.x > 0)
                {
                    raceItemList[i].GetComponent<UISprite>().depth = 5;
                }
            }

            SetRightTween();
        }

        ContainPlayer.resetOnPlay = true;
        ContainPlayer.Play(true);
        isPlaying = true;
    }


    /// <summary>
    /// 动画结束后的深度设置，控制左右，中央的图，设置深度，来使显示正常
    /// </summary>
    private void SetRaceItemDepth()
    {
        // Side cards get depth 6 with children at 7, and the centre card gets 8 with children at
        // 9. The centre therefore draws over both sides, and each card's child sprites draw over
        // that card.
        for (int i = 0; i < raceItemList.Count; i++)
        {
            Vector3 v3 = raceItemList[i].transform.localPosition;
            if (v3.x < 0)
            {
                raceItemList[i].GetComponent<UISprite>().depth = 6;
                SetUIFXDepth(raceItemList[i].transform, 7);
            }
            else if (raceItemList[i].transform.localPosition.x == 0)
            {
                raceItemList[i].GetComponent<UISprite>().depth = 8;
                SetUIFXDepth(raceItemList[i].transform, 9);
                // Stops the previous race's countdown before SetMainRaceInfo may start a new one.
                // The name's text after its first four characters, for example "Race2" giving 2,
                // is cast to RaceType.
                StopAllCoroutines();
                SetMainRaceInfo((RaceType) System.Int32.Parse(raceItemList[i].name.Substring(4)));
            }
            else if (raceItemList[i].transform.localPosition.x > 0)
            {
                raceItemList[i].GetComponent<UISprite>().depth = 6;
                SetUIFXDepth(raceItemList[i].transform, 7);
            }
        }
    }

    /// <summary>
    /// 设置图片的子节点深度
    /// </summary>
    /// <param name="uiObj"></param>
    /// <param name="depth"></param>
    private void SetUIFXDepth(Transform uiObj, int depth)
    {
        // Only direct children are set, and each one must carry a UISprite.
        for (int i = 0; i < uiObj.childCount; i++)
        {
            uiObj.GetChild(i).GetComponent<UISprite>().depth = depth;
        }
    }

    /// <summary>
    /// 设置拖拽左边时动画
    /// </summary>
    private void SetLeftTween()
    {
        #region Set Left

        // Endpoints are read from the objects' current transforms, so this works whichever slot
        // each object now holds. The left object goes to the right object's place, mid goes to
        // left's and right goes to mid's, rotating every card one slot leftward.
        tp_Left.from = RaceItemLeft.transform.localPosition;
        tp_Left.to = RaceItemRight.transform.localPosition;
        tr_Left.from = RaceItemLeft.transform.localRotation.eulerAngles;
        // eulerAngles.y lies in [0, 360). Values over 180 become negative so the tween turns the
        // short way: from -30 toward 30 sweeps 60 degrees rather than from 330 sweeping 300. The
        // int cast drops the fraction first, so 330.7 becomes -30.
        if (tr_Left.from.y > 180)
        {
            tr_Left.from.y = (int) tr_Left.from.y - 360;
        }
        tr_Left.to = RaceItemRight.transform.localRotation.eulerAngles;
        if (tr_Left.to.y > 180)
        {
            tr_Left.to.y = (int) tr_Left.to.y - 360;
        }

        #endregion

        #region Set Mid

        tp_Mid.from = RaceItemMid.transform.localPosition;
        tp_Mid.to = RaceItemLeft.transform.localPosition;
        tr_Mid.from = RaceItemMid.transform.localRotation.eulerAngles;
        if (tr_Mid.from.y > 180)
        {
            tr_Mid.from.y = (int) tr_Mid.from.y - 360;
        }
        tr_Mid.to = RaceItemLeft.transform.localRotation.eulerAngles;
        if (tr_Mid.to.y > 180)
        {
            tr_Mid.to.y = (int) tr_Mid.to.y - 360;
        }

        #endregion

        #region Set Right

        tp_Right.from = RaceItemRight.transform.localPosition;
        tp_Right.to = RaceItemMid.transform.localPosition;
        tr_Right.from = RaceItemRight.transform.localRotation.eulerAngles;
        if (tr_Right.from.y > 180)
        {
            tr_Right.from.y = (int) tr_Right.from.y - 360;
        }
        tr_Right.to = RaceItemMid.transform.localRotation.eulerAngles;
        if (tr_Right.to.y > 180)
        {
            tr_Right.to.y = (int) tr_Right.to.y - 360;
        }
        #endregion

    }

    /// <summary>
    /// 设置拖拽右边时动画
    /// </summary>
    private void SetRightTween()
    {
        #region Set Left

        // Mirror of SetLeftTween: the left object goes to the middle object's place, middle goes
        // to right's and right goes to left's, rotating every card one slot rightward. Angle
        // folding follows the same rule.
        tp_Left.from = RaceItemLeft.transform.localPosition;
        tp_Left.to = RaceItemMid.transform.localPosition;
        tr_Left.from = RaceItemLeft.transform.localRotation.eulerAngles;
        if (tr_Left.from.y > 180)
        {
            tr_Left.from.y = (int) tr_Left.from.y - 360;
        }
        tr_Left.to = RaceItemMid.transform.localRotation.eulerAngles;
        if (tr_Left.to.y > 180)
        {
            tr_Left.to.y = (int) tr_Left.to.y - 360;
        }

        #endregion

        #region Set Mid

        tp_Mid.from = RaceItemMid.transform.localPosition;
        tp_Mid.to = RaceItemRight.transform.localPosition;
        tr_Mid.from = RaceItemMid.transform.localRotation.eulerAngles;
        if (tr_Mid.from.y > 180)
        {
            tr_Mid.from.y = (int) tr_Mid.from.y - 360;
        }
        tr_Mid.to = RaceItemRight.transform.localRotation.eulerAngles;
        if (tr_Mid.to.y > 180)
        {
            tr_Mid.to.y = (int) tr_Mid.to.y - 360;
        }

        #endregion

        #region Set Right

        tp_Right.from = RaceItemRight.transform.localPosition;
        tp_Right.to = RaceItemLeft.transform.localPosition;
        tr_Right.from = RaceItemRight.transform.localRotation.eulerAngles;
        if (tr_Right.from.y > 180)
        {
            tr_Right.from.y = (int) tr_Right.from.y - 360;
        }
        tr_Right.to = RaceItemLeft.transform.localRotation.eulerAngles;
        if (tr_Right.to.y > 180)
        {
            tr_Right.to.y = (int) tr_Right.to.y - 360;
        }
        #endregion
    }

    #endregion

    #region InitMainPanel

    /// <summary>
    /// 按需求设置初始化MainPanel
    /// </summary>
    void InitMainPanel()
    {
        // Both anchors follow the main UI camera before the extended camera is pinned between them
        // and turned on.
        Anchor_Left.uiCamera = UIMgr.Instance.uiCamera;
        Anchor_Right.uiCamera = UIMgr.Instance.uiCamera;
        UIMgr.Instance.SetExtendCameraAnchor(Anchor_Left.transform, Anchor_Right.transform);
        UIMgr.Instance.SetExtendCameraOn(true, true);
        UserCastleInfo cInfo = DataMgr.Instance.GetCurCastleInfo();
        // A null castle info leaves the city name label unchanged.
        if (cInfo != null)
        {
            rMain_cName.text = cInfo.Name;
        }

        // Clearing first drops handlers from any earlier fill, so each click runs only the handler
        // added here.
        rMain_BtnDetail.onClick.Clear();
        EventDelegate tmpd = new EventDelegate(this, "ShowDetailPanel");
        rMain_BtnDetail.onClick.Add(tmpd);
        rMain_BtnSelect.onClick.Clear();

        if (isSeletRace)
        {
            getElement<UILabel>("Title/lbl_Title").text = I18N.T("race_info_6");
            // Selection flow: with GetCastleCount(0) equal to 1 and player level exactly 4, select
            // sends the request at once. At level 15 or above it stores the race and opens the
            // kingdom popup. Any other case only logs, leaving the select button with no handler.
            if (DataMgr.Instance.GetCastleCount(0) == 1 && DataMgr.Instance.UserData.Level == 4)
            {
                EventDelegate d = new EventDelegate(this, "SendRaceSelConfirm");
                rMain_BtnSelect.onClick.Add(d);
            }
            else if ((DataMgr.Instance.UserData.Level >= 15))
            {
                EventDelegate d = new EventDelegate(this, "SelCreatCityRace");
                rMain_BtnSelect.onClick.Add(d);
            }
            else
            {
                Log.E("城池信息有误！");
            }
        }
        else
        {
            // Change flow: the button opens the confirm panel, and timeTag records the base time
            // for every later countdown.
            getElement<UILabel>("Title/lbl_Title").text = I18N.T("race_info_19");
            rMain_BtnSelect.transform.FindChild("Label").GetComponent<UILabel>().text = I18N.T("race_info_20");
            EventDelegate tmpd1 = new EventDelegate(this, "BtnEventSelectRace");
            rMain_BtnSelect.onClick.Add(tmpd1);
            timeTag = Time.time;
        }

        // Random.Range with int arguments excludes the upper bound, so tag is 1, 2 or 3. Case 1
        // shows Cealti with no animation. Cases 2 and 3 show a race at once, then rotate once, and
        // when that rotation ends SetRaceItemDepth replaces the text with the race of the card
        // then centred.
        int tag = Random.Range(1, 4);
        if (tag == 1)
        {
            SetMainRaceInfo(RaceType.Cealti);
        }

        if (tag == 2)
        {
            SetMainRaceInfo(RaceType.Tukhante);
            SetRightTween();
            ContainPlayer.resetOnPlay = true;
            ContainPlayer.Play(true);
        }

        if (tag == 3)
        {
            SetMainRaceInfo(RaceType.Naromia);
            SetLeftTween();
            ContainPlayer.resetOnPlay = true;
            ContainPlayer.Play(true);
        }
    }

    #region DetailButtom

    private void ShowDetailPanel()
    {
        // Fills the panel before showing it, and hides the extended camera view while the panel is
        // open.
        InitDetailPanel();
        UIMgr.Instance.SetExtendCameraOn(false, false);
        UIMgr.Instance.ResetExtendCam();
        rDet_Panel.SetActive(true);
    }

    void InitDetailPanel()
    {
        // The city_race row for the current race gives the ids of its special army and building.
        // Those ids then key the fight_arms and city_building tables for the icon, name key and
        // description key.
        string aid = ConfigMgr.Instance.getValue(((int) curSelRace).ToString(), "spArmy", "city_race");
        string bid = ConfigMgr.Instance.getValue(((int) curSelRace).ToString(), "spBuild", "city_race");
        rDet_Title.text = I18N.T("race_name_" + ((int) curSelRace));
        rDet_Type.text = I18N.T("race_type_" + ((int) curSelRace));
        rDet_CharaInfo.text = I18N.T("race_spinfo_" + ((int) curSelRace));
        rDet_SpArmyPic.spriteName = ConfigMgr.Instance.getValue(aid, "icon", "fight_arms");
        string tmp = ConfigMgr.Instance.getValue(aid, "key_name", "fight_arms");
        rDet_SpArmyName.text = I18N.T(tmp);
        tmp = ConfigMgr.Instance.getValue(aid, "description_key", "fight_arms");
        rDet_SpArmyInfo.text = I18N.T(tmp);
        rDet_SpBudPic.spriteName = ConfigMgr.Instance.getValue(bid, "icon", "city_building");
        tmp = ConfigMgr.Instance.getValue(bid, "key_name", "city_building");
        rDet_SpBudName.text = I18N.T(tmp);
        tmp = ConfigMgr.Instance.getValue(bid, "key_description", "city_building");
        rDet_SpBudInfo.text = I18N.T(tmp);
    }

    void CloseDetailPanel()
    {
        rDet_Panel.SetActive(false);
        UIMgr.Instance.SetExtendCameraOn(true, true);
    }

    #endregion

    #region Selectbutton

    void BtnEventSelectRace()
    {
        InitSelectRace();
        UIMgr.Instance.SetExtendCameraOn(false, false);
        UIMgr.Instance.ResetExtendCam();
        conf_Panel.SetActive(true);
    }

    void InitSelectRace()
    {
        // Both flag lookups index the table directly, so a race id with no city_race row throws
        // KeyNotFoundException.
        Dictionary<string, Dictionary<string, string>> conf = ConfigMgr.Instance.getTable("city_race");
        int oldRace = (int)DataMgr.Instance.GetCurCastleInfo().Race;

        conf_cNameOld.text = DataMgr.Instance.GetCurCastleInfo().Name;

        // Race 0 counts as having no previous race and leaves the old side blank.
        if (oldRace != 0)
        {
            conf_rFlagOld.spriteName = conf[oldRace.ToString()]["flagPic"];
            conf_rNameOld.text = I18N.T("race_name_" + oldRace);
            conf_rCharaOld.text = I18N.T("race_type_" + oldRace);
        }
        else
        {
            conf_rFlagOld.spriteName = string.Empty;
            conf_rNameOld.text = string.Empty;
            conf_rCharaOld.text = string.Empty;
        }

        conf_rFlagNew.spriteName = conf[((int)curSelRace).ToString()]["flagPic"];
        conf_rNameNew.text = I18N.T("race_name_" + ((int)curSelRace));
        conf_rCharaNew.text = I18N.T("race_type_" + ((int)curSelRace));
        conf_Waring.text = I18N.T("race_warn");

        // The price comes from server config and must parse as an integer. If it exceeds the
        // player's gold, the figure is wrapped in NGUI colour markup to show red and confirm is
        // disabled. "N0" adds group separators, for example 12000 becomes "12,000" in an English
        // culture.
        int coinNeeded = int.Parse(DataMgr.Instance.configbyServer["changeRace"]["need_gold"]);
        if (coinNeeded > DataMgr.Instance.UserData.Gold)
        {
            conf_BtnCoin.text = "[FF2200]" + coinNeeded.ToString("N0") + "[-]";
            setButtonDisable(conf_BtnConfirm);
        }
        else
        {
            conf_BtnCoin.text = coinNeeded.ToString("N0");
        }
        // The confirm handler is chosen by the flow flag, and clearing first keeps a single
        // handler across repeated openings.
        conf_BtnConfirm.onClick.Clear();
        if (isSeletRace)
        {
            EventDelegate d = new EventDelegate(this, "SendRaceSelConfirm");
            conf_BtnConfirm.onClick.Add(d);
        }
        else
        {
            EventDelegate d = new EventDelegate(this, "SendRaceChangeMsg");
            conf_BtnConfirm.onClick.Add(d);
        }
    }

    void CloseConfPanel()
    {
        conf_Panel.SetActive(false);
        UIMgr.Instance.SetExtendCameraOn(true, true);
    }

    #endregion

    #region SendRaceSelMsg

    void SendRaceSelConfirm()
    {
        // Sends the request for the current castle with the centred race, then closes at once
        // without waiting for a reply.
        NetMgr.Instance.UINetCastleMsg.Send_Castle_upgrage_request(DataMgr.CCastleGuid, curSelRace);
        Close();
    }

    void SendRaceChangeMsg()
    {
        NetMgr.Instance.UINetCastleMsg.Send_ChangeRace_Request(DataMgr.CCastleGuid, curSelRace);
        // Also closes the city view page before closing this one.
        UIMgr.Instance.Close(EUIPage.UI_CityView);
        Close();
    }

    void SelCreatCityRace()
    {
        // Stores the race on DataMgr and opens the kingdom popup with data 2; this page stays open
        // underneath.
        DataMgr.Instance.CSCreatCityRace = curSelRace;
        UIMgr.Instance.Open(EUIPage.UI_KingdomPop, 2);
    }

    #endregion

    #endregion
}
