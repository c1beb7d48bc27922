/*
 * Edits the names of the five alliance ranks. While it is open, the alliance manager page is
 * hidden; Dispose shows that page again. Each rank tab switches between a view mode (name label
 * plus edit button) and an edit mode (input plus confirm button). Confirm checks the typed name's
 * characters and sends a rename request. The EID_RefreshRankNameEdit event reloads every name and
 * returns all tabs to view mode.
 */
using UnityEngine;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using proto;
using proto.new_message;

public class UIAllianceEditName : UIBase
{
    /// <summary>
    /// Maximum width allowed for the label paired with a name input before a typed change is
    /// reverted.
    /// </summary>
    const int WordNumLimit = 144;
    private UIButton Btn_Close;
    private Transform TabGrid;

    /// <summary>
    /// Rank number (1 to 5) of the tab in edit mode; it is sent with the rename request.
    /// </summary>
    private int CurSelRank;
    private string CurSelName;

    private readonly string UIAssetName = "AllianceEditNameUI";
    
    /// <summary>
    /// Last input text that passed the width check; it is shared by all five inputs.
    /// </summary>
    private string m_String_pre;
    private string m_String_now;

    public UIAllianceEditName()
    {

    }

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
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_RefreshRankNameEdit, RefreshRankTab);
    }

    protected override void fillContent()
    {
        // The alliance manager page is hidden for as long as this panel is open.
        Show_Hide_Page(false);
        InitFields();
    }

    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_RefreshRankNameEdit, RefreshRankTab);
    }

    protected override void afterFillContent()
    {
    }

    public override void Dispose()
    {
        // Restores the page hidden in fillContent before releasing the widgets.
        Show_Hide_Page(true);
        Btn_Close = null;
        TabGrid = null;
        base.Dispose();
    }

    /// <summary>
    /// Sets each tab's name from LeagueRackName, which must hold at least five entries. Each edit
    /// button gets its tab number as a string, and each confirm button and input gets its own
    /// widgets through NGUI delegate parameters.
    /// </summary>
    private void InitFields()
    {
        Btn_Close = getElement<UIButton>("Top/BuildFin/Btn_Return");
        TabGrid = getChild("Mid");
        setButtonClickEvent(Btn_Close, this, "BtnEventReturn");
        getElement<UILabel>("Top/BuildFin/lbl_Title").text = I18N.T("alliance_administration_4");
        string[] Leagues = DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueRackName;
        UIButton btn_Editor = null;
        UIInput input_Input = null;
        UILabel lbl_SelNum = null;
        // Tabs are numbered 1 to 5 in the hierarchy; the name array is zero-based, hence _index -
        // 1.
        for (int _index = 1; _index < 6; _index++)
        {
            getElement<UILabel>(TabGrid, string.Format("Tab_{0}/lbl_rank", _index)).text = Leagues[_index - 1];
            btn_Editor = getElement<UIButton>(TabGrid, string.Format("Tab_{0}/btn_Edit", _index));
            setButtonClickEvent(btn_Editor, this, "BtnEventEditName", _index.ToString());
            getElement<UILabel>(btn_Editor.transform, "Label").text = I18N.T("record_info_10");
            input_Input = getElement<UIInput>(TabGrid, string.Format("Tab_{0}/input/spr_Input", _index));
            lbl_SelNum = getElement<UILabel>(TabGrid, string.Format("Tab_{0}/input/lbl_SelNum", _index));
            btn_Editor = getElement<UIButton>(TabGrid, string.Format("Tab_{0}/btn_Confirm", _index));
            getElement<UILabel>(btn_Editor.transform, "Label").text = I18N.T("prompt_info_44");
            // The confirm handler receives this tab's input as its argument, so one method serves
            // all five tabs.
            EventDelegate _The_Event_delegate = new EventDelegate(this, "BtnEventConfirm");
            _The_Event_delegate.parameters[0] = new EventDelegate.Parameter(input_Input);
            btn_Editor.onClick.Add(_The_Event_delegate);
            // The change handler receives the input and its count label, in that order, matching
            // InputChangeEvent's parameters.
            EventDelegate _Change_Event = new EventDelegate(this, "InputChangeEvent");
            _Change_Event.parameters[0] = new EventDelegate.Parameter(input_Input);
            _Change_Event.parameters[1] = new EventDelegate.Parameter(lbl_SelNum);
            input_Input.onChange.Add(_Change_Event);
        }
    }

    private void BtnEventReturn()
    {
        Close();
    }

    /// <summary>
    /// Puts the chosen tab into edit mode with the current name prefilled, and disables every other
    /// tab's edit button so only one rank is edited at a time.
    /// </summary>
    private void BtnEventEditName(string rank)
    {
        CurSelRank = int.Parse(rank);
        UIButton btn_Editor = null;
        for (int i = 1; i < 6; i++)
        {
            btn_Editor = getElement<UIButton>(TabGrid, string.Format("Tab_{0}/btn_Edit", i));
            if (i == CurSelRank)
            {
                UILabel lbl_Rank = getElement<UILabel>(TabGrid, string.Format("Tab_{0}/lbl_rank", i));
                UIInput input_Input = getElement<UIInput>(TabGrid, string.Format("Tab_{0}/input/spr_Input", i));
                input_Input.value = lbl_Rank.text;
                CurSelName = lbl_Rank.text;
                input_Input.transform.parent.gameObject.SetActive(true);
                lbl_Rank.gameObject.SetActive(false);
                btn_Editor.gameObject.SetActive(false);
                getChild(TabGrid, string.Format("Tab_{0}/btn_Confirm", i)).gameObject.SetActive(true);
            }
            else
            {
                // Other tabs stay in view mode; RefreshRankTab re-enables these buttons.
                setButtonDisable(btn_Editor);
            }
        }
    }

    /// <summary>
    /// Sends the rename only when the whole name matches the allowed character set; otherwise it
    /// shows a dialog and changes nothing.
    /// </summary>
    private void BtnEventConfirm(UIInput lblname)
    {
        string _Name = lblname.value;
        // Accepts one or more CJK unified ideographs (U+4E00–U+9FA5), underscores, ASCII letters
        // or digits; an empty name fails because of the +.
        Regex _SaveName = new Regex("^[\u4e00-\u9fa5_a-zA-Z0-9]+$");
        if (!_SaveName.IsMatch(_Name))
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("world_info_9"), I18N.T("research_16"), I18N.T("prompt_info_62"));
            return;
        }
        // The tab stays in edit mode here; it returns to view mode when EID_RefreshRankNameEdit
        // fires.
        NetMgr.Instance.UINetAlliaceMsg.Change_RankName_Request(DataMgr.Instance.LeagueData.SelfLeagueID, CurSelRank, _Name);
    }

    /// <summary>
    /// Reverts the input to the last accepted text whenever the paired label grows wider than
    /// WordNumLimit; otherwise it records the new text as accepted.
    /// </summary>
    private void InputChangeEvent(UIInput _input, UILabel _lbl)
    {
        m_String_now = _input.value;
        // Setting _input.value here can fire onChange again; the width is then checked once more
        // against the reverted text.
        if (_lbl.width > WordNumLimit)
        {
            _input.value = m_String_pre;
            return;
        }
        m_String_pre = m_String_now;
    }

    /// <summary>
    /// Rewrites all five names from league data and resets every tab to view mode with its edit
    /// button enabled, which also clears the disabling done by BtnEventEditName.
    /// </summary>
    private void RefreshRankTab(CoreEvent<bool> e)
    {
        string[] Leagues = DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueRackName;
        UIButton btn_Editor = null;
        for (int _index = 1; _index < 6; _index++)
        {
            getElement<UILabel>(TabGrid, string.Format("Tab_{0}/lbl_rank", _index)).text = Leagues[_index - 1];
            getChild(TabGrid, string.Format("Tab_{0}/lbl_rank", _index)).gameObject.SetActive(true);
            getChild(TabGrid, string.Format("Tab_{0}/input", _index)).gameObject.SetActive(false);
            getChild(TabGrid, string.Format("Tab_{0}/btn_Confirm", _index)).gameObject.SetActive(false);
            btn_Editor = getElement<UIButton>(TabGrid, string.Format("Tab_{0}/btn_Edit", _index));
            setButtonEnable(btn_Editor);
            btn_Editor.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// True shows the alliance manager page and false hides it; both calls go through UIMgr.
    /// </summary>
    private void Show_Hide_Page(bool _isShow)
    {
        if (_isShow)
        {
            UIMgr.Instance.Show(EUIPage.UI_AllianceManger, null);
        }
        else
        {
            UIMgr.Instance.Hide(EUIPage.UI_AllianceManger);
        }
    }
}
