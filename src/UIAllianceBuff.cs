/*
 * Runs an alliance buff screen with two toggle tabs. One tab lists the alliance-level buffs and
 * the player's castles; the other lists researched technology effects. OnInit binds the templates
 * and toggles, sets IsOpenTech, and sends All_League_Technology_Request. The reply arrives as
 * EID_Update_Alliance_DonateTechnology and is stored in AinfoList, which CreateTreItem reads when
 * its tab turns on. Each tab rebuild clears itemTable, appends clones of the Title, Lbl_info and
 * CityProperty_Item templates, then repositions the table and scroll view.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIAllianceBuff : UIBase {

    readonly string UIAssetName = "Alliance_buffUI";

    UITable itemTable;
    Transform itemTitle;
    Transform attriItem;
    Transform cityItem;
    UIScrollView view;
    UIToggle cityToggle;
    UIToggle treToggle;

    /// <summary>
    /// Stays null until the technology event arrives, and CreateTreItem draws nothing while it is
    /// null or empty.
    /// </summary>
    List<Alliance_Reas_Item_Info> AinfoList;
    public UIAllianceBuff()
    {

    }

    public override void Open(UIData uidata, object data = null) {

        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }
    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<List<Alliance_Reas_Item_Info>>(ECoreEventType.EID_Update_Alliance_DonateTechnology, SetAinfoList);
    }

    protected override void fillContent() {

        OnInit();
    }
    protected override void handleLanguage()
	{
		
	}
    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<List<Alliance_Reas_Item_Info>>(ECoreEventType.EID_Update_Alliance_DonateTechnology, SetAinfoList);
    }

    protected override void afterFillContent() {

    }

    public override void Dispose() {
        base.Dispose();
    }

    #region Init
    private void OnInit()
    {
        itemTable = getElement<UITable>("Dragpanel/Panel/Grid");
        itemTitle = getElement<Transform>("Title");
        attriItem = getElement<Transform>("Lbl_info");
        cityItem = getElement<Transform>("CityProperty_Item");
        view = getElement<UIScrollView>("Dragpanel/Panel");
        getElement<UIButton>("TITLE/Btn_Return").onClick.Add(new EventDelegate(() =>
        {
            // Clears the flag set in OnInit before the technology request is sent.
            NetMgr.Instance.NetMsgAllianceCastle.IsOpenTech = false;
            Close();
        }));

        cityToggle = getElement<UIToggle>("TabGroup/Top/Btn_a");
        treToggle = getElement<UIToggle>("TabGroup/Top/Btn_b");

        ShowKey();
        
        // The flag is set before the request goes out and is cleared by the return button.
        NetMgr.Instance.NetMsgAllianceCastle.IsOpenTech = true;
        NetMgr.Instance.NetMsgAllianceCastle.All_League_Technology_Request();

        // Each handler checks its own toggle's value, so only the tab being switched on rebuilds.
        cityToggle.onChange.Add(new EventDelegate(CreateCityBuff));
        treToggle.onChange.Add(new EventDelegate(CreateTreAttri));
    }

    private void ShowKey()
    {
        getElement<UILabel>("TITLE/Bg/lbl_Title").text = I18N.T("btn_city_35");
        getElement<UILabel>("TabGroup/Top/Btn_a/Label").text = I18N.T("btn_city_24");
        getElement<UILabel>("TabGroup/Top/Btn_a/Btn_All_enable/Label").text = I18N.T("btn_city_24");
        getElement<UILabel>("TabGroup/Top/Btn_b/Label").text = I18N.T("btn_city_36");
        getElement<UILabel>("TabGroup/Top/Btn_b/Btn_All_enable/Label").text = I18N.T("btn_city_36");
        getElement<UILabel>("CityProperty_Item/Label_city").text = I18N.T("city_info_1");
        getElement<UILabel>("CityProperty_Item/Label_weizhi").text = I18N.T("city_info_2");
        getElement<UILabel>("CityProperty_Item/Label_buff").text = string.Format("{0}：", I18N.T("btn_city_37"));
    }

    private void CreateCityBuff()
    {
        if (cityToggle.value)
        {
            // Closes DataMgr's space page before rebuilding; the technology tab does not do this.
            DataMgr.Instance.CloseSpacePage();
            // Old rows are removed immediately, so Reposition lays out only the new rows.
            itemTable.transform.RemoveAllChildImmediate();
            CreateBuffItem();
            CreateCityItem();
            itemTable.Reposition();
            view.ResetPosition();
        }
    }

    private void CreateCityItem()
    {
        CreateTitle(I18N.T("btn_city_38"));
        List<UserCastleInfo> castleInfo = DataMgr.Instance.CastlesInfo;
        for(int i = 0; i < castleInfo.Count; i ++)
        {
            // Rows are numbered from 1; a null entry uses this number to choose its placeholder
            // name.
            CreateCityItem(castleInfo[i], i + 1);
        }
    }

    private void CreateTitle(string title)
    {
        Transform item = Object.Instantiate(itemTitle) as Transform;
        if(item != null)
        {
            item.SetParent(itemTable.transform, false);
            getElement<UILabel>( item, "Lbl_1").text = title;
        }
    }



    private void CreateCityItem(UserCastleInfo castleInfo, int num)
    {
        Transform item = Object.Instantiate(cityItem) as Transform;
        if(item != null)
        {
            item.SetParent(itemTable.transform, false);
        }
        UILabel cityName = getElement<UILabel>(item, "Label_name");
        UILabel pos = getElement<UILabel>(item, "Label_pos");
        UILabel state = getElement<UILabel>(item, "Label_state");
        if (castleInfo != null)
        {
            cityName.text = castleInfo.Name;
            // [u]…[-] is NGUI underline markup; clicking the label jumps to that castle's K/X/Y
            // position.
            pos.text = string.Format("[u]K:{0} X:{1} Y:{2}[-]", castleInfo.KingID, castleInfo.PosX, castleInfo.PosY);
            UIEventListener.Get(pos.gameObject).onClick = delegate(GameObject go)
            {
                UnityEngineExtends.Click_Btn_GotoTar(castleInfo.KingID, castleInfo.PosX, castleInfo.PosY, true);
            };
            // LeagueRange 1 shows btn_city_39 in green; any other value shows btn_city_40 in red.
            state.text = castleInfo.LeagueRange == 1 ? I18N.T("btn_city_39") : I18N.T("btn_city_40");
            state.color = castleInfo.LeagueRange == 1 ? Color.green : Color.red;
        }
        else
        {
            // A null castle entry shows city_info_15 when num is 2 and city_info_16 otherwise,
            // with btn_city_41 as both position and state.
            cityName.text =  (num == 2 ? I18N.T("city_info_15") : I18N.T("city_info_16"));
            pos.text = I18N.T("btn_city_41");
            state.text = I18N.T("btn_city_41");
        }
    }


    private void CreateBuffItem()
    {
        CreateTitle(I18N.T("btn_city_37"));
        
        // The alliance level selects a buff id from union_level, which then selects an
        // attribute_id row. Its efffect_name ids split on ';' and its value numbers split on '|'
        // are paired by index.
        string strId =  ConfigMgr.Instance.getValue(DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueLevel, "buff", "union_level");
        Dictionary<string, string> aId = ConfigMgr.Instance.getLine(strId, "attribute_id");
        string[] aIds = aId["efffect_name"].Split(';');
        string[] nums = aId["value"].Split('|');
        for(int i = 0, length = aIds.Length; i < length; i ++)
        {
            // Empty ids, such as those left by a trailing ';', are skipped while i still advances,
            // so ids and values stay aligned.
            if (string.IsNullOrEmpty(aIds[i])) continue;
            Transform item = Object.Instantiate(attriItem) as Transform;
            if(item == null)
            {
                continue;
            }
            item.SetParent(itemTable.transform, false);
            string type = ConfigMgr.Instance.getValue(aIds[i],"type", "attribute");
            UILabel cost = getElement<UILabel>( item, "Lbl_buff");
            cost.text = I18N.T(string.Format("d_{0}", aIds[i]));
            UILabel num = getElement<UILabel>(item, "Lbl_num");
            // Type "2" values are scaled by 0.01 with '%' added, e.g. raw 500 shows "5%"; other
            // types show the raw integer, so 500 shows "500".
            num.text = string.Format("{0}{1}", type.Equals("2") ? int.Parse(nums[i]) * 0.01f : int.Parse(nums[i]), type.Equals("2") ? "%" : string.Empty);
        }
    }

    private void CreateTreAttri()
    {
        if(treToggle.value)
        {
            itemTable.transform.RemoveAllChildImmediate();
            CreateTreItem();
            itemTable.Reposition();
            view.ResetPosition();
        }

    }

    private void CreateTreItem()
    {
        if (AinfoList == null || AinfoList.Count <= 0) return;
        CreateTitle(I18N.T("btn_city_37"));
        for (int i = 0; i < AinfoList.Count; i++)
        {
            // Each research id leads to an effectID and then its attribute row. Type "2" appends
            // '%' to the raw value text without scaling it, e.g. "10" shows "10%".
            string effectId = FGetTableValue.Get_Union_Research_string(AinfoList[i].id, "effectID");
            string effectValue = FGetTableValue.Get_Attribute_Id_string(effectId, "value");
            string type = FGetTableValue.Get_Attribute_Id_string(effectId, "efffect_type");
            if(type == "2")
            {
                effectValue = string.Format("{0}%", effectValue);
            }
            Transform item = Object.Instantiate(attriItem) as Transform;
            if (item == null)
            {
                continue;
            }
            item.SetParent(itemTable.transform, false);
            UILabel cost = getElement<UILabel>(item, "Lbl_buff");
            // A full-width colon follows the localized research name.
            cost.text = string.Format("{0}：", I18N.T(FGetTableValue.Get_Union_Research_string(AinfoList[i].id, "key_name")));
            UILabel num = getElement<UILabel>(item, "Lbl_num");
            num.text = effectValue;
        }
    }

    /// <summary>
    /// Only stores the list; a technology tab already on screen shows it only after the toggle is
    /// switched on again.
    /// </summary>
    private void SetAinfoList(CoreEvent<List<Alliance_Reas_Item_Info>> e)
    {
        AinfoList = e.Data;
    }
    #endregion
}
