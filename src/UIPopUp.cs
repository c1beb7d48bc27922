/*
 * Modal dialog page whose mode is chosen by the open data. Null shows the waiting spinner, a
 * 3-string array shows a one-button warning, and a 4-string array shows a cancel/confirm dialog.
 * Every button dispatches EID_PopupReturn stamped with this dialog's ID and PageID, so the opener
 * can match the reply, and then closes the page. Opening with any data also stops a running guide.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class UIPopUp : UIBase
{
    #region Assets

    private readonly string UIAssetName = "PopupUI";

    #endregion

    #region UIBase methods

    //打开UI
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    //资源加载完成
    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    //添加需要监听的事件
    protected override void addEventListener()
    {
    }

    //UI框架搭好之后，在这里填充数据
    protected override void fillContent()
    {
        // Buttons and panel depth are set up first so they hold in every mode, including the
        // spinner.
        InitFields();
        //如果没有内容，则为等待界面
        if (m_Data == null)
        {
            SetWaitingPanel();
        }
        else
        {
            // m_Data must be a string[] here; any other type throws InvalidCastException. Lengths
            // other than 3 or 4 show neither confirm panel.
            var param = (string[])m_Data;
            //三段应该为确定按钮
            if (param.Length == 3)
                SetOKPanel();
            else if (param.Length == 4)
                //  四段为选择按钮
                SetOKCanclePanel();

            //如果正在引导，关闭
            if (GuideMgr.Instance.IsGuideing)
            {
                // Passing false to StopGuilde ends the running guide so the dialog is not covered
                // by it.
                GuideMgr.Instance.StopGuilde(false);
            }
        }
    }

    //语言界面处理
    protected override void handleLanguage()
    {
    }

    //移除监听的事件
    protected override void removeEventListener()
    {
    }

    protected override void afterFillContent()
    {
    }

    #endregion

    #region private methods

    //释放资源
    public override void Dispose()
    {
        base.Dispose();
    }

    #endregion

    #region Init UI

    //初始化相关组件
    private void InitFields()
    {
        // One variable is reused for three buttons. Speed's cancel button returns 0, Warning's
        // confirm button returns 1, and Speed's OK button returns 1.
        var btnCancel = getChild("Confirm/Speed/Btn_Cancel");
        setButtonClickEvent(btnCancel, OnCancel);
        btnCancel = getChild("Confirm/Warning/Btn_Confirm");
        setButtonClickEvent(btnCancel, OnClickCancel);
        btnCancel = getChild("Confirm/Speed/Btn_Speed");
        setButtonClickEvent(btnCancel, OnClickOk);
        // Depth 200 makes this NGUI panel draw above panels with lower depth.
        m_PageUI.GetComponent<UIPanel>().depth = 200;
    }

    //转圈相关
    public void SetWaitingPanel()
    {
        var grinder = getChild("Waiting");
        grinder.gameObject.SetSafeActive(true);
    }

    //提示取消
    private void SetOKCanclePanel()
    {
        Transform panel = null;
        //转圈关闭 提示面板打开
        panel = getChild("Confirm");
        panel.gameObject.SetSafeActive(true);
        panel = getChild("Confirm/Speed");
        panel.gameObject.SetSafeActive(true);

        //参数
        UILabel labelInfo;
        var param = (string[])m_Data;

        //标题
        labelInfo = getElement<UILabel>("Confirm/Speed/lbl_Title");
        // Expected order of the four strings: title, cancel label, confirm label, content.
        labelInfo.text = param[0];
        //取消按钮
        labelInfo = getElement<UILabel>("Confirm/Speed/Btn_Cancel/Label");
        labelInfo.text = param[1];
        //确定按钮
        labelInfo = getElement<UILabel>("Confirm/Speed/Btn_Speed/Label");
        labelInfo.text = param[2];
        //内容填充
        labelInfo = getElement<UILabel>("Confirm/Speed/lbl_Content");
        // ClampContent cuts off text that does not fit the label's size.
        labelInfo.overflowMethod = UILabel.Overflow.ClampContent;
        labelInfo.text = param[3];
    }

    //提示确定
    private void SetOKPanel()
    {
        Transform panel = null;
        //转圈关闭 提示面板打开
        panel = getChild("Confirm");
        panel.gameObject.SetSafeActive(true);
        panel = getChild("Confirm/Warning");
        panel.gameObject.SetSafeActive(true);

        //参数
        UILabel labelInfo;
        var param = (string[])m_Data;

        //标题
        labelInfo = getElement<UILabel>("Confirm/Warning/lbl_Title");
        labelInfo.text = param[0];
        //确定按钮
        labelInfo = getElement<UILabel>("Confirm/Warning/Btn_Confirm/Label");
        labelInfo.text = param[1];
        //内容填充
        labelInfo = getElement<UILabel>("Confirm/Warning/lbl_Content");
        labelInfo.overflowMethod = UILabel.Overflow.ClampContent;
        // In the one-button mode, "|" in the content becomes a line break, e.g. "a|b" shows on two
        // lines.
        labelInfo.text = param[2].Replace("|", "\r\n");
    }

    #endregion


    #region Btn Event

    private void OnClickOk(GameObject go)
    {
        // Result 1 means confirm. The listener uses TargetSeqId and PageID to pick out its own
        // dialog.
        var ed = new CoreDialogEvent<int>(ECoreEventType.EID_PopupReturn, 1)
        {
            TargetSeqId = m_uiData.ID,
            PageID = m_uiData.PageID
        };
        EventMgr.Instance.DispatchEvent(ed);
        Close();
    }

    private void OnClickCancel(GameObject go)
    {
        // The one-button warning also returns 1, so listeners see its acknowledgement the same as
        // OK.
        var ed = new CoreDialogEvent<int>(ECoreEventType.EID_PopupReturn, 1)
        {
            TargetSeqId = m_uiData.ID,
            PageID = m_uiData.PageID
        };
        EventMgr.Instance.DispatchEvent(ed);
        Close();
    }

    private void OnCancel(GameObject go)
    {
        // Result 0 marks a cancel in the two-button dialog.
        var ed = new CoreDialogEvent<int>(ECoreEventType.EID_PopupReturn, 0)
        {
            TargetSeqId = m_uiData.ID,
            PageID = m_uiData.PageID
        };
        EventMgr.Instance.DispatchEvent(ed);
        Close();
    }

    #endregion
}
