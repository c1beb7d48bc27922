/*
 * Shows the account-binding window and keeps it in step with the Facebook and
 * GameCenter/GooglePlay link state. Open loads the prefab, and fillContent looks up the widgets
 * and draws the initial state from the SDK user when SDKMgr.CanUseFenvebex is true. While the
 * window is open, EID_Update_Bind_UI events redraw that state, and the SDK name callbacks fill in
 * linked account names that UpdateUI asked for. Button clicks start a bind, show notice dialogs,
 * or route a reset confirmation to Reset, which sends Recreate_Role_Request to the server.
 */
using UnityEngine;

//---------------------------------------------------------------
///账号绑定，用于绑定相关账号进度；
//---------------------------------------------------------------
public class UIAccountBind : UIBase
{
    #region //绑定facebook / gameCenter / switch / reset 按键信息的参数
    private UILabel facebookStatus;                 //  绑定状态的参数
    private UILabel gameCenterStatus;               
    private UILabel bindFacebookText;               //  绑定facebook的参数
    private UILabel bindGameCenterText;
    /// <summary>
    /// On Android, fillContent sets this sprite to "Google"; other platforms keep the prefab's
    /// sprite.
    /// </summary>
    private UISprite sprGameCenter;
    private UILabel status;                         //  底部状态
    private UILabel switchAccount;                  //  切换账号
    private UILabel resetText;                      //  重置账号
    private UILabel uiTip;                          //  绑定账号提示

    private UILabel title;                          //  界面标题
    private UILabel nick;                           //  角色昵称
    private UILabel power;                          // 战力
    private UISprite face;                          // 头像
    #endregion

    #region //绑定facebook / gameCenter / switch / reset 按键
    private UIButton btnBindFB;
    private UIButton btnBindGC;
    private UIButton btnSwitch;
    private UIButton btnReset;
    #endregion

    /// <summary>
    /// Open passes this name to GetAsset with the "ui.ab" bundle, so it has to match the prefab's
    /// asset name.
    /// </summary>
    private readonly string UIAssetName = "Account_BindUI";

    //注册 
    protected override void addEventListener()
    {
        // The SDK name callbacks are only subscribed when the SDK is usable, and
        // removeEventListener checks the same flag before unsubscribing.
        if (SDKMgr.CanUseFenvebex)
        {
            FenvebexSDK.Instance.OnUpdateGcName += UpdateGCName;
            FenvebexSDK.Instance.OnUpdateFbName += UpdateFbName;
        }
        // This event is subscribed whatever the SDK flag is; UpdateUI treats a null event or a
        // null user as "nothing linked".
        EventMgr.Instance.AddEventListener<FenvebexUser>(ECoreEventType.EID_Update_Bind_UI, UpdateUI);
    }

    // 更新Game center的名称
    private void UpdateGCName(string name)
    {
        // Android gets the GooglePlay prefix and every other platform, editor included, gets
        // GameCenter; UpdateUI uses the same split for its unlinked text.
        if (Application.platform == RuntimePlatform.Android)
        {
            gameCenterStatus.text = string.Format("GooglePlay:{0}", name);
        }
        else
        {
            gameCenterStatus.text = string.Format("GameCenter:{0}", name);
        }
    }

    // 更新FaceBook名称
    private void UpdateFbName(string name)
    {
        // Subscribed to OnUpdateFbName; UpdateUI calls GetFbName only when Facebook is linked and
        // the SDK is usable.
        facebookStatus.text = string.Format("Facebook:{0}", name);
    }

