/*
 * Shows the online-time treasure box popup: a countdown while the box is locked, then a claimable
 * open box. TickMgr drives it through the OnLineTick and OnLineOver events subscribed in
 * addEventListener, and fillContent calls one of those handlers directly for the first state. A
 * claim runs OnLineOver, then CloseWindowOpen after 1.7 seconds, then a background click that
 * starts DelayClose and the open-box request answered in OpenBoxInfoResp. hasGet blocks the
 * handlers from that click until DelayClose closes the page.
 */
using System;
using System.Collections.Generic;

using UnityEngine;


using proto.new_message;
using LitJson;
using System.Collections;


public class UISystemOnLine : UIBase
{
    private readonly string UIAssetName = "Online_treasurePOP";

    private UISprite icon;
    private UISprite qua;
    private UILabel nme;

    private Transform _bg;
    private Transform _br;
    private Transform _br2;

    private UILabel _time;
    private UILabel _cnt;

    private TweenScale _ts;
    private TweenPosition _tp;
    private TweenScale _boxTs;
    private TweenPosition _boxTp;

    Transform boxClose;
    Transform boxOpen;

    private Transform _effectOk;
    private Animator _aniGet;

    /// <summary>
    /// Copy of the seconds left on the box, shown as the countdown text.
    /// </summary>
    private int t;

    /// <summary>
    /// Row of the item_bag table for the box's reward item, filled by whichever handler runs first.
    /// </summary>
    Dictionary<string, string> item;
    uint id = 0;
    /// <summary>
    /// hasInit stops the reward display from being rebuilt, and in this class it is only ever set
    /// to true. hasGet is set by the claim click and cleared at the end of DelayClose.
    /// </summary>
    bool hasInit = false;
    bool hasGet = false;

    protected override void addEventListener()
    {
        TickMgr.Instance.OnLineTick += new TickHandler(this.OnLineTick);
        TickMgr.Instance.OnLineOver += new TickHandler(this.OnLineOver);
    }

    /// <summary>
    /// Shows the countdown container only while the box cannot be claimed. With canGet true an
    /// active container is hidden; with canGet false an inactive one is shown. After a claim it
    /// stays hidden.
    /// </summary>
    void SetStatus(bool canGet)
    {
        if (_time.transform.parent.gameObject.activeSelf == canGet)
            _time.transform.parent.gameObject.SetActive(!canGet);
        if(hasGet)
            _time.transform.parent.gameObject.SetActive(false);
    }
    private void OnLineOver()
    {
        if (hasGet)
        {
            Log.W("OnLineOver 已经领取了奖励，不再执行下面的回调代码");
            return;
        }
        
        // Same reward setup as OnLineTick, for when the window opens with the box already
        // claimable.
        if(id != TickMgr.Instance.onLineBox.itemid && !hasInit)
        {
            hasInit = true;
            id = TickMgr.Instance.onLineBox.itemid;
            item = ConfigMgr.Instance.getTable("item_bag")[TickMgr.Instance.onLineBox.itemid.ToString()] ;
            icon.spriteName = item["icon"];
            qua.spriteName = Utils.GetQ(item["rare"]);
            // A failure while drawing the item count is logged, and the rest of the display still
            // fills in.
            try
            {
                Utils.CreateItemCount(qua, item,false,0);
            }
            catch(System.Exception e) 
            {
                Log.W("OnLineTick Excep:{0}", e.StackTrace );
            }
            nme.text = I18N.T(item["key_name"]);
            _cnt.text = "x" + TickMgr.Instance.onLineBox.itemcount.ToString();
        }

        Log.W("OnLineTick 当前宝箱可领取");
        // Enables the reward icon tweens and the box animator, then swaps the closed box for the
        // open one.
        _tp.enabled = true;
        _ts.enabled = true;
        _aniGet.enabled = true;

        if (boxClose.gameObject.activeSelf)
            boxClose.gameObject.SetActive(false);
        if (!boxOpen.gameObject.activeSelf)
            boxOpen.gameObject.SetActive(true);
        SetStatus(true);
        Log.W("OnLineTick等待宝箱动画播放完毕");
        // Claiming is enabled only after 1.7 seconds, giving the opening animation time to play.
        this.Invoke("CloseWindowOpen", 1.7f);
    }

    void CloseWindowOpen()
    {
        Log.W("OnLineTick宝箱动画播放完毕");
            // Skips binding if the background is gone, for example if the page was closed during
            // the delay.
            if (!_bg)
                return;
            // Replaces the close-on-click handler set by OnLineTick, so a click now claims instead
            // of closing.
            UIEventListener.Get(_bg.gameObject).onClick = delegate(GameObject go)
            {
                if(hasGet)
                {
                    Log.W("OnLineTick已经获取奖励，等待奖励获取动画结束中不能再领取");
                    return;
                }
                // Set before the request so that repeated clicks during the 0.8-second effect are
                // ignored.
                hasGet = true;
                if (_effectOk)
                    _effectOk.gameObject.SetActive(true);
                StartCoroutine(DelayClose(0.8f));
                Utils.ReqOpenBox(BoxType.OnLine, TickMgr.Instance.onLineBox.itemid, OpenBoxInfoResp);
            };
    }

