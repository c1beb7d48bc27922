/*
 * Shows an alliance colour picker made of twenty selectable boxes in four rows, with two preview
 * swatches: one for the league's current colour and one for the colour being picked. fillContent
 * finds the widgets, numbers the boxes 1 to 20 and selects a starting box. The CurColorSelect
 * event then reports each box the player picks, and the handler tracks the picked box in
 * CurOnpress. The change button sends the picked box's colorID to the game server. On a successful
 * reply, the league data is updated and the current-colour swatch is repainted.
 */
using UnityEngine;
using System.Collections.Generic;
using proto;
using proto.new_message;

public class UIAllianceColorSelect : UIBase
{
    /// <summary>
    /// Label inside the gold button; ShowGold rewrites it whenever UpdateUserGold fires, so it must
    /// be found before the first ShowGold call.
    /// </summary>
    private UILabel goldLabel;
    private UIButton Btn_return;
    private UIButton ChangeButton;
    private ColorShowIcom leftIcon;
    private ColorShowIcom rightIcon;

    private Colorbox Colorbox_Line1_1;
    private Colorbox Colorbox_Line1_2;
    private Colorbox Colorbox_Line1_3;
    private Colorbox Colorbox_Line1_4;
    private Colorbox Colorbox_Line1_5;
    private Colorbox Colorbox_Line2_1;
    private Colorbox Colorbox_Line2_2;
    private Colorbox Colorbox_Line2_3;
    private Colorbox Colorbox_Line2_4;
    private Colorbox Colorbox_Line2_5;
    private Colorbox Colorbox_Line3_1;
    private Colorbox Colorbox_Line3_2;
    private Colorbox Colorbox_Line3_3;
    private Colorbox Colorbox_Line3_4;
    private Colorbox Colorbox_Line3_5;
    private Colorbox Colorbox_Line4_1;
    private Colorbox Colorbox_Line4_2;
    private Colorbox Colorbox_Line4_3;
    private Colorbox Colorbox_Line4_4;
    private Colorbox Colorbox_Line4_5;
    private UISprite NowPicColor;

    private UISprite NewPicColor;

    /// <summary>
    /// Box picked most recently through the CurColorSelect event; it is null until the first pick,
    /// and ChangeButtonFunc sends nothing while it is null.
    /// </summary>
    private Colorbox CurOnpress;

    private readonly string UIAssetName = "AllianceColorSelect";
    

    public UIAllianceColorSelect()
    {

    }

