/*
 * Builds the magic-treasure screen. It shows a timed free box, a progress-based gold box, a
 * scrolling grid of owned boxes, a row of purchasable boxes and one popup shared by buying and
 * using. fillContent takes the box data passed to Open, and InitFields binds the widgets, creates
 * five pooled grid rows, then runs Init to fill every section. Update_Box takes server pushes and
 * rebuilds only the sections named by the event type. Gold-change events recolour every price
 * label. Clicks send open or buy requests through NetMgr, and the resulting box data comes back
 * through Update_Box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIMagicCards_Treasure : UIBase {

    #region 生命周期

    /// <summary>
    /// Number of pooled rows created in InitFields, and the most rows filled directly;
    /// Init_Have_Box reads List_Box_Column[0..4], so all five rows must exist before Init runs.
    /// </summary>
    private const int _column = 5;

    private UILabel goldLabel;
    private UIScrollBar m_Scroll_Bar;


    private GameObject m_Tips;

    //宝箱部分
    private UIButton m_Free_Box;
    private UILabel m_lbl_Free_Count;
    private UILabel m_lbl_Free_Name;
    private UILabel m_lbl_Free_Time;
    private GameObject m_Free_Fx;

    private UIButton m_Glod_Box;
    private UILabel m_lbl_Glod_Name;
    private UILabel m_lbl_Glod_Time;
    private GameObject m_Gold_Fx;

    private UIWrapContent m_UIWrap_tab;
    private UIGrid m_Grid;
    private Transform m_Item;

    private int Total_Num;
    private int m_Max_ColumnNum;

    //购买部分
    private UIGrid m_Buy_Grid;
    private Transform m_Buy_Item;
    private UISprite m_Buy_Icon;
    private UILabel m_Buy_Money;

    //数据
    private readonly string UIAssetName = "MagicCards_TreasureUI";

    /// <summary>
    /// Starts as an empty instance so that, when no data is passed, the Init methods find null
    /// sections and return early.
    /// </summary>
    private Magic_All_Box_Info m_info = new Magic_All_Box_Info();


    private int Item_Height = 214;
    //滑动川，判断拉到哪个位置
    private int m_index = -1;
    private int m_lastindex = -1;
    private List<Magic_Treasure_Info> List_Box_Column = new List<Magic_Treasure_Info>();

    //缓存可以购买的宝箱
    private Dictionary<uint, int> Dic_CanBuy_Box = new Dictionary<uint, int>();

    /// <summary>
    /// Seconds left on the free-box countdown, decremented once per second by Update_Free_Box_Time.
    /// </summary>
    private int m_Free_Box_Time;

    /// <summary>
    /// One entry per cloned buy button, kept so that price colours can be refreshed when gold
    /// changes.
    /// </summary>
    private List<Magic_BuyBox_Info> List_CanBuy_Box = new List<Magic_BuyBox_Info>();


    //弹出新
    private GameObject m_Pop;
    private UILabel m_Pop_Title;
    private UISprite m_Pop_Icon;
    private UILabel m_Pop_Dis;
    private UILabel m_Pop_Money;
    /// <summary>
    /// Item id shown in the popup, shared by the buy and use modes and sent by whichever action
    /// button is pressed.
    /// </summary>
    private uint m_Pop_Buy_id;

    private UIButton m_Btn_Buy;
    private UIButton m_Btn_Use;

    public override void Open(UIData uidata, object data = null) {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    /// <summary>
    /// Only the base loading runs here. Widget binding happens later in fillContent.
    /// </summary>
    protected override void onLoadRes(List<GameObject> gos) {
        base.onLoadRes(gos);
    }

    protected override void addEventListener() {
        // Both gold handlers, and the box update, are removed in removeEventListener with the same
        // delegates.
        EventMgr.Instance.AddEventListener<Magic_All_Box_Info>(ECoreEventType.EID_Magic_Treasure_Update_Box, Update_Box);
        EventSysteam.UpdateUserGold += Update_Buy_box_Event;


        EventSysteam.UpdateUserGold += ShowGold;
    }

    protected override void afterFillContent() {
        // Puts the purchasable-box strip back at its start position once content is filled.
        m_Buy_Grid.transform.parent.GetComponent<UIScrollView>().SetDragAmount(0, 0, false);
    }

    public override void Dispose() {
        NetMgr.Instance.UINetMagicMsg.need_Do_Something = false;
        base.Dispose();
    }

    /// <summary>
    /// The as cast gives null when m_Data is another type. When m_Data is null, the default empty
    /// m_info is kept and only an error is logged.
    /// </summary>
    protected override void fillContent() {
        if (m_Data != null) {
            m_info = m_Data as Magic_All_Box_Info;
        }
        else {
            Log.E("参数为空");
        }

        InitFields();

        // Item_Height is scaled after InitFields, which sets the grid cell height from the literal
        // 214 itself.
        Item_Height = (int)(Item_Height * Constants.Screen_Scale);
    }

    protected override void handleLanguage() {

    }

    protected override void removeEventListener() {
        EventMgr.Instance.RemoveEventListener<Magic_All_Box_Info>(ECoreEventType.EID_Magic_Treasure_Update_Box, Update_Box);
        EventSysteam.UpdateUserGold -= Update_Buy_box_Event;
        EventSysteam.UpdateUserGold -= ShowGold;
    }

    /// <summary>
    /// Binding runs in a fixed order. Columns are cloned before Init because the owned-box fill
    /// indexes them, and the scroll bar hook needs m_Tips already found.
    /// </summary>
    private void InitFields() {
        UIButton Btn_Chaarge = getElement<UIButton>("Title/Btn_Charge");
        goldLabel = getElement<UILabel>(Btn_Chaarge.transform, "Label");
        setButtonClickEvent(Btn_Chaarge, this, "BtnGold_View");
        // Gold label is filled once at start; ShowGold ignores its argument and reads the user's
        // current gold.
        ShowGold(0);
        getChild("Title/lbl_name").GetComponent<UILabel>().text = I18N.T("city_interior_16");
        setButtonClickEvent(getChild("Title/Btn_Back").GetComponent<UIButton>(), this, "OnClosePanel");
        Transform temp;
        temp = getChild("Upper");

        m_Free_Box = getElement<UIButton>(temp, "Box_L/Left");
        m_lbl_Free_Count = getElement<UILabel>(temp, "Box_L/Lbl_Count");
        m_lbl_Free_Name = getElement<UILabel>(temp, "Box_L/Label_Name");
        m_lbl_Free_Time = getElement<UILabel>(temp, "Box_L/Sprite/Label");
        m_Free_Fx = temp.FindChild("Box_L/Icon/FX_UI045").gameObject;
        UIEventListener.Get(m_Free_Box.gameObject).onClick = Get_Free_Box_Reward;

        m_Glod_Box = getElement<UIButton>(temp, "Box_R/Right");
        m_lbl_Glod_Name = getElement<UILabel>(temp, "Box_R/Label_Name");
        m_lbl_Glod_Time = getElement<UILabel>(temp, "Box_R/Sprite/Label");
        m_Gold_Fx = temp.FindChild("Box_R/Icon/FX_UI045").gameObject;
        getElement<UILabel>(temp, "Box_R/Label_info").text = I18N.T("magic_name_50");
        UIEventListener.Get(m_Glod_Box.gameObject).onClick = Get_Gold_Box_Reward;

        m_Grid = getChild("Mid/DragPanel_Grid/Panel/Grid").GetComponent<UIGrid>();
        m_UIWrap_tab = m_Grid.transform.GetComponent<UIWrapContent>();
        m_Grid.cellHeight = 214 * Constants.Screen_Scale;
        m_Item = getChild("Mid/Info");



        m_Buy_Grid = getChild("bottom/DragPanel/Panel/Grid").GetComponent<UIGrid>();
        m_Buy_Item = getChild("bottom/Item");
        m_Buy_Icon = getElement<UISprite>(m_Buy_Item, "Icon");
        m_Buy_Money = getElement<UILabel>(m_Buy_Item, "Currency/Label");


        m_Tips = getChild("Mid/Tips").gameObject;

        m_Scroll_Bar = getChild("Mid/DragPanel_Grid/Bar").GetComponent<UIScrollBar>();

        // The delegate passes the scroll bar itself as OnBarChange's argument on every value
        // change.
        EventDelegate EBar = new EventDelegate(this, "OnBarChange");
        EBar.parameters[0] = new EventDelegate.Parameter(m_Scroll_Bar);
        m_Scroll_Bar.onChange.Add(EBar);

        for (int i = 0; i < _column; i++) {
            Add_Column(i);
        }



        Init();
    }

    private void Init() {
        Init_Free_Box();
        Init_Gold_Box();
        Init_Have_Box();
        Init_Buy_Box();


        Init_Pop();
    }

    #region 拥有的宝箱

    /// <summary>
    /// Shows the free box's count over a fixed maximum of three. When the count is 0, it starts a
    /// one-second countdown from left_time. Otherwise it shows a ready text and turns the effect
    /// on. Callers must cancel any running countdown first, or two timers would each decrement
    /// m_Free_Box_Time every second.
    /// </summary>
    private void Init_Free_Box() {
        if (m_info.free_box == null) return;
        m_Free_Box.gameObject.name = m_info.free_box.itemid.ToString();
        m_lbl_Free_Name.text = I18N.T("magic_btn_8");
        m_lbl_Free_Count.text = string.Format("{0}/{1}", m_info.free_box._count, 3);
        m_Free_Box_Time = m_info.free_box.left_time;
        if (m_info.free_box._count == 0) {
            InvokeRepeating("Update_Free_Box_Time", 0, 1);
        }
        else {
            m_lbl_Free_Time.text = I18N.T("magic_name_51");
        }

        if (m_info.free_box._count > 0) {
            m_Free_Fx.SetActive(true);
        }
        else {
            m_Free_Fx.SetActive(false);
        }
    }

    /// <summary>
    /// State 0 shows cur/total progress without the effect. State 1 shows progress with the effect,
    /// and only this state lets Get_Gold_Box_Reward send a request. State 2 shows a fixed text. Any
    /// other state leaves the label unchanged.
    /// </summary>
    private void Init_Gold_Box() {
        if (m_info.legen_box == null) return;
        m_Glod_Box.gameObject.name = m_info.legen_box.itemid.ToString();
        m_lbl_Glod_Name.text = I18N.T("magic_btn_9");
        switch (m_info.legen_box.state) {
            case 0:
                m_lbl_Glod_Time.text = string.Format("{0}/{1}", m_info.legen_box.cur_Num, m_info.legen_box.total_Num);
                m_Gold_Fx.SetActive(false);
                break;
            case 1:
                m_lbl_Glod_Time.text = string.Format("{0}/{1}", m_info.legen_box.cur_Num, m_info.legen_box.total_Num);
                m_Gold_Fx.SetActive(true);
                break;
            case 2:
                m_lbl_Glod_Time.text = I18N.T("magic_name_53");
                m_Gold_Fx.SetActive(false);
                break;
        }
    }

    //刷新不倒翁上的显示事件
    private void Update_Free_Box_Time() {
        // Decrement first, so left_time 3 shows 2, 1 and 0. On the next tick the value reaches -1,
        // the button is enabled, "00:00:00" is shown and the repeat stops.
        m_Free_Box_Time--;
        if (m_Free_Box_Time >= 0) {
            m_lbl_Free_Time.text = UIUsefulTool.FormatTimeStr(m_Free_Box_Time);
        }
        else {
            m_Free_Box.isEnabled = true;
            m_lbl_Free_Time.text = "00:00:00";
            CancelInvoke("Update_Free_Box_Time");
        }
    }

    #region 宝箱效果

    /// <summary>
    /// Fills up to five pooled rows straight away, for example three rows when three boxes are
    /// owned. It then hands further rows to the wrap content, whose callback records old and new
    /// indexes before filling the row it recycles. maxIndex is set to the number of owned boxes.
    /// </summary>
    private void Init_Have_Box() {
        if (m_info.magic_box == null) {
            return;
        }
        if (m_info.magic_box.Count > _column) {
            m_Scroll_Bar.gameObject.SetActive(false);
        }
        int Num = m_info.magic_box.Count <= _column ? m_info.magic_box.Count : _column;

        for (int i = 0; i < Num; i++) {
            Init_Have_Box_Column(List_Box_Column[i]._go, i);
        }


        m_Grid.repositionNow = true;
        m_UIWrap_tab.onInitializeItem = delegate(GameObject o, int index, int lastIndex) {
            m_lastindex = m_index;
            m_index = index;
            Init_Have_Box_Column(o, index);
        };
        m_UIWrap_tab.ReStart();
        m_UIWrap_tab.cellHeight = m_Grid.cellHeight;
        m_UIWrap_tab.maxIndex = m_info.magic_box.Count;
    }

    /// <summary>
    /// Re-fills rows after the owned list changes, first hiding every box button. Example,
    /// scrolling down with m_index 7, m_lastindex 6, 10 boxes: Num is 5, and Now_Num = 7-5+1+5 = 8,
    /// so rows 3 to 7 are refilled. Scrolling up with m_index 2, rows 2 to 6 are refilled. With no
    /// callback yet, rows 0 to Num-1 are refilled. Each row index is matched to the pooled row
    /// whose GameObject name equals it.
    /// </summary>
    private void Update_Have_Box() {
        Hide_All_Have_Box();
        if (m_info.magic_box == null) {
            m_UIWrap_tab.maxIndex = 0;
            return;
        }
        m_UIWrap_tab.maxIndex = m_info.magic_box.Count;

        if (m_info.magic_box.Count > _column) {
            m_Scroll_Bar.gameObject.SetActive(false);
        }

        int Num = m_info.magic_box.Count <= _column ? m_info.magic_box.Count : _column;
        int Now_Num = 0;
        if (m_index != -1) {
            if (m_index > m_lastindex) {
                Now_Num = m_index - _column + 1 + Num <= m_info.magic_box.Count ? m_index - _column + 1 + Num : m_info.magic_box.Count;
                for (int j = m_index - _column + 1; j < Now_Num; j++) {
                    for (int i = 0; i < List_Box_Column.Count; i++) {
                        if (List_Box_Column[i]._go.name == j.ToString()) {
                            Init_Have_Box_Column(List_Box_Column[i]._go, j);
                            break;
                        }
                    }
                }
            }
            else {
                Now_Num = m_index + Num <= m_info.magic_box.Count ? m_index + Num : m_info.magic_box.Count;
                for (int j = m_index; j < Now_Num; j++) {
                    for (int i = 0; i < List_Box_Column.Count; i++) {
                        if (List_Box_Column[i]._go.name == j.ToString()) {
                            Init_Have_Box_Column(List_Box_Column[i]._go, j);
                            break;
                        }
                    }
                }
            }


        }
        else {
            for (int j = 0; j < Num; j++) {
                for (int i = 0; i < List_Box_Column.Count; i++) {
                    if (List_Box_Column[i]._go.name == j.ToString()) {
                        Init_Have_Box_Column(List_Box_Column[i]._go, j);
                        break;
                    }
                }
            }
        }
    }

    //增加一列
    private void Add_Column(int _num) {
        // Clones the row template, names it by its index so Update_Have_Box can find it by name,
        // and collects its Box0 to Box2 buttons.
        Magic_Treasure_Info _info = new Magic_Treasure_Info();
        _info._go = UnityEngine.Object.Instantiate(m_Item.gameObject) as GameObject;
        _info._go.name = _num.ToString();
        for (int i = 0; i < 3; i++) {
            _info.List_Box.Add(getElement<UIButton>(_info._go.transform, string.Format("Box{0}", i)));
            UIUsefulTool.SetGridChild(_info._go, m_Grid.transform, true);
        }
        List_Box_Column.Add(_info);
    }

    //初始化一列
    private void Init_Have_Box_Column(GameObject _column, int _index) {
        // Rejects indexes outside the owned list, for example after the list shrinks, and logs
        // them instead of throwing.
        if (_index < 0 || m_info.magic_box == null || _index >= m_info.magic_box.Count) {
            Log.E("超出范围{0},实际范围为{1}", _index, m_info.magic_box == null ? 0 : m_info.magic_box.Count);
            return;
        }
        Judge_Tips();
        // Renaming the recycled row to the data index keeps the name-based lookup in
        // Update_Have_Box in step with what the row shows.
        _column.name = _index.ToString();
        MagicBoxData _data = m_info.magic_box[_index];
        Dictionary<string, Dictionary<string, string>> Item_Box_Table = new Dictionary<string, Dictionary<string, string>>();
        Item_Box_Table = ConfigMgr.Instance.getTable("item_bag");
        // Each row holds three slots, and an id of 0 leaves that slot as Hide_All_Have_Box left
        // it. A nonzero id missing from item_bag throws KeyNotFoundException from the dictionary
        // indexer.
        if (_data._id[0] != 0) {
            Init_Have_Box_Item(_data._id[0], _column.transform.FindChild("Box0"), Item_Box_Table[_data._id[0].ToString()]);
        }
        if (_data._id[1] != 0) {
            Init_Have_Box_Item(_data._id[1], _column.transform.FindChild("Box1"), Item_Box_Table[_data._id[1].ToString()]);
        }
        if (_data._id[2] != 0) {
            Init_Have_Box_Item(_data._id[2], _column.transform.FindChild("Box2"), Item_Box_Table[_data._id[2].ToString()]);
        }


    }

    /// <summary>
    /// Hides the more-below hint only when the last callback was a downward move onto the final
    /// row. Before any callback it leaves the hint alone.
    /// </summary>
    private void Judge_Tips() {
        if (m_index != -1) {
            if (m_index > m_lastindex && (m_index + 1) == m_info.magic_box.Count) {
                m_Tips.SetActive(false);
            }
            else {
                m_Tips.SetActive(true);
            }
        }
    }

    //初始化宝箱
    private void Init_Have_Box_Item(uint _id, Transform _item, Dictionary<string, string> _line) {
        // The click passes the box id to Get_Box_Reward, which opens the popup in use mode. The
        // button sprite comes from the table's model column.
        if (_id != 0) {

            UIButton _Button = _item.GetComponent<UIButton>();
            setButton_OneClickEvent(_Button, this, "Get_Box_Reward", _id);
            _Button.normalSprite = _line["model"];

            string _Lv = _line["item_level"];
            // Level "0" gets the yellow badge and a localized label. Any other level shows "LV."
            // plus the table value, for example "LV.3".
            if (_Lv != "0") {
                getElement<UISprite>(_item.transform, "LV").spriteName = "Spr_baoxiangdengji";
                getElement<UILabel>(_item.transform, "LV/Label").text = string.Format("LV.{0}", _Lv);
            }
            else {
                getElement<UISprite>(_item.transform, "LV").spriteName = "Spr_baoxiangdengjiyellow";
                getElement<UILabel>(_item.transform, "LV/Label").text = I18N.T("forge_37");
            }


            _item.gameObject.SetActive(true);

        }
        else {
            _item.gameObject.SetActive(false);
        }
    }

    //杆子
    private void OnBarChange(UIScrollBar _bar) {
        // The hint shows while the bar sits below 0.97 of its range and more than three boxes are
        // owned. Near the bottom, or with three or fewer boxes, it hides.
        if (_bar.value < 0.97f && m_info.magic_box.Count > 3) {
            m_Tips.SetActive(true);
        }
        else {
            m_Tips.SetActive(false);
        }
    }

    private void Hide_All_Have_Box() {
        for (int i = 0; i < List_Box_Column.Count; i++) {
            for (int j = 0; j < List_Box_Column[i].List_Box.Count; j++) {
                List_Box_Column[i].List_Box[j].gameObject.SetActive(false);
            }
        }
    }
    #endregion


    #region 购买相关

    /// <summary>
    /// Every entry from Get_All_CanBuy_Box must also exist in item_bag for its icon. A missing id
    /// throws at the indexer.
    /// </summary>
    private void Init_Buy_Box() {
        Get_All_CanBuy_Box();
        Dictionary<string, Dictionary<string, string>> Item_Box_Table = new Dictionary<string, Dictionary<string, string>>();
        Item_Box_Table = ConfigMgr.Instance.getTable("item_bag");
        foreach (var item in Dic_CanBuy_Box) {
            Add_Buy_Box(item.Key, item.Value, Item_Box_Table[item.Key.ToString()]);
        }
        m_Buy_Grid.repositionNow = true;
    }

    private void Add_Buy_Box(uint _id, int _Money, Dictionary<string, string> _line) {
        Magic_BuyBox_Info _Box_Info = new Magic_BuyBox_Info();

        // The icon is written onto the template before cloning, so each clone carries the icon
        // that was set at the time it was cloned.
        m_Buy_Icon.spriteName = _line["icon"];

        GameObject Item = UnityEngine.Object.Instantiate(m_Buy_Item.gameObject) as GameObject;
        _Box_Info._Btn = Item.transform.GetComponent<UIButton>();
        // The clone is named by item id so that Btn_Buy_Box can parse the id back from the clicked
        // object.
        Item.name = _id.ToString();
        UIEventListener.Get(Item).onClick = Btn_Buy_Box;
        _Box_Info._Money = getElement<UILabel>(Item.transform, "Currency/Label");
        _Box_Info._Need_Money = _Money;
        Set_Buy_Item_State(_Box_Info);

        List_CanBuy_Box.Add(_Box_Info);

        UIUsefulTool.SetGridChild(Item, m_Buy_Grid.transform, true);
    }

    private void Set_Buy_Item_State(Magic_BuyBox_Info _Box) {
        // Prices use NGUI colour markup, one colour when the user's gold is below the price and
        // another otherwise. The N0 format adds group separators, for example 12500 becomes 12,500
        // in an invariant-style culture.
        if (_Box._Need_Money > DataMgr.Instance.UserData.Gold) {
            _Box._Money.text = string.Format("[{0}]{1:N0}[-]", "FF2200", _Box._Need_Money);
        }
        else {
            _Box._Money.text = string.Format("[{0}]{1:N0}[-]", "FBFFC9", _Box._Need_Money);
        }
    }

    /// <summary>
    /// Keeps item_shop rows whose type is "6" and whose player_level is no higher than the user's
    /// level. It maps each row's key to pricegold. Keys that parse to an id already added are
    /// logged and skipped. Non-numeric fields throw FormatException from Parse.
    /// </summary>
    private void Get_All_CanBuy_Box() {
        Dic_CanBuy_Box.Clear();
        Dictionary<string, Dictionary<string, string>> Item_Table = new Dictionary<string, Dictionary<string, string>>();
        Item_Table = ConfigMgr.Instance.getTable("item_shop");
        foreach (KeyValuePair<string, Dictionary<string, string>> item in Item_Table) {
            if (item.Value["type"] == "6") {
                if (int.Parse(item.Value["player_level"]) <= DataMgr.Instance.UserData.Level) {
                    if (!Dic_CanBuy_Box.ContainsKey(uint.Parse(item.Key))) {
                        Dic_CanBuy_Box.Add(uint.Parse(item.Key), int.Parse(item.Value["pricegold"]));
                    }
                    else {
                        Log.E("有重复的id{0}", item.Key);
                    }
                }
            }
        }
    }
    #endregion
    #endregion

    //请求
    //不倒翁点击事件
    private void Get_Free_Box_Reward(GameObject go) {
        // Type 1 opens the free box only while its count is above zero. Otherwise a notice is
        // shown and nothing is sent.
        if (m_info.free_box != null && m_info.free_box._count > 0) {
            NetMgr.Instance.UINetMagicMsg.Open_Magic_Box_Request(1, 0);
        }
        else {
            UIMgr.Instance.AddMainUINotify(I18N.T("magic_name_52"));
        }
    }

    //打开宝箱
    private void Get_Gold_Box_Reward(GameObject go) {
        if (m_info.legen_box != null && m_info.legen_box.state == 1) {
            NetMgr.Instance.UINetMagicMsg.Open_Magic_Box_Request(2, 0);
        }
        else {
            UIMgr.Instance.AddMainUINotify(I18N.T("magic_name_54"));
        }
    }

    private void Get_Box_Reward(uint _id) {
        Open_Use_Pop(_id);
    }

    //购买宝箱
    private void Btn_Buy_Box(GameObject go) {
        // The UI_Empty page is hidden while the popup is up, and Close_Pop shows it again.
        Open_Buy_Pop(uint.Parse(go.name));
        if (UIMgr.Instance.GetPage(EUIPage.UI_Empty) != null) {
            UIMgr.Instance.Hide(EUIPage.UI_Empty);
        }
    }
    #endregion
    private void OnClosePanel(GameObject go) {
        Close();
    }

    #region UI事件
    //更新宝箱
    private void Update_Box(CoreEvent<Magic_All_Box_Info> e) {
        // Type 0 replaces all data and refreshes every section except the buy row. Types 1 to 3
        // each replace and redraw one section. The countdown is cancelled before Init_Free_Box can
        // start a new one.
        switch (e.Data._Type) {
            case 0:
                CancelInvoke("Update_Free_Box_Time");
                m_info = e.Data;
                Init_Free_Box();
                Init_Gold_Box();
                Update_Have_Box();
                break;
            case 1:
                CancelInvoke("Update_Free_Box_Time");
                m_info.free_box = e.Data.free_box;
                Init_Free_Box();
                break;
            case 2:
                m_info.legen_box = e.Data.legen_box;
                Init_Gold_Box();
                break;
            case 3:
                m_info.magic_box = e.Data.magic_box;
                Update_Have_Box();
                break;
        }

    }

    //更新物品购买列表
    private void Update_Buy_box_Event(int _gold) {
        Update_Buy_Box();
    }

    //更新购买格子
    private void Update_Buy_Box() {
        // Re-colours each price with the current gold. The gold amount passed to the event is not
        // used.
        for (int i = 0; i < List_CanBuy_Box.Count; i++) {
            Set_Buy_Item_State(List_CanBuy_Box[i]);
        }
    }

    #endregion

    #region 道具描述
    /// <summary>
    /// The popup starts with both action buttons as the prefab left them. Close_Pop hides both, and
    /// each opener activates only its own button.
    /// </summary>
    private void Init_Pop() {
        m_Pop = getChild("PurchasePOP").gameObject;
        m_Btn_Buy = getElement<UIButton>(m_Pop.transform, "Bg_pop/Btn_Buy");
        getElement<UILabel>(m_Btn_Buy.transform, "Lbl").text = I18N.T("btn_buyandsue");
        m_Btn_Use = getElement<UIButton>(m_Pop.transform, "Bg_pop/Btn_Use");
        getElement<UILabel>(m_Btn_Use.transform, "Lbl").text = I18N.T("hero_name_4");

        m_Pop_Title = getElement<UILabel>(m_Pop.transform, "Bg_pop/Lbl_title");
        m_Pop_Icon = getElement<UISprite>(m_Pop.transform, "Bg_pop/ICON");
        m_Pop_Dis = getElement<UILabel>(m_Pop.transform, "Bg_pop/Lbl_info");
        m_Pop_Money = getElement<UILabel>(m_Btn_Buy.transform, "Gold/bg_1/Label");

        setButtonClickEvent(getElement<UIButton>(m_Pop.transform, "Bg_mask"), this, "Close_Pop");
        setButtonClickEvent(m_Btn_Buy, this, "Btn_Buy_Use_Box");
        setButtonClickEvent(m_Btn_Use, this, "Btn_Use_Box");
    }

    //开启购买框
    private void Open_Buy_Pop(uint _id) {
        m_Pop_Buy_id = _id;
        Dictionary<string, Dictionary<string, string>> Item_Table = new Dictionary<string, Dictionary<string, string>>();
        Item_Table = ConfigMgr.Instance.getTable("item_bag");
        m_Pop_Title.text = I18N.T(Item_Table[_id.ToString()]["key_name"]);
        m_Pop_Icon.spriteName = Item_Table[_id.ToString()]["icon"];
        m_Pop_Dis.text = I18N.T(Item_Table[_id.ToString()]["key_description"]);
        // The id always comes from a clone built from Dic_CanBuy_Box, so the price lookup finds
        // its key.
        Set_Buy_Btn_State(Dic_CanBuy_Box[_id]);
        m_Btn_Buy.gameObject.SetActive(true);
        m_Pop.SetActive(true);
    }

    /// <summary>
    /// When the user is short of gold, the buy button is rebound to open the charge page instead of
    /// sending a purchase. It is rebound again on each opening of the popup.
    /// </summary>
    private void Set_Buy_Btn_State(int _needGold) {
        if (_needGold > DataMgr.Instance.UserData.Gold) {
            m_Pop_Money.text = string.Format("[{0}]{1:N0}[-]", "FF2200", _needGold);
            setButton_OneClickEvent(m_Btn_Buy, this, "Open_Charge");
        }
        else {
            m_Pop_Money.text = string.Format("[{0}]{1:N0}[-]", "FBFFC9", _needGold);
            setButton_OneClickEvent(m_Btn_Buy, this, "Btn_Buy_Use_Box");
        }
    }

    //开启购买框
    private void Open_Use_Pop(uint _id) {
        m_Pop_Buy_id = _id;
        Dictionary<string, Dictionary<string, string>> Item_Table = new Dictionary<string, Dictionary<string, string>>();
        Item_Table = ConfigMgr.Instance.getTable("item_bag");
        m_Pop_Title.text = I18N.T(Item_Table[_id.ToString()]["key_name"]);
        m_Pop_Icon.spriteName = Item_Table[_id.ToString()]["icon"];
        m_Pop_Dis.text = I18N.T(Item_Table[_id.ToString()]["key_description"]);
        m_Btn_Use.gameObject.SetActive(true);
        m_Pop.SetActive(true);
    }

    //购买框中的购买按钮
    private void Btn_Buy_Use_Box(GameObject go) {
        NetMgr.Instance.UINetMagicMsg.Buy_Box_use_Request(m_Pop_Buy_id);
        Close_Pop(this.gameObject);
    }

    //购买框中的使用按钮
    private void Btn_Use_Box(GameObject go) {
        // Type 3 with the clicked box id opens an owned box. The updated list is expected back
        // through Update_Box.
        NetMgr.Instance.UINetMagicMsg.Open_Magic_Box_Request(3, m_Pop_Buy_id);
        Close_Pop(this.gameObject);
    }

    //打开充值
    private void Open_Charge(GameObject go) {
        UIMgr.Instance.Open(EUIPage.UI_first_chargepacks_pop, null);

    }

    //关闭购买框
    private void Close_Pop(GameObject go) {
        // Both buttons are hidden so that the next opening shows only the button its opener
        // enables.
        m_Btn_Buy.gameObject.SetActive(false);
        m_Btn_Use.gameObject.SetActive(false);
        m_Pop.SetActive(false);
        if (UIMgr.Instance.GetPage(EUIPage.UI_Empty) != null) {
            UIMgr.Instance.Show(EUIPage.UI_Empty, null);
        }
    }
    #endregion

    //刷新钻石显示
    private void ShowGold(int gold) {
        goldLabel.text = string.Format("{0:N0}", DataMgr.Instance.UserData.Gold);
    }

    private void BtnGold_View() {
        UIMgr.Instance.Open(EUIPage.UI_Charge_Gift_List, null);
    }
}


//魔法宝箱的统一结构
public class Magic_Treasure_Info {
    public GameObject _go;
    public List<UIButton> List_Box = new List<UIButton>();
}


//可购买物品结构
public class Magic_BuyBox_Info {
    public UIButton _Btn;
    public UILabel _Money;
    public int _Need_Money;
}
