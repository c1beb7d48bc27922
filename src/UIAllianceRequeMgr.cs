/*
 * Shows a panel with a close button and one switch, and sends a request when the switch moves away
 * from the league's stored auto-accept flag. Open loads the "AllianceRequMgrUI" asset from
 * "ui.ab". The loaded objects go to onLoadRes, which only forwards them to the base class.
 * fillContent then runs InitFields, which looks up the controls, sets two localized labels, wires
 * both callbacks and sets the switch's starting value from the flag.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 联盟请求管理
/// </summary>
public class UIAllianceRequeMgr : UIBase
{
    UIButton Btn_Close;        //关闭按钮
    mSwitchButton SwitchPanel; //联盟加入审批打开操作

    readonly string UIAssetName = "AllianceRequMgrUI";
    public UIAllianceRequeMgr()
    {
    }

    #region Override Methods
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
    protected override void fillContent()
    {
        this.InitFields();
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
        // References are cleared before the base Dispose runs, so this panel keeps no hold on its
        // controls afterwards.
        Btn_Close = null;
        SwitchPanel = null;
        base.Dispose();
    }
    #endregion

    #region Private Methods
    /// <summary>
    /// 获取控件
    /// </summary>
    private void InitFields()
    {
        Btn_Close = this.getElement<UIButton>("Top/Btn_Return");
        SwitchPanel = this.getElement<mSwitchButton>("Mid/ConPanel/SwitchBtn");

        this.getElement<UILabel>("Top/TopBg/lbl_Title").text = I18N.T("union_159"); //标头文字

        //文字
        this.getElement<UILabel>("Mid/ConPanel/lbl_Exp").text = I18N.T("union_160"); 

        this.setButtonClickEvent(Btn_Close, this, "BtnEventClose");

        //委托赋值
        EventDelegate eventDelegate = new EventDelegate(this, "ChangeSwitch");
        // Slot 0 is bound to the switch's own GameObject, so ChangeSwitch receives it as its btn
        // argument when onSwich fires.
        eventDelegate.parameters[0] = new EventDelegate.Parameter((object)SwitchPanel.gameObject);

        SwitchPanel.onSwich.Add(eventDelegate); //调用这个函数

        // The switch starts from the same flag that ChangeSwitch compares against, so the starting
        // state by itself gives no difference to send.
        SwitchPanel.GetComponent<mSwitchButton>().value = DataMgr.Instance.LeagueData.UserLeagueInfo.IsAutoAccept;
    }
    /// <summary>
    /// 关闭按钮
    /// </summary>
    private void BtnEventClose()
    {
        Close();
    }

    /// <summary>
    /// 更改开关
    /// </summary>
    /// <param name="btn"></param>
    private void ChangeSwitch(GameObject btn)
    {
        mSwitchButton mButton = btn.GetComponent<mSwitchButton>();
        var leagueInfo = DataMgr.Instance.LeagueData.UserLeagueInfo;

        // A request goes out only on a real change: flag true and switch true sends nothing, while
        // flag true and switch false sends 0. The stored flag is not updated here.
        if(leagueInfo.IsAutoAccept != mButton.value)
        {
            NetMgr.Instance.UINetAlliaceMsg.Send_Switch_MemberAllpy_Request(leagueInfo.LeagueID, mButton.value == false ? 0 : 1);
        }
    }
    #endregion
}