    // 更新UI
    private void UpdateUI(CoreEvent<FenvebexUser> arg)
    {
        // Both flags default to false, so a missing event or user draws the fully unlinked layout.
        // The bottom status ends red (FF2200) with pleyer_accounts_7 only when neither account is
        // linked. If either one is linked it is green (00F600) with pleyer_accounts_6, e.g.
        // fbState false and gcState true still gives green.
        bool fbState = false;
        bool gcState = false;

        if (arg != null && arg.Data != null)
        {
            fbState = arg.Data.IsLinkedFaceBook;
            gcState = arg.Data.IsLinkedGameCenter;
        }

        // Facebook绑定状态
        if (fbState)
        {
            // When linked, the status label is not written here; it keeps its previous text until
            // UpdateFbName delivers the account name.
            setButtonDisable(btnBindFB);
            bindFacebookText.text = I18N.T("pleyer_accounts_1");

            // 拉取Facebook账号名称
            if (SDKMgr.CanUseFenvebex)
            {
                FenvebexSDKExtend.GetFbName(FenvebexSDK.Instance);
            }
        }
        else
        {
            // The button is re-enabled because an earlier update may have disabled it when the
            // account was linked.
            setButtonEnable(btnBindFB);
            bindFacebookText.text = I18N.T("pleyer_accounts_3");
            facebookStatus.text = string.Format("Facebook:{0}", I18N.T("pleyer_accounts_2"));
        }

        // GameCenter/Google账号绑定状态
        if (gcState)
        {
            setButtonDisable(btnBindGC);
            bindGameCenterText.text = I18N.T("pleyer_accounts_1");

            // 拉取Game Center的账号名称
            if (SDKMgr.CanUseFenvebex)
            {
                FenvebexSDKExtend.GetGcName(FenvebexSDK.Instance);
            }
        }
        else
        {
            setButtonEnable(btnBindGC);
            // Caption key for iOS and other platforms, swapped for pleyer_accounts_15 on Android.
            string key = "pleyer_accounts_4";

            if (Application.platform == RuntimePlatform.Android)
            {
                key = "pleyer_accounts_15";
            }

            bindGameCenterText.text = I18N.T(key);

            if (Application.platform == RuntimePlatform.Android)
            {
                gameCenterStatus.text = string.Format("GooglePlay:{0}", I18N.T("pleyer_accounts_2"));
            }
            else
            {
                gameCenterStatus.text = string.Format("GameCenter:{0}", I18N.T("pleyer_accounts_2"));
            }
        }

        // 现在切换账号是使用快捷方式登录
        // 当FaceBook和GameCenter都未绑定的时候，切换账号使用的，就是使用快捷方式登录
        // 如果FaceBook和GameCenter有一个绑定了，另外一个没有绑定的情况下，切换账号切换的就是那个绑定的账号。
        status.text = string.Format("[{0}]{1}:{2}[-]"
             , (!fbState && !gcState) ? "FF2200" : "00F600"
             , I18N.T("pleyer_accounts_5")
             , (!fbState && !gcState) ? I18N.T("pleyer_accounts_7") : I18N.T("pleyer_accounts_6"));
    }

    /// <summary>
    /// Every widget is found by its path in the loaded prefab, so renaming a prefab node breaks the
    /// matching lookup. The fields must be assigned before the UpdateUI call below, because
    /// UpdateUI writes to them.
    /// </summary>
    protected override void fillContent()
    {
        facebookStatus = getElement<UILabel>("Mid/Btn_Facebook/Label_F");
        gameCenterStatus = getElement<UILabel>("Mid/Btn_GameCenter/Label_G");
        sprGameCenter = getElement<UISprite>("Mid/Btn_GameCenter/ICON");

        if (Application.platform == RuntimePlatform.Android)
        {
            sprGameCenter.spriteName = "Google";
        }

        bindFacebookText = getElement<UILabel>("Mid/Btn_Facebook/Lbl_FB");
        bindGameCenterText = getElement<UILabel>("Mid/Btn_GameCenter/Lbl_GC");

        status = getElement<UILabel>("Bottom_Btn/Label_state");
        switchAccount = getElement<UILabel>("Bottom_Btn/Btn_switch/Lbl_ADM");
        resetText = getElement<UILabel>("Bottom_Btn/Btn_new/Lbl_NEW");
        uiTip = getElement<UILabel>("Bottom_Btn/Label_tips");

        btnBindFB = getElement<UIButton>("Mid/Btn_Facebook");
        btnBindGC = getElement<UIButton>("Mid/Btn_GameCenter");
        btnSwitch = getElement<UIButton>("Bottom_Btn/Btn_switch");
        btnReset = getElement<UIButton>("Bottom_Btn/Btn_new");

        title = getElement<UILabel>("Top_title/Bg/lbl_Title");
        nick = getElement<UILabel>("Upper_Bg/Label_name");
        power = getElement<UILabel>("Upper_Bg/Label_Strength");
        face = getElement<UISprite>("Upper_Bg/Icon");

        if (SDKMgr.CanUseFenvebex)
        {
            // Wraps the SDK's current user in an event so the same handler used for
            // EID_Update_Bind_UI draws the first state. Without the SDK, the labels keep their
            // prefab text until an event arrives.
            UpdateUI(new CoreDialogEvent<FenvebexUser>(ECoreEventType.EID_Update_Bind_UI, FenvebexSDK.Instance.User));
        }

        // The four account buttons name their handlers as strings, so these must stay in step with
        // the private method names below.
        setButtonClickEvent(btnBindFB, this, "BindFacebook");
        setButtonClickEvent(btnBindGC, this, "BindGameCenter");
        setButtonClickEvent(btnSwitch, this, "AccountSwitch");
        setButtonClickEvent(btnReset, this, "AccountReset");
        setButtonClickEvent(getChild("Top_title/Btn_Return"), CloseWindow);
    }

    // 关闭当前界面
    private void CloseWindow(GameObject go)
    {
        Close();
    }