    private void OnLineTick()
    {
        if (hasGet)
            return;

        // When onLineBox is null there is no box info, and the background click only closes the
        // window.
        if (TickMgr.Instance.onLineBox != null)
        {
            if (id != TickMgr.Instance.onLineBox.itemid && !hasInit)
            {
                hasInit = true;
                id = TickMgr.Instance.onLineBox.itemid;
                item = ConfigMgr.Instance.getTable("item_bag")[TickMgr.Instance.onLineBox.itemid.ToString()] ;
                icon.spriteName = item["icon"];
                qua.spriteName = Utils.GetQ(item["rare"]);
                try
                {
                    Utils.CreateItemCount(qua, item, false, 0);
                }
                catch (System.Exception e)
                {
                    Log.W("OnLineTick Excep:{0}", e.StackTrace);
                }
                nme.text = I18N.T(item["key_name"]);
                _cnt.text = "x" + TickMgr.Instance.onLineBox.itemcount.ToString();
            }

            t = TickMgr.Instance.onLineBox.left_time;
            // While time remains, the countdown shows, the box stays closed, and a background
            // click closes the window unless a claim is in progress.
            if (t > 0)
            {
                SetStatus(false);
                _time.text = UIUsefulTool.FormatTimeStr(t);
                UIEventListener.Get(_bg.gameObject).onClick = delegate(GameObject go)
                {
                    if(!hasGet)
                       Close();
                };
                t--;
                if (!boxClose.gameObject.activeSelf)
                    boxClose.gameObject.SetActive(true);
                if (boxOpen.gameObject.activeSelf)
                    boxOpen.gameObject.SetActive(false);
            }
        }
        else
        {
            Log.W("UISystemOnLine OnLineTick onLineBox为空");
            UIEventListener.Get(_bg.gameObject).onClick = delegate(GameObject go)
                {
                    if (!hasGet)
                        Close();
                };
        }
         
    }

    /// <summary>
    /// 显示领取宝箱动画，之后关闭界面
    /// </summary>
    /// <param name="seconds"></param>
    /// <returns></returns>
    private IEnumerator DelayClose(float seconds)
    {
        yield return new WaitForSeconds(seconds);

        // Flies the reward icon toward the mission button and the open box toward the online
        // button in world space, then closes after 0.65 seconds.
        icon.gameObject.AddComponent<ReWardShowItem>().Init(icon.transform.position, UIMainMenu.Instance.Btn_Mission.transform.position, false, false);

        _boxTp.worldSpace = true;
        _boxTp.from = _boxTp.transform.position;
        _boxTp.to = UIMainMenu.Instance.Btn_OnLine2.transform.position;

        _boxTs.enabled = true;
        _boxTp.enabled = true;

        yield return new WaitForSeconds(0.65f);
        Close();
        hasGet = false;
    }

    protected override void fillContent()
    {
        icon = getElement<UISprite>("Icon_item");
        _ts = getElement<TweenScale>("Icon_item");
        _tp = getElement<TweenPosition>("Icon_item");
        qua = getElement<UISprite>("Icon_item/box");
        nme = getElement<UILabel>("Icon_item/Lbl");
        _cnt = getElement<UILabel>("Icon_item/Lbl2");
         _time = getElement<UILabel>("Time/Lbl_time");
         _bg = getChild("bg");
         _br = getChild(_bg, "br");
         _br2 = getChild(_bg, "br2");
         _effectOk = getChild("Icon_item/FX_qieren");

         _aniGet = getElement<Animator>("baoxiang/baoxiang01/LingJiangBaoXiang");
        _boxTs = getElement<TweenScale>("baoxiang_open");
        _boxTp = getElement<TweenPosition>("baoxiang_open");
        boxClose = getChild("baoxiang_close");
        boxOpen = getChild("baoxiang_open");

        // Picks the first state directly instead of waiting for the next TickMgr event: countdown
        // when there is no box or time remains, claimable otherwise.
        if (TickMgr.Instance.onLineBox == null || TickMgr.Instance.onLineBox.left_time > 0)
            OnLineTick();
        else
            OnLineOver();
    }

    private void OpenBoxInfoResp(byte[] msg)
    {
        s2c_Open_Magic_Box_Response info = Serialize.Gamelogic_Deserialize<s2c_Open_Magic_Box_Response>(msg);
        Log.W("OpenBoxInfoResp errorCode={0}", info.error_code);
        // error_code 0 means success. item is a JSON array, and only the first entry's Item field
        // is reported with the OnLineGift event.
        if (info.error_code == 0)
        {
            Log.W("OpenBoxInfoResp item={0}", info.item);
            JsonData data = JsonMapper.ToObject(info.item);
            if (data.Count > 0)
            {
                FenvebexSDKExtend.SendEvent(FenvebexSDK.Instance, FenvebexEventType.OnLineGift, new string[] { data[0]["Item"].ToString() }, string.Empty);
            }
        }
        
        // Requests the next box when there is none or its time has run out, whether or not the
        // claim succeeded.
        if (TickMgr.Instance.onLineBox == null || TickMgr.Instance.onLineBox.left_time < 1)
        {
            TickMgr.Instance.ReqBoxInfo(BoxType.OnLine);
        }
                   
    }

    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
        // Unsubscribing with method groups removes the handlers added in addEventListener, because
        // delegates to the same method on the same instance compare equal.
        TickMgr.Instance.OnLineTick -= this.OnLineTick;
        TickMgr.Instance.OnLineOver -= this.OnLineOver;
    }

    protected override void afterFillContent()
    {
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(this.onLoadRes, "ui.ab", this.UIAssetName); 
    }
}
