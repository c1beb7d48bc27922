/*
 * Shows a search bar for jumping the kingdom map to a kingdom ID and an X/Y cell. InitFields fills
 * the fields with the current kingdom and camera position, wires the buttons, and attaches a clamp
 * to the X and Y inputs. Btn_GotoTargetPosition parses all three values, checks them, moves the
 * scene, and closes the popup.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UIKingdomSearchPop : UIBase
{
    private readonly string UIAssetName = "KingdomSerchPop";
    public UIKingdomSearchPop() { }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(new GameObjectLoadedCallback(onLoadRes), "ui.ab", new string[] { UIAssetName });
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
        InitFields();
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
        base.Dispose();
    }

    UILabel m_SPan_InputK, m_SPan_InputX, m_SPan_InputY;
    UIButton m_btnCancel, m_btnSearch;
    GameObject bg;
    public void InitFields()
    {
        //searchpanel-------
        m_SPan_InputK = getChild("TopPanle/KInput/lbl_InK").GetComponent<UILabel>();
        m_SPan_InputX = getChild("TopPanle/XInput/lbl_InX").GetComponent<UILabel>();
        m_SPan_InputY = getChild("TopPanle/YInput/lbl_InY").GetComponent<UILabel>();
        m_btnCancel = getChild("TopPanle/btnCancel").GetComponent<UIButton>();
        m_btnSearch = getChild("TopPanle/btnSearch").GetComponent<UIButton>();
        bg = (getChild("BlackBg")).gameObject;
        // A tap on the dark background closes the popup, the same as the cancel button.
        UIEventListener.Get(bg).onClick = closeFunc;

        setButtonClickEvent(m_btnCancel, this, "Btn_CloseSearchPanel");
        setButtonClickEvent(m_btnSearch, this, "Btn_GotoTargetPosition");
        //预设值
        m_SPan_InputK.text = DataMgr.CKingID.ToString();
        m_SPan_InputX.text = KindomSceneMgr.Instance.m_CameraDrag.lx.ToString();
        m_SPan_InputY.text = KindomSceneMgr.Instance.m_CameraDrag.ly.ToString();
        UILabel tem_label = getElement<UILabel>("TopPanle/temp_BG/PosName");
        tem_label.text = I18N.T("find_info_1");
        tem_label = getElement<UILabel>("TopPanle/Label");
        tem_label.text = I18N.T("find_info_2");
        tem_label = getElement<UILabel>("TopPanle/btnCancel/Label");
        tem_label.text = I18N.T("research_17");
        tem_label = getElement<UILabel>("TopPanle/btnSearch/Label");
        tem_label.text = I18N.T("march_management_6");
        UIInput xinput = getElement<UIInput>("TopPanle/XInput");
        EventDelegate change = new EventDelegate(this, "OnInputChange");
        // Each delegate carries its own input as the parameter, so OnInputChange clamps the field
        // that changed; the kingdom input gets no clamp.
        change.parameters[0] = new EventDelegate.Parameter(xinput);
        xinput.onChange.Add(change);

        UIInput yinput = getElement<UIInput>("TopPanle/YInput");
        change = new EventDelegate(this, "OnInputChange");
        change.parameters[0] = new EventDelegate.Parameter(yinput);
        yinput.onChange.Add(change);
    }
    /// <summary>
    /// Caps typed values at 1023; empty or non-numeric text and negatives pass through here and
    /// are rejected on search.
    /// </summary>
    public void OnInputChange(UIInput input)
    {
        int value;
        // For example, typing "1500" becomes "1023", while "-5" parses and is left alone.
        if (!Int32.TryParse(input.value, out value)) return;
        if (value > 1023)
        {
            input.value = "1023";
        }
    }
    private void Btn_CloseSearchPanel()
    {
        Close();
    }

    void closeFunc(GameObject ob)
    {
        Close();
    }
    private void Btn_GotoTargetPosition()
    {
        // Values are read from the labels, which mirror the inputs; empty or non-numeric text
        // fails to parse and is rejected together with the range check.
        uint K_ID;
        int X, Y;
        // The single & runs all three parses, so X and Y are always assigned; with && the compiler
        // would reject their use below.
        bool parsed = uint.TryParse(m_SPan_InputK.text, out K_ID) & int.TryParse(m_SPan_InputX.text, out X) & int.TryParse(m_SPan_InputY.text, out Y);
        // For example, X "1024" fails the range check, and a kingdom field reading "abc" fails to
        // parse; both show the same dialog.
        if (!parsed || X < 0 || X > 1023 || Y < 0 || Y > 1023 || K_ID < 0)
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("world_info_9"), I18N.T("research_16"), I18N.T("prompt_info_63"));
            return;
        }
        KindomSceneMgr.Instance.GotoTargetPosition(K_ID, X, Y, false);
        Btn_CloseSearchPanel();
    }
}