    //绑定Facebook
    private void BindFacebook(GameObject go)
    {
        Log.D("绑定Facebook", new object[0]);
        // No UI is changed here; any new link state has to arrive later through EID_Update_Bind_UI
        // or the name callbacks.
        FenvebexSDKExtend.Bind(FenvebexSDK.Instance, FenvebexBindType.FaceBook);
    }

    //绑定GameCenter
    private void BindGameCenter(GameObject go)
    {
        // Android是--GooglePlay，IOS是--GameCenter
        if (Application.platform == RuntimePlatform.Android)
        {
            Log.D("绑定GooglePlay", new object[0]);
            FenvebexSDKExtend.Bind(FenvebexSDK.Instance, FenvebexBindType.GameCenterOrGooglePlay);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // On iPhone no bind is started, only a notice dialog appears; platforms other than
            // Android and iPhone get no response.
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), I18N.T("prompt_info_81"));
        }
    }

    // 通过其他账号登录
    private void AccountSwitch(GameObject go)
    {
        // Neither branch switches accounts; each shows a platform-specific notice dialog, and
        // other platforms do nothing.
        if (Application.platform == RuntimePlatform.Android)
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), I18N.T("prompt_info_82"));
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), I18N.T("prompt_info_81"));
        }
    }

    // 重置账户
    private void AccountReset(GameObject go)
    {
        Log.W("AccountReset 账号重置", new object[0]);
        // Reads link state straight from the SDK user rather than the last event; without the SDK
        // both stay false.
        bool fbState = false;
        bool gcState = false;

        if (SDKMgr.CanUseFenvebex)
        {
            fbState = FenvebexSDK.Instance.User.IsLinkedFaceBook;
            gcState = FenvebexSDK.Instance.User.IsLinkedGameCenter;
        }

        // With any linked account, the confirmation dialog routes its answer to Reset.
        if (gcState || fbState)
        {
            UIMgr.Instance.PopupDialog(Reset, I18N.T("alliance_administration_11_1"), I18N.T("research_17"), I18N.T("research_16"), I18N.T("error_player_info_2"));
        }
        else
        {
            // Default key for iOS and other platforms, replaced by pleyer_accounts_16 on Android.
            // With the SDK usable, the dialog gets a null callback, so Reset is not reached from
            // it. Without the SDK, the dialog passes Reset.
            string key = "pleyer_accounts_14";
            if (SDKMgr.CanUseFenvebex)
            {
                if (Application.platform == RuntimePlatform.Android)
                {
                    key = "pleyer_accounts_16";
                }

                UIMgr.Instance.PopupDialog(null, I18N.T("pleyer_accounts_9"),
                    I18N.T("pleyer_accounts_12"), I18N.T(key));
            }
            else
            {
                UIMgr.Instance.PopupDialog(Reset, I18N.T("pleyer_accounts_9"),
                   I18N.T("pleyer_accounts_12"),
                    I18N.T("pleyer_accounts_9"), I18N.T(key));
            }
        }
    }

    // 账号重置
    private void Reset(int ret)
    {
        // Only a result of 1 resets. The reset button is disabled before the request is sent, so a
        // second tap on this window cannot send it again; any other result only logs.
        if (ret == 1)
        {
            setButtonDisable(btnReset);
            Log.W("devuser UIAccountBind 向服务器发送切换剧情引导状态的消息", new object[0]);
            NetMgr.Instance.Recreate_Role_Request();
        }
        else
        {
            Log.W("不重置", new object[0]);
        }
    }

    /// <summary>
    /// Fills the texts that do not depend on link state. Power uses "N0" with the current culture,
    /// e.g. 1234567 becomes 1,234,567 under en-US. The nick is drawn as "(tag)name".
    /// </summary>
    protected override void handleLanguage()
    {
        switchAccount.text = I18N.T("pleyer_accounts_8");
        resetText.text = I18N.T("pleyer_accounts_9");
        uiTip.text = I18N.T("pleyer_accounts_10");

        power.text = string.Format("{0}:{1}", I18N.T("resources_12"), DataMgr.Instance.UserData.Power.ToString("N0"));
        title.text = I18N.T("pleyer_accounts_11");
        nick.text = string.Format("({0}){1}", DataMgr.Instance.UserData.LeagueTag, DataMgr.Instance.UserData.UserName);
    }

    // 移除事件监听
    protected override void removeEventListener()
    {
        if (SDKMgr.CanUseFenvebex)
        {
            FenvebexSDK.Instance.OnUpdateGcName -= UpdateGCName;
            FenvebexSDK.Instance.OnUpdateFbName -= UpdateFbName;
        }
        EventMgr.Instance.RemoveEventListener<FenvebexUser>(ECoreEventType.EID_Update_Bind_UI, UpdateUI);
    }

    protected override void afterFillContent()
    {

    }

    //打开界面
    public override void Open(UIData uidata, object data = null)
    {
        // The base Open runs first; the window is built once GetAsset hands the prefab to
        // onLoadRes.
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

}
