/*
 * Lets the player edit their alliance's description. Open loads the asset bundle asynchronously,
 * and fillContent then sets up the labels, the buttons and the input. While the player types, the
 * text is limited to 240 UTF-8 bytes. Confirming sends the text for the player's own league and
 * closes the window.
 */
using System.Text;
using UnityEngine;

public class UIAllianceEidtDisc : UIBase {

    private UILabel lbl_WordNum;
    private UIInput InputContent;

    /// <summary>
    /// Set to 240 in InitFields and used in three ways: as the input's characterLimit, as the byte
    /// cap in InputChangeEvent and as the character cap in BtnEvent_Confirm.
    /// </summary>
    private int WordNumLimit;

    private int inputLenght;

    private readonly string UIAssetName = "AllianceEditDescUI";

    public UIAllianceEidtDisc()
        : base() {

    }

    public override void Open(UIData uidata, object data = null) {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(System.Collections.Generic.List<GameObject> gos) {
        base.onLoadRes(gos);
    }

    protected override void addEventListener(){
    }

    protected override void fillContent() {
        InitFields();
    }

    protected override void handleLanguage() {
    }

    protected override void removeEventListener() {
    }

    protected override void afterFillContent() {
    }

    public override void Dispose() {
        base.Dispose();
    }

    /// <summary>
    /// Holds the last accepted text, which InputChangeEvent restores when an edit pushes the byte
    /// count over the limit.
    /// </summary>
    string m_Pre_input = string.Empty;

    private void InitFields() {
        lbl_WordNum = getElement<UILabel>("Mid/Cont_Input/lbl_Num");
        InputContent = getElement<UIInput>("Mid/Cont_Input");

        getElement<UILabel>("Top/BuildFin/lbl_Title").text = I18N.T("alliance_administration_8");

        getElement<UILabel>("Mid/lbl_Exp").text = I18N.T("alliance_administration_13");

        WordNumLimit = 240;
        getElement<UILabel>("Mid/Cont_Input/lbl_LimitNum").text = " / " + WordNumLimit;

        InputContent.characterLimit = WordNumLimit;

        //load words number
        if(DataMgr.Instance.LeagueData.SelfLeagueID != 0) {
            string leagueDesc = DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueManifesto;
            // The counter shows the byte count, not the character count.
            lbl_WordNum.text = UIUsefulTool.AddTextColor(Encoding.UTF8.GetBytes(leagueDesc).Length.ToString(), TextColor.black);
            InputContent.value = leagueDesc;
            m_Pre_input = leagueDesc;
            getElement<UILabel>("Mid/Cont_Input/Lbl_Content").text = leagueDesc;
        }

        setButtonClickEvent(getElement<UIButton>("Top/BuildFin/Btn_Return"), this, "BtnEvent_Close");

        setButtonClickEvent(getElement<UIButton>("Mid/Btn_Confirm"), this, "BtnEvent_Confirm");
        getElement<UILabel>("Mid/Btn_Confirm/Label").text = I18N.T("union_166");

        // onChange fires on every edit, including the revert that InputChangeEvent makes itself.
        EventDelegate OnChange = new EventDelegate(this, "InputChangeEvent");
        InputContent.onChange.Add(OnChange);


    }

    private void BtnEvent_Close() {
        Close();
    }
    private void BtnEvent_Confirm() {
        string describe = InputContent.value;
        // This check counts characters rather than bytes, and text over the limit shows a dialog
        // and leaves the window open instead of sending.
        if(describe.Length > WordNumLimit) {
            UIMgr.Instance.PopupDialog(null, new string[] {
                I18N.T("world_info_9"),
                I18N.T("research_16"),
                I18N.T("prompt_info_63"),
            });
            return;
        } else {
            NetMgr.Instance.UINetAlliaceMsg.Send_Edit_League_Describe_Request(DataMgr.Instance.LeagueData.SelfLeagueID, describe);
        }
        Close();
    }
    /// <summary>
    /// Counts UTF-8 bytes, where a character in the common CJK range takes three. 80 such
    /// characters give 240 bytes and are kept, while an 81st gives 243 and the input falls back to
    /// m_Pre_input.
    /// </summary>
    private void InputChangeEvent() {
        inputLenght = Encoding.UTF8.GetBytes(InputContent.value).Length;
        if(inputLenght > WordNumLimit) {
            InputContent.value = m_Pre_input;
            lbl_WordNum.text = UIUsefulTool.AddTextColor(Encoding.UTF8.GetBytes(InputContent.value).Length.ToString(), TextColor.black);
        } else {
            m_Pre_input = InputContent.value;
            lbl_WordNum.text = UIUsefulTool.AddTextColor(inputLenght.ToString(), TextColor.black);
        }
    }

}
