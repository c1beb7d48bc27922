/*
 * Shows a first-recharge popup built from row 1 of the first_charge table: a price drawn as digit
 * sprites and reward icons with press tooltips. The integer passed as open data is the state. In
 * state 0 the main button opens the charge gift list, and in any other state it requests the
 * first-recharge reward. EID_Set_First_Charge_Btn replaces the state and turns the button into a
 * disabled finished button. Closing in state 2 dispatches an event that sets the main menu
 * button's state.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIFirstRechargePOP : UIBase
{
    readonly string UIAssetName = "FirstRechargePOP";
    /// <summary>
    /// Row key used in first_charge; the reward request sends 1 directly.
    /// </summary>
    const int _id = 1;
    /// <summary>
    /// Open data at first, then replaced by EID_Set_First_Charge_Btn; GetReward and OnClosePanel
    /// branch on it.
    /// </summary>
    int _state;

    Transform _Mid;

    /// <summary>
    /// Filled from charge_reward by Show_Item and sent with the reward request; it is appended to,
    /// not cleared.
    /// </summary>
    List<Materialitem> _listItem = new List<Materialitem>();
    public UIFirstRechargePOP()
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
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_Set_First_Charge_Btn, Set_Btn_To_Finished);
    }

	protected override void fillContent()
	{
        // Unboxing throws when m_Data is null or not a boxed int.
        _state = (int)m_Data;
        InitFields();
	}

	protected override void handleLanguage()
	{
	}

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_Set_First_Charge_Btn, Set_Btn_To_Finished);
    }

    protected override void afterFillContent()
    {
    }

    public override void Dispose()
    {
        base.Dispose();
    }

    void InitFields()
    {
        getChild("POP_bg/Title").GetComponent<UILabel>().text = I18N.T("first_charge_1");
        getChild("POP_bg/Lbl_info").GetComponent<UILabel>().text = I18N.T("first_charge_2");
        setButtonClickEvent(getChild("Bg_black").GetComponent<UIButton>(), this, "OnClosePanel");
        // Fetched before Init_Price and Show_Item, which both look up children under it.
        _Mid = getChild("POP_bg/Mid");
        Dictionary<string, Dictionary<string, string>> _conTable = ConfigMgr.Instance.getTable("first_charge");
        Init_Price(_conTable[_id.ToString()]["exhibition_value"]);
        Show_Item(_conTable[_id.ToString()]["charge_reward"]);

        setButtonClickEvent(getChild("POP_bg/Btn_Charge").GetComponent<UIButton>(), this, "GetReward");
        if (_state == 0)
        {
            getElement<UILabel>("POP_bg/Btn_Charge/Lbl_name").text = I18N.T("first_charge_4");
        }
        else
        {
            getElement<UILabel>("POP_bg/Btn_Charge/Lbl_name").text = I18N.T("task_19");
        }
        // A render queue of 4500 draws this effect's material after materials with lower queues.
        getChild("POP_bg/FX_long").SetMaterialRenderQueue(4500);
    }

    void Init_Price(string s_price)
    {
        // Throws when exhibition_value is not an integer.
        int _price = int.Parse(s_price);
        getChild("POP_bg/Mid/Lbl_value").GetComponent<UILabel>().text = I18N.T("first_charge_3");

        UISprite m_Number = null;
        int temp = 0;
        string _Number = "Number0";
        int _mod = 0;
        // Digits are drawn from the least significant up. A price of 12800 puts jinbi_0, jinbi_0,
        // jinbi_8, jinbi_2 and jinbi_1 in Number0 to Number4 and leaves temp at 5. A price of 0 or
        // less draws nothing, and only the lowest seven digits are drawn.
        for (temp = 0; temp < 7; temp++)
        {
            _mod = _price % 10;
            if (_price > 0)
            {
                _Number = "Number" + temp;
                m_Number = getElement<UISprite>(_Mid, _Number);
                m_Number.spriteName = "jinbi_" + _mod;
                m_Number.gameObject.SetActive(true);
            }
            else
            {
                break;
            }
            _price = _price / 10;
        }
        // temp ends as the digit count: Fuhao0 appears from four digits, and Fuhao1 only when the
        // loop ran all seven.
        if (temp > 3)
        {
            _Mid.FindChild("Fuhao0").gameObject.SetActive(true);
        }
        if (temp > 6)
        {
            _Mid.FindChild("Fuhao1").gameObject.SetActive(true);
        }
    }
    void Show_Item(string s_items)
    {
        // Items fill Icon_0, Icon_1 and so on in list order; nothing is shown when the JSON yields
        // no items.
        EmailInfoMgr.Add_Res(s_items.GetJsonDataFroStr(), _listItem);
        if (_listItem.Count <= 0)
        {
            return;
        }
        for (int i = 0; i < _listItem.Count; i++)
        {
            Init_Item(i, _listItem[i]);
            if (i == 0)
            {
                // Only the first item's translated key_name appears, on Icon_0's label.
                getElement<UILabel>(_Mid, "Icon_0/Lbl_info").text = I18N.T(ConfigMgr.Instance.getValue(_listItem[0].Matial_id, "key_name", _listItem[0].table_name));
            }
        }
    }

    void Init_Item(int i, Materialitem _info)
    {
        // Captured by the press lambda and recomputed from the icon's position on each press.
        Vector2 tipsPostion;
        string _icon_Id = "Icon_" + i;
        Transform _Icon = _Mid.FindChild(_icon_Id);
        UISprite m_Side = getElement<UISprite>(_Icon, "Side");
        
        // The icon, rarity and description all come from the item's own table row.
        Dictionary<string, string> _line = ConfigMgr.Instance.getLine(_info.Matial_id, _info.table_name);
        _Icon.GetComponent<UISprite>().spriteName = _line["icon"];
        if (_line.ContainsKey("rare"))
        {
            m_Side.spriteName = Utils.GetQ(_line["rare"]);
            Utils.CreateItem_NeeSowCount(m_Side, _line, _info.count);
        }
        else
        {
            m_Side.spriteName = string.Empty;
        }

        string _name = ItemMgr.Instance.GetItemNameByID_TableName((uint)_info.Matial_id, _info.table_name);

        // The press state passes through to ExplainTips, so both the press and the release reach
        // it.
        UIEventListener.Get(_Icon.gameObject).onPress = (GameObject go, bool state) =>
        {
            tipsPostion = UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position);
            tipsPostion.x = 0f;
            tipsPostion.y += 55f;
            string msgStr = string.Format("{0}\n{1}", _name, I18N.T(_line["key_description"]));
            UIMgr.Instance.ExplainTips(msgStr, state, tipsPostion, TipDirection.Bottom2Top, true, Vector2.zero);
        };
        
    }
    void Set_Btn_To_Finished(CoreEvent<int> e)
    {
        _state = e.Data;
        // Disables the button and hides both button effects, so no further claim can be sent from
        // this popup.
        getChild("POP_bg/Btn_Charge").GetComponent<UIButton>().isEnabled = false;
        getElement<UILabel>("POP_bg/Btn_Charge/Lbl_name").text = I18N.T("sevenday_target_10");
        getChild("POP_bg/Btn_Charge/Fx_Button").gameObject.SetActive(false);
        getChild("POP_bg/Btn_Charge/Fx_Button2").gameObject.SetActive(false);
    }

    void GetReward()
    {
        // Once closed by this branch, the popup does not request the reward.
        if(_state == 0)
        {
            UIMgr.Instance.Open(EUIPage.UI_Charge_Gift_List);
            Close();
        }
        else
        {
            NetMgr.Instance.UIMsgActivity.First_Recharge_Reward_request(1, _listItem);
        }
    }
	void OnClosePanel(GameObject go)
	{
		Close();
        // After closing in state 2 (claimed), the main menu's button gets state 3, which hides it.
        if (_state == 2)
        {
            EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(ECoreEventType.EID_Set_btn_PayActiv_State, 3));
        }
	}
}