    /// <summary>
    /// The base class is opened first, then the panel asset is requested; onLoadRes hands the
    /// loaded objects back to the base class, which drives the remaining lifecycle hooks.
    /// </summary>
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
        EventSysteam.CurColorSelect += CurColorSelectFunc;
        EventSysteam.UpdateUserGold += ShowGold;
    }

    /// <summary>
    /// Order matters here: InitPage assigns every box field, SetColorID numbers those boxes, and
    /// only then can a box be selected by ID or clicked.
    /// </summary>
    protected override void fillContent()
    {
        InitPage();
        SetColorID();
        // A LeagueColor of 0 is treated as "no colour yet"; in that case the first box (colorID 1)
        // is clicked as the default pick.
        if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueColor != 0)
        {
            EventSysteam.Raise_CurColorSelectID(DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueColor);
            // Both swatches are set directly because CurColorSelectFunc leaves NewPicColor
            // untouched the first time it sees a box, when CurOnpress is still null.
            SetPicColorRGB(DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueColor, NowPicColor);
            SetPicColorRGB(DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueColor, NewPicColor);
        }
        else
        {
            Colorbox_Line1_1.OnClick();
            // SetPicColorRGB maps IDs 0 and 1 to the same red, so the default swatches match the
            // colour of box 1.
            SetPicColorRGB(0, NowPicColor);
            SetPicColorRGB(0, NewPicColor);
        }
    }

    protected override void handleLanguage()
    {

    }

    /// <summary>
    /// Unhooks the two handlers added in addEventListener, so a closed panel no longer reacts to
    /// selection or gold events.
    /// </summary>
    protected override void removeEventListener()
    {
        EventSysteam.CurColorSelect -= CurColorSelectFunc;
        EventSysteam.UpdateUserGold -= ShowGold;
    }

    protected override void afterFillContent()
    {

    }

    /// <summary>
    /// Drops the widget references before the base class disposes the panel.
    /// </summary>
    public override void Dispose()
    {
        Btn_return = null;
        ChangeButton = null;
        leftIcon = null;
        rightIcon = null;

        Colorbox_Line1_1 = null;
        Colorbox_Line1_2 = null;
        Colorbox_Line1_3 = null;
        Colorbox_Line1_4 = null;
        Colorbox_Line1_5 = null;
        Colorbox_Line2_1 = null;
        Colorbox_Line2_2 = null;
        Colorbox_Line2_3 = null;
        Colorbox_Line2_4 = null;
        Colorbox_Line2_5 = null;
        Colorbox_Line3_1 = null;
        Colorbox_Line3_2 = null;
        Colorbox_Line3_3 = null;
        Colorbox_Line3_4 = null;
        Colorbox_Line3_5 = null;
        Colorbox_Line4_1 = null;
        Colorbox_Line4_2 = null;
        Colorbox_Line4_3 = null;
        Colorbox_Line4_4 = null;
        Colorbox_Line4_5 = null;
        NowPicColor = null;
        NewPicColor = null;

        base.Dispose();
    }

    /// <summary>
    /// All paths are relative to the loaded panel; the title, side labels and button text are
    /// filled from localisation keys.
    /// </summary>
    private void InitPage()
    {
        UIButton btn_gold = getElement<UIButton>("Top/Btn_Charge");
        goldLabel = getElement<UILabel>(btn_gold.transform, "Label");
        setButtonClickEvent(btn_gold, this, "BtnGold_View");
        // The argument is ignored; ShowGold always reads the player's gold from DataMgr.
        ShowGold(0);
        getElement<UILabel>("Top/Bg/lbl_Title").text = I18N.T("union_162");

        getElement<UILabel>("Top/IconGroup/Left/Label").text = I18N.T("union_163");
        getElement<UILabel>("Top/IconGroup/Right/Label").text = I18N.T("union_164");

        getElement<UILabel>("Buttom/Title").text = I18N.T("union_165");
        Btn_return = getElement<UIButton>("Top/Btn_Return");
        leftIcon = getElement<ColorShowIcom>("Top/IconGroup/Left");
        rightIcon = getElement<ColorShowIcom>("Top/IconGroup/Right");
        ChangeButton = getElement<UIButton>("ChangeButton");

        // Row N, position M maps to field Colorbox_LineN_M; SetColorID relies on exactly these
        // twenty assignments.
        Colorbox_Line1_1 = getElement<Colorbox>("Buttom/ColorGroup/Line1/BoxGroup_1");
        Colorbox_Line1_2 = getElement<Colorbox>("Buttom/ColorGroup/Line1/BoxGroup_2");
        Colorbox_Line1_3 = getElement<Colorbox>("Buttom/ColorGroup/Line1/BoxGroup_3");
        Colorbox_Line1_4 = getElement<Colorbox>("Buttom/ColorGroup/Line1/BoxGroup_4");
        Colorbox_Line1_5 = getElement<Colorbox>("Buttom/ColorGroup/Line1/BoxGroup_5");
        Colorbox_Line2_1 = getElement<Colorbox>("Buttom/ColorGroup/Line2/BoxGroup_1");
        Colorbox_Line2_2 = getElement<Colorbox>("Buttom/ColorGroup/Line2/BoxGroup_2");
        Colorbox_Line2_3 = getElement<Colorbox>("Buttom/ColorGroup/Line2/BoxGroup_3");
        Colorbox_Line2_4 = getElement<Colorbox>("Buttom/ColorGroup/Line2/BoxGroup_4");
        Colorbox_Line2_5 = getElement<Colorbox>("Buttom/ColorGroup/Line2/BoxGroup_5");
        Colorbox_Line3_1 = getElement<Colorbox>("Buttom/ColorGroup/Line3/BoxGroup_1");
        Colorbox_Line3_2 = getElement<Colorbox>("Buttom/ColorGroup/Line3/BoxGroup_2");
        Colorbox_Line3_3 = getElement<Colorbox>("Buttom/ColorGroup/Line3/BoxGroup_3");
        Colorbox_Line3_4 = getElement<Colorbox>("Buttom/ColorGroup/Line3/BoxGroup_4");
        Colorbox_Line3_5 = getElement<Colorbox>("Buttom/ColorGroup/Line3/BoxGroup_5");
        Colorbox_Line4_1 = getElement<Colorbox>("Buttom/ColorGroup/Line4/BoxGroup_1");
        Colorbox_Line4_2 = getElement<Colorbox>("Buttom/ColorGroup/Line4/BoxGroup_2");
        Colorbox_Line4_3 = getElement<Colorbox>("Buttom/ColorGroup/Line4/BoxGroup_3");
        Colorbox_Line4_4 = getElement<Colorbox>("Buttom/ColorGroup/Line4/BoxGroup_4");
        Colorbox_Line4_5 = getElement<Colorbox>("Buttom/ColorGroup/Line4/BoxGroup_5");
        // The swatch sprites sit under the left and right icons: left shows the league's saved
        // colour, right shows the pick.
        NowPicColor = getElement<UISprite>("Top/IconGroup/Left/Top");
        NewPicColor = getElement<UISprite>("Top/IconGroup/Right/Top");
        setButtonClickEvent(Btn_return, this, "Btn_CloseUIPanel");
        setButtonClickEvent(ChangeButton, this, "ChangeButtonFunc");
        getElement<UILabel>(ChangeButton.transform, "lbl_Name").text = I18N.T("union_166");
    }

    /// <summary>
    /// Converts 0–255 channel values into Unity's 0–1 range; for example, ID 2 gives (6/255,
    /// 99/255, 147/255) ≈ (0.024, 0.388, 0.576).
    /// </summary>
    private void SetPicColorRGB(int ColorID,UISprite CurPic)
    {
        Debug.LogError("ColorID=" + ColorID);
        // Only IDs 0 to 6 have a case; any other ID leaves the sprite's existing colour as it is.
        switch (ColorID)
        {
            case 0:
                CurPic.color = new Color(255f / 255f, 0f / 255f, 0f / 255f);
                break;
            case 1:
                CurPic.color = new Color(255f / 255f, 0f / 255f, 0f / 255f);
                break;
            case 2:
                CurPic.color = new Color(6f / 255f, 99f / 255f, 147f / 255f);
                break;
            case 3:
                CurPic.color = new Color(0f / 255f, 195f / 255f, 190f / 255f);
                break;
            case 4:
                CurPic.color = new Color(169f / 255f, 119f / 255f, 5f / 255f);
                break;
            case 5:
                CurPic.color = new Color(164f / 255f, 164f / 255f, 164f / 255f);
                break;
            case 6:
                CurPic.color = new Color(6f / 255f, 105f / 255f, 0f / 255f);
                break;
        }

    }

    /// <summary>
    /// Numbers the boxes row by row, left to right, so row r, position c gets (r-1)*5 + c; for
    /// example, Line3_2 gets 12. These IDs are what the server request carries.
    /// </summary>
    private void SetColorID()
    {
        Colorbox_Line1_1.colorID = 1;
        Colorbox_Line1_2.colorID = 2;
        Colorbox_Line1_3.colorID = 3;
        Colorbox_Line1_4.colorID = 4;
        Colorbox_Line1_5.colorID = 5;

        Colorbox_Line2_1.colorID = 6;
        Colorbox_Line2_2.colorID = 7;
        Colorbox_Line2_3.colorID = 8;
        Colorbox_Line2_4.colorID = 9;
        Colorbox_Line2_5.colorID = 10;

        Colorbox_Line3_1.colorID = 11;
        Colorbox_Line3_2.colorID = 12;
        Colorbox_Line3_3.colorID = 13;
        Colorbox_Line3_4.colorID = 14;
        Colorbox_Line3_5.colorID = 15;

        Colorbox_Line4_1.colorID = 16;
        Colorbox_Line4_2.colorID = 17;
        Colorbox_Line4_3.colorID = 18;
        Colorbox_Line4_4.colorID = 19;
        Colorbox_Line4_5.colorID = 20;
    }

    /// <summary>
    /// Handles the box reported by the CurColorSelect event and keeps at most one previous box's
    /// highlight visible.
    /// </summary>
    private void CurColorSelectFunc(Colorbox m_CurOnpress)
    {
        // On the very first event the box is only recorded; the method returns before recolouring
        // NewPicColor.
        if (CurOnpress != null)
        {
            // Picking the box that is already selected changes nothing.
            if (m_CurOnpress.colorID != CurOnpress.colorID)
            {
                // Hides the old box's press highlight before switching, so only the new box stays
                // marked.
                CurOnpress.colorOnpress.gameObject.SetActive(false);
                CurOnpress = m_CurOnpress;
            }else
            {
                return;
            }
        }else
        {
            CurOnpress = m_CurOnpress;
            return;
        }
        // Reached only when the pick moves from one box to a different one; the right-hand swatch
        // then previews the new ID.
        SetPicColorRGB(m_CurOnpress.colorID,NewPicColor);
    }

    /// <summary>
    /// Does nothing until some box has been picked.
    /// </summary>
    private void ChangeButtonFunc()
    {
        if (CurOnpress != null)
        {
            c2s_Set_leagueColor_request(CurOnpress.colorID);
        }
        
    }

    private void Btn_CloseUIPanel()
    {
        Close();
    }

    /// <summary>
    /// Builds the colour-change request from the player ID, the league ID and the chosen colour,
    /// serialises it, and sends it with s2c_Set_leagueColor_response registered as the reply
    /// handler.
    /// </summary>
    public void c2s_Set_leagueColor_request(int colorID)
    {
        byte[] msg = null;
        c2s_Set_leagueColor_request message = new c2s_Set_leagueColor_request();
        message.role_id = DataMgr.Instance.UserData.UserID;
        message.league_id = DataMgr.Instance.LeagueData.SelfLeagueID;
        // Box IDs are 1 to 20, so the cast to the unsigned protocol field stays in range.
        message.color_id = (uint)colorID;
        Debug.LogError("role_id_" + message.role_id + "league_id_" + message.league_id + "color_id_" + message.color_id);
        msg = Serialize.GetProtocolBuffer<proto.new_message.c2s_Set_leagueColor_request>(message);
        NetMgr.Instance.SendMessageToGameSvr(2427, msg, s2c_Set_leagueColor_response);
    }

    /// <summary>
    /// Decodes the server reply; error code 0 means the change was accepted.
    /// </summary>
    public void s2c_Set_leagueColor_response(byte[] msg)
    {
        s2c_Set_leagueColor_response message = Serialize.Gamelogic_Deserialize<s2c_Set_leagueColor_response>(msg);
        if (message.error_code == 0)
        {
            // The local league record and the left-hand swatch are updated only after the server
            // confirms, so the saved colour never runs ahead of the server.
            DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueColor = CurOnpress.colorID;
            SetPicColorRGB(CurOnpress.colorID,NowPicColor);
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_40"));
        }
        else
        {
            // Any non-zero error code is passed as a number to the shared dialog.
            UIMgr.Instance.PopupDialog(null, (int)message.error_code);
        }
    }

    /// <summary>
    /// Registered on UpdateUserGold; the event's value is not used, because the label always shows
    /// DataMgr's current gold.
    /// </summary>
    private void ShowGold(int gold)
    {
        // The N0 format adds group separators and no decimals; for example, 1234567 shows as
        // "1,234,567" under an English culture.
        goldLabel.text = string.Format("{0:N0}", DataMgr.Instance.UserData.Gold);
    }

    /// <summary>
    /// Opens the charge/gift list page on top of this panel.
    /// </summary>
    private void BtnGold_View()
    {
        UIMgr.Instance.Open(EUIPage.UI_Charge_Gift_List, null);
    }
}
