/*
 * Drives the castle resource screen, which has five resource tabs (food, wood, stone, iron,
 * sliver), a sliding detail panel and a list of resource items, and ends with two plain data
 * holders for reward displays. Open loads the "ResourceListUI" asset, and fillContent then runs
 * InitPage to bind every widget by hierarchy path. It then turns on the tab named by m_Data and
 * starts a once-a-second refresh. The fields Castle and SeledType are shared state: InitPage sets
 * Castle, ToggleChange sets SeledType, and the refresh, item list and detail panel methods all
 * read both. InitPage must run before any handler, because every widget field is null until it has
 * been bound.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class UIResourceList : UIBase
{
    #region  UI脚本UIResourceList生成的代码--由脚本工具生成，不要手动修改
    /// <summary>
    /// Label under the charge button; InitPage binds it and ShowGold rewrites it whenever the gold
    /// event fires.
    /// </summary>
    private UILabel goldLabel;
    private UnityEngine.GameObject BtnRoot;
    //UIButton
    private UIButton Btn_return;
    //UISprite
    private UISprite DetailPic;
    //UISprite
    private UISprite DetailPicBox;
    //UnityEngine.GameObject
    private UnityEngine.GameObject DetailBtn;
    //UILabel
    private UILabel Btn_Stone;
    //UILabel
    private UILabel Btn_Wood;
    //UILabel
    private UILabel Btn_Iron;
    //UILabel
    private UILabel Btn_Food;
    //UILabel
    private UILabel Btn_Sliver;
    //UILabel
    private UILabel Out_Stone;
    //UILabel
    private UILabel Out_Wood;
    //UILabel
    private UILabel Out_Iron;
    //UILabel
    private UILabel Out_Food;
    //UILabel
    private UILabel Out_Sliver;
    //UILabel
    private UILabel Cur_Stone;
    //UILabel
    private UILabel Cur_Wood;
    //UILabel
    private UILabel Cur_Iron;
    //UILabel
    private UILabel Cur_Food;
    //UILabel
    private UILabel Cur_Sliver;
    //UILabel
    private UILabel Sto_Stone;
    //UILabel
    private UILabel Sto_Wood;
    //UILabel
    private UILabel Sto_Iron;
    //UILabel
    private UILabel Sto_Food;
    //UILabel
    private UILabel Sto_Sliver;
    //UIGrid
    private UIGrid ResItemGrid;
    //UILabel
    private UILabel Use_Food;
    //UILabel
    private UILabel DetPan_HasNum;
    //UIScrollView
    private UIScrollView itemScrollView;

    /// <summary>
    /// The main panel and the detail panel are swapped by sliding both along X by
    /// Constants.Screen_Weight; at rest one sits at 0 and the other one screen width away.
    /// </summary>
    private Transform midPan, detailPan;


    //UILabel
    private UILabel DetPan_Title;
    //UIButton
    private UIButton DetPan_Return;
    //UnityEngine.GameObject
    private UnityEngine.GameObject DetInfo_Top;
    //UILabel
    private UILabel DetTopTitle;
    //UnityEngine.GameObject
    private UnityEngine.GameObject DetInfo_Cont;
    //UIGrid
    private UIGrid DetInfo_BuildGrid;
    //UnityEngine.GameObject
    private UnityEngine.GameObject DetInfo_Item;

    #endregion

    /// <summary>
    /// Set once at the end of InitPage. SetResInfo tolerates null here, but SetDetialInfo_Num reads
    /// it without a check.
    /// </summary>
    private UserCastleInfo Castle;//现在命令中的城堡信息
    /// <summary>
    /// Holds the enum default until a tab toggle turns on. It then decides which detail column
    /// SetResInfo updates, which item list loads and which detail panel GotoDetailPan builds.
    /// </summary>
    private Res_Type SeledType;//选中的资源类型

    private readonly string UIAssetName = "ResourceListUI";

    #region 打开关闭UI
    public override void Open(UIData uidata ,object data = null)
    {
        base.Open(uidata, data);
        // Loads the panel prefab from the "ui.ab" bundle and passes it to onLoadRes as a callback.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }
    #endregion

    #region 添加删除消息监听
    protected override void addEventListener()
    {
        // UpResAdd calls ShowResAdd with a resource type, and UpdateUserGold calls ShowGold, which
        // ignores its argument. These subscriptions must stay paired with removeEventListener, or
        // the handlers keep firing on a closed panel.
        EventSysteam.UpResAdd += ShowResAdd;
        EventSysteam.UpdateUserGold += ShowGold;
    }

    /// <summary>
    /// 填充数据
    /// </summary>
    protected override void fillContent()
    {
        InitPage();
        // m_Data must be non-null, and its text must equal a child name under Mid/ResBtns
        // ("stone", "wood", "iron", "food" or "sliver"). Setting the toggle to true fires the
        // ToggleChange handler registered in InitPage, so the first tab's data, server request and
        // item list load here.
        BtnRoot.transform.FindChild(m_Data.ToString()).GetComponent<UIToggle>().value = true;
        // Starts the refresh only after the first tab is selected, so SeledType is already set on
        // the first tick.
        BeginToUpdate();
    }

    /// <summary>
    /// 语言国际化
    /// </summary>
    protected override void handleLanguage()
    {

    }

    protected override void removeEventListener()
    {
        // Mirrors addEventListener, so the delegates do not keep pointing at this disposed panel.
        EventSysteam.UpResAdd -= ShowResAdd;
        EventSysteam.UpdateUserGold -= ShowGold;
    }

    protected override void afterFillContent()
    {

    }

    /// <summary>
    /// Releases the cached widget references and the castle before base cleanup. Any later event or
    /// refresh tick that reaches these fields would hit nulls.
    /// </summary>
    public override void Dispose()
    {
        Btn_return = null;
        BtnRoot = null;
        DetailPic = null;
        DetailBtn = null;
        Btn_Stone = null;
        Btn_Wood = null;
        Btn_Iron = null;
        Btn_Food = null;
        Btn_Sliver = null;
        Out_Stone = null;
        Out_Wood = null;
        Out_Iron = null;
        Out_Food = null;
        Out_Sliver = null;
        Cur_Stone = null;
        Cur_Wood = null;
        Cur_Iron = null;
        Cur_Food = null;
        Cur_Sliver = null;
        Sto_Stone = null;
        Sto_Wood = null;
        Sto_Iron = null;
        Sto_Food = null;
        Sto_Sliver = null;
        ResItemGrid = null;
        Use_Food = null;
        DetPan_HasNum = null;
        DetPan_Return = null;
        DetPan_Title = null;
        DetInfo_Top = null;
        DetTopTitle = null;
        DetInfo_Cont = null;
        DetInfo_BuildGrid = null;
        DetInfo_Item = null;
        Castle = null;

        base.Dispose();
    }

    #endregion

    /// <summary>
    /// 初始化成员
    /// </summary>
    void InitPage()
    {
        // Every lookup below depends on the prefab's hierarchy paths, so renaming or moving a node
        // in the prefab means updating the matching string here.
        UIButton buyGoldBtn = getElement<UIButton>("Mid/Top/Btn_Charge");
        
        goldLabel = getElement<UILabel>(buyGoldBtn.transform,"Label");
        // The handler is passed by its method name as a string, so renaming BtnGold_View means
        // changing this string too.
        setButtonClickEvent(buyGoldBtn, this, "BtnGold_View");

        // The 0 is ignored; ShowGold always reads the gold from DataMgr.Instance.UserData.
        ShowGold(0);

		Btn_return = getElement<UIButton>("Mid/Top/btn_Return");
		BtnRoot = getChild("Mid/ResBtns").gameObject;
		DetailPic = getElement<UISprite>("Mid/DetailView/spr_ResPic");
		DetailPicBox = getElement<UISprite>("Mid/DetailView/Sprite");
		DetailBtn = getChild("Mid/DetailView/btn_ResDetail").gameObject;

		Btn_Stone = getElement<UILabel>("Mid/ResBtns/stone/lbl_Count");//石头
		Btn_Wood = getElement<UILabel>("Mid/ResBtns/wood/lbl_Count");//木头
		Btn_Iron = getElement<UILabel>("Mid/ResBtns/iron/lbl_Count");//铁矿
		Btn_Food = getElement<UILabel>("Mid/ResBtns/food/lbl_Count");//粮食
		Btn_Sliver = getElement<UILabel>("Mid/ResBtns/sliver/lbl_Count");//银两

		Out_Stone = getElement<UILabel>("Mid/DetailView/VStone/lbl_OutNum");//石头
		Out_Wood = getElement<UILabel>("Mid/DetailView/VWood/lbl_OutNum");//木头
		Out_Iron = getElement<UILabel>("Mid/DetailView/VIron/lbl_OutNum");//铁矿
        Out_Food = getElement<UILabel>("Mid/DetailView/VFood/lbl_OutNum");//粮食
        Out_Sliver = getElement<UILabel>("Mid/DetailView/VSliver/lbl_OutNum");//银两

		Cur_Stone = getElement<UILabel>("Mid/DetailView/VStone/lbl_CurNum");//石头
		Cur_Wood = getElement<UILabel>("Mid/DetailView/VWood/lbl_CurNum");//木头
		Cur_Iron = getElement<UILabel>("Mid/DetailView/VIron/lbl_CurNum");//铁矿
		Cur_Food = getElement<UILabel>("Mid/DetailView/VFood/lbl_CurNum");//粮食
		Cur_Sliver = getElement<UILabel>("Mid/DetailView/VSliver/lbl_CurNum");//银两

		Sto_Stone = getElement<UILabel>("Mid/DetailView/VStone/lbl_StoreNum");//石头
		Sto_Wood = getElement<UILabel>("Mid/DetailView/VWood/lbl_StoreNum");//木头
		Sto_Iron = getElement<UILabel>("Mid/DetailView/VIron/lbl_StoreNum");//铁矿
		Sto_Food = getElement<UILabel>("Mid/DetailView/VFood/lbl_StoreNum");//粮食
		Sto_Sliver = getElement<UILabel>("Mid/DetailView/VSliver/lbl_StoreNum");//银两

		ResItemGrid = getElement<UIGrid>("Mid/ItemPanel/ItemGrid");

		Use_Food = getElement<UILabel>("Mid/DetailView/VFood/lbl_UseNum");

		itemScrollView = getElement<UIScrollView>("Mid/ItemPanel");

        midPan = getElement<Transform>("Mid");

        detailPan = getElement<Transform>("Detail");

		DetPan_Title = getElement<UILabel>("Detail/Title/lbl_Title");
		DetPan_Return = getElement<UIButton>("Detail/Title/btn_Return");

        DetInfo_Top = getChild("Detail/Info/ScrollView/ContTop").gameObject;
		DetTopTitle = getElement<UILabel>(DetInfo_Top.transform,"Title/lbl_title");  

		DetPan_HasNum = getElement<UILabel>(DetInfo_Top.transform,"Info/Grid/Info_Has/lbl_Num"); 

        DetInfo_Cont = getChild("Detail/Info/ScrollView/BuildCount").gameObject;

		DetInfo_BuildGrid = getElement<UIGrid>(DetInfo_Cont.transform,"Info/Grid"); 
		DetInfo_Item = getChild("Detail/InfoItem").gameObject; 

        setButtonClickEvent(Btn_return, this, "Btn_CloseUIPanel");
        // Each tab's toggle is its count label's parent. That parent object is passed to
        // ToggleChange, which tells the tabs apart by its name and reads its child sprites.
        setToggleValueChangeEvent(Btn_Stone.parent.GetComponent<UIToggle>(), this, "ToggleChange", Btn_Stone.parent.gameObject);
        setToggleValueChangeEvent(Btn_Wood.parent.GetComponent<UIToggle>(), this, "ToggleChange", Btn_Wood.parent.gameObject);
        setToggleValueChangeEvent(Btn_Iron.parent.GetComponent<UIToggle>(), this, "ToggleChange", Btn_Iron.parent.gameObject);
        setToggleValueChangeEvent(Btn_Food.parent.GetComponent<UIToggle>(), this, "ToggleChange", Btn_Food.parent.gameObject);
        setToggleValueChangeEvent(Btn_Sliver.parent.GetComponent<UIToggle>(), this, "ToggleChange", Btn_Sliver.parent.gameObject); 

        // The detail button is wired through UIEventListener, not setButtonClickEvent, so its
        // handler takes the clicked GameObject.
        UIEventListener.Get(DetailBtn).onClick = GotoDetailPan; 
		setButtonClickEvent(DetPan_Return, this, "DertailReturn");  

        ShowKey();
        // Castle is fetched last, but still before fillContent turns on a toggle, so the first
        // SetResInfo already sees it.
        Castle = DataMgr.Instance.GetCurCastleInfo();    
    }

    private void ShowGold(int gold)
    {
        // The N0 format adds group separators with no decimals, so 1234567 becomes "1,234,567" in
        // a culture that uses commas.
        goldLabel.text = string.Format("{0:N0}", DataMgr.Instance.UserData.Gold);
    }

    #region 外部检索关键字

    /// <summary>
    /// Writes the fixed localized captions once. Only the food column has a usage caption, and
    /// every column's storage caption shares resources_info_5.
    /// </summary>
    void ShowKey()
    {
        UILabel label = getElement<UILabel>("Mid/Top/lblTitle");
        label.text = I18N.T("resources_info_1");

        label = getElement<UILabel>("Mid/DetailView/VFood/lbl_Out");
        label.text = I18N.T("resources_info_2");

        label = getElement<UILabel>("Mid/DetailView/VFood/lbl_Use");
        label.text = I18N.T("resources_info_3");

        label = getElement<UILabel>("Mid/DetailView/VFood/lbl_Cur");
        label.text = I18N.T("resources_info_4");

        label = getElement<UILabel>("Mid/DetailView/VFood/lbl_Store");
        label.text = I18N.T("resources_info_5");


        label = getElement<UILabel>("Mid/DetailView/VWood/lbl_Out");
        label.text = I18N.T("resources_info_6");

        label = getElement<UILabel>("Mid/DetailView/VWood/lbl_Cur");
        label.text = I18N.T("resources_info_7");

        label = getElement<UILabel>("Mid/DetailView/VWood/lbl_Store");
        label.text = I18N.T("resources_info_5");

        label = getElement<UILabel>("Mid/DetailView/VStone/lbl_Out");
        label.text = I18N.T("resources_info_8");

        label = getElement<UILabel>("Mid/DetailView/VStone/lbl_Cur");
        label.text = I18N.T("resources_info_9");

        label = getElement<UILabel>("Mid/DetailView/VStone/lbl_Store");
        label.text = I18N.T("resources_info_5");


        label = getElement<UILabel>("Mid/DetailView/VIron/lbl_Out");
        label.text = I18N.T("resources_info_10");

        label = getElement<UILabel>("Mid/DetailView/VIron/lbl_Cur");
        label.text = I18N.T("resources_info_11");

        label = getElement<UILabel>("Mid/DetailView/VIron/lbl_Store");
        label.text = I18N.T("resources_info_5");


        label = getElement<UILabel>("Mid/DetailView/VSliver/lbl_Out");
        label.text = I18N.T("resources_info_12");

        label = getElement<UILabel>("Mid/DetailView/VSliver/lbl_Cur");
        label.text = I18N.T("resources_info_13");

        label = getElement<UILabel>("Mid/DetailView/VSliver/lbl_Store");
        label.text = I18N.T("resources_info_5");
    }

    #endregion

    #region 事件处理

    /// <summary>
    /// 关闭当前UI窗体事件
    /// </summary>
    public void Btn_CloseUIPanel()
    {
        // Broadcasts the close event before Close, so listeners are notified while the panel still
        // exists.
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_Close_Resource_List, true));
        Close();
    }

    /// <summary>
    /// 点击资源按钮
    /// </summary>
    public void ToggleChange( GameObject go)
    {
        // A toggle fires both when turned on and when turned off. Acting only on value true means
        // switching tabs does the work once, for the new tab.
        UIToggle toggle = go.GetComponent<UIToggle>();
        if (toggle.value)
        {
            // Copies the tab's icon and frame sprites into the large detail picture, so these two
            // child names must exist under each tab.
            DetailPic.spriteName = go.transform.FindChild("spr_Pic").GetComponent<UISprite>().spriteName;
            DetailPicBox.spriteName = go.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName;
            // Any tab name that matches no Res_Type falls back to food.
            Res_Type resType = Res_Type.food;
            if (go.name == Res_Type.food.ToString())
            {
                resType = Res_Type.food;
            }
            else if (go.name == Res_Type.wood.ToString())
            {
                resType = Res_Type.wood;
            }
            else if (go.name == Res_Type.stone.ToString())
            {
                resType = Res_Type.stone;
            }
            else if (go.name == Res_Type.iron.ToString())
            {
                resType = Res_Type.iron;
            }
            else if (go.name == Res_Type.sliver.ToString())
            {
                resType = Res_Type.sliver;
            }

            SeledType = resType;
            SetResInfo();
            // Asks the server for this castle's bonus data for the chosen type, which the detail
            // panel's bonus rows use.
            NetMgr.Instance.UINetCastleMsg.Single_Attribute_Addition_Request(DataMgr.CCastleGuid, SeledType);
            SetResItemList();
        }
    }

    void GotoDetailPan(GameObject ob)
    {
        // Places the detail panel one screen width to the right with zero duration. Both panels
        // then tween over 0.2 seconds: the main panel slides out to the left and the detail panel
        // slides to 0.
        detailPan.DOLocalMoveX(Constants.Screen_Weight, 0, false);

        midPan.DOLocalMoveX(-Constants.Screen_Weight, 0.2f, false);
        detailPan.DOLocalMoveX(0, 0.2f, false);
        GetTitle();
        SetDetialInfo_Num(SeledType);
        SetDetialInfo_Build(SeledType);
        // Reposition lays out the building rows that SetDetialInfo_Build has just added.
        DetInfo_BuildGrid.Reposition();
    }

    /// <summary>
    /// 初始化资源详情面板标题
    /// </summary>
    void GetTitle()
    {
        // Each type uses a pair of keys: the panel title from _21 to _25 and the top section title
        // from _31 to _35. A type outside these five leaves the previous text.
        switch (SeledType)
        {
            case Res_Type.food:
                DetPan_Title.text = I18N.T("btn_city_management_res_21");
                DetTopTitle.text = I18N.T("btn_city_management_res_31");
                break;
            case Res_Type.wood:
                DetPan_Title.text = I18N.T("btn_city_management_res_22");
                DetTopTitle.text = I18N.T("btn_city_management_res_32");
                break;
            case Res_Type.stone:
                DetPan_Title.text = I18N.T("btn_city_management_res_23");
                DetTopTitle.text = I18N.T("btn_city_management_res_33");
                break;
            case Res_Type.iron:
                DetPan_Title.text = I18N.T("btn_city_management_res_24");
                DetTopTitle.text = I18N.T("btn_city_management_res_34");
                break;
            case Res_Type.sliver:
                DetPan_Title.text = I18N.T("btn_city_management_res_25");
                DetTopTitle.text = I18N.T("btn_city_management_res_35");
                break;
        }
    }

    void DertailReturn()
    {
        // Reverses the slide from GotoDetailPan over the same 0.2 seconds.
        detailPan.DOLocalMoveX(Constants.Screen_Weight, 0.2f, false);
        midPan.DOLocalMoveX(0, 0.2f, false);

        // Clears the building rows so that reopening the detail panel does not stack a second copy
        // under the old ones.
        if (DetInfo_BuildGrid.transform.childCount > 0)
        {
            DetInfo_BuildGrid.transform.RemoveAllGridChild();
        }
    }

    #endregion

    /// <summary>
    /// 1秒刷新一次
    /// </summary>
    void BeginToUpdate()
    {
        StartCoroutine(UpdateRes());
    }

    /// <summary>
    /// Loops forever, refreshing the numbers once per second. It stops only when Unity stops the
    /// coroutine, for example when this object is disabled or destroyed.
    /// </summary>
    IEnumerator UpdateRes()
    {
        while (true)
        {
            SetResInfo();
            yield return new WaitForSeconds(1.0f);
        }
    }

    /// <summary>
    /// 更新顶部资源数目
    /// </summary>
    void SetResInfo()
    {
        // Skips everything while no castle info is available, which also covers ticks before
        // InitPage has set Castle.
        if (Castle != null)
        {
            // The five tab counts always update, whichever tab is selected, and use
            // UIUsefulTool.NumberFormat instead of the N0 format used by the detail column.
            Btn_Food.text = UIUsefulTool.NumberFormat(Castle.Res_food.CurrentNum);
            Btn_Wood.text = UIUsefulTool.NumberFormat(Castle.Res_wood.CurrentNum);
            Btn_Stone.text = UIUsefulTool.NumberFormat(Castle.Res_stone.CurrentNum);
            Btn_Iron.text = UIUsefulTool.NumberFormat(Castle.Res_iron.CurrentNum);
            Btn_Sliver.text = UIUsefulTool.NumberFormat(Castle.Res_sliver.CurrentNum);

            // Only the selected resource's detail column is refreshed; the other columns keep
            // whatever they last showed. Only food has a consumption line.
            switch (SeledType)
            {
                case Res_Type.food:
                    Out_Food.text = Castle.Res_food.OutputNum.ToString("N0") + "/h";
                    Cur_Food.text = Castle.Res_food.CurrentNum.ToString("N0");
                    Sto_Food.text = Castle.Res_food.StoreNum.ToString("N0");
                    Use_Food.text = Castle.Res_food.ExpendNum.ToString("N0") + "/h";
                    break;
                case Res_Type.wood:
                    Out_Wood.text = Castle.Res_wood.OutputNum.ToString("N0") + "/h";
                    Cur_Wood.text = Castle.Res_wood.CurrentNum.ToString("N0");
                    Sto_Wood.text = Castle.Res_wood.StoreNum.ToString("N0");
                    break;
                case Res_Type.stone:
                    Out_Stone.text = Castle.Res_stone.OutputNum.ToString("N0") + "/h";
                    Cur_Stone.text = Castle.Res_stone.CurrentNum.ToString("N0");
                    Sto_Stone.text = Castle.Res_stone.StoreNum.ToString("N0");
                    break;
                case Res_Type.iron:
                    Out_Iron.text = Castle.Res_iron.OutputNum.ToString("N0") + "/h";
                    Cur_Iron.text = Castle.Res_iron.CurrentNum.ToString("N0");
                    Sto_Iron.text = Castle.Res_iron.StoreNum.ToString("N0");
                    break;
                case Res_Type.sliver:
                    Out_Sliver.text = Castle.Res_sliver.OutputNum.ToString("N0") + "/h";
                    Cur_Sliver.text = Castle.Res_sliver.CurrentNum.ToString("N0");
                    Sto_Sliver.text = Castle.Res_sliver.StoreNum.ToString("N0");
                    break;
            }
        }
    }

    /// <summary>
    /// 设置资源具体道具
    /// </summary>
    void SetResItemList()
    {
        // Clears old items at once, not at end of frame, so that ItemMgr's new items do not mix
        // with the previous tab's items in the grid.
        ResItemGrid.transform.RemoveAllChildImmediate();
        // Each type maps to a fixed list key: food res_1, wood res_2, stone res_3, iron res_4,
        // sliver res_5.
        switch (SeledType)
        {
            case Res_Type.food:
                ItemMgr.Instance.GetItemObjList("res_1", ResItemGrid, "{}", string.Empty);
                break;
            case Res_Type.wood:
                ItemMgr.Instance.GetItemObjList("res_2", ResItemGrid, "{}", string.Empty);
                break;
            case Res_Type.stone:
                ItemMgr.Instance.GetItemObjList("res_3", ResItemGrid, "{}", string.Empty);
                break;
            case Res_Type.iron:
                ItemMgr.Instance.GetItemObjList("res_4", ResItemGrid, "{}", string.Empty);
                break;
            case Res_Type.sliver:
                ItemMgr.Instance.GetItemObjList("res_5", ResItemGrid, "{}", string.Empty);
                break;
        }

        // Scrolls back to the start so a new list is not shown at the old scroll offset.
        itemScrollView.ResetPosition();
    }

    /// <summary>
    /// 获取城池内具体建筑列表用于 详情显示
    /// </summary>
    /// <param name="type"></param>
    private void SetDetialInfo_Num(Res_Type type)
    {
        // Fills the top section from Castle for the given type. Only food shows a real consumption
        // rate; the other types write a literal zero per hour.
        switch (type)
        {
            case Res_Type.food:
                getElement<UILabel>(DetInfo_Top.transform, "Info/Grid/Info_Has/lbl_Num").text = Castle.Res_food.CurrentNum.ToString("N0");
                getElement<UILabel>(DetInfo_Top.transform, "Info/Grid/Info_StoreLimit/lbl_Num").text = Castle.Res_food.StoreNum.ToString("N0");
                getElement<UILabel>(DetInfo_Top.transform, "Info/Grid/Info_Income/lbl_Num").text = Castle.Res_food.OutputNum.ToString("N0") + "/h";
                getElement<UILabel>(DetInfo_Top.transform, "Info/Grid/Info_MilSpend/lbl_Num").text = Castle.Res_food.ExpendNum.ToString("N0") + "/h";
                break;
            case Res_Type.wood:
                getElement<UILabel>(DetInfo_Top.transform, "Info/Grid/Info_Has/lbl_Num").text = Castle.Res_wood.CurrentNum.ToString("N0");
                getElement<UILabel>(DetInfo_Top.transform, "Info/Grid/Info_StoreLimit/lbl_Num").text = Castle.Res_wood.StoreNum.ToString("N0");
                getElement<UILabel>(DetInfo_Top.transform, "Info/Grid/Info_Income/lbl_Num").text = Castle.Res_wood.OutputNum.ToString("N0") + "/h";
                getElement<UILabel>(DetInfo_Top.transform, "Info/Grid/Info_MilSpend/lbl_Num").text = 0 + "/h";
                break;
            case Res_Type.iron:
                getElement<UILabel>(DetInfo_Top.transform, "Info/Grid/Info_Has/lbl_Num").text = Castle.Res_iron.CurrentNum.ToString("N0");
                getElement<UILabel>(DetInfo_Top.transform, "Info/Grid/Info_StoreLimit/lbl_Num").text = Castle.Res_iron.StoreNum.ToString("N0");
                getElement<UILabel>(DetInfo_Top.transform, "Info/Grid/Info_Income/lbl_Num").text = Castle.Res_iron.OutputNum.ToString("N0") + "/h";
                getElement<UILabel>(DetInfo_Top.transform, "Info/Grid/Info_MilSpend/lbl_Num").text = 0 + "/h";
                break;
            case Res_Type.stone:
                getElement<UILabel>(DetInfo_Top.transform, "Info/Grid/Info_Has/lbl_Num").text = Castle.Res_stone.CurrentNum.ToString("N0");
                getElement<UILabel>(DetInfo_Top.transform, "Info/Grid/Info_StoreLimit/lbl_Num").text = Castle.Res_stone.StoreNum.ToString("N0");
                getElement<UILabel>(DetInfo_Top.transform, "Info/Grid/Info_Income/lbl_Num").text = Castle.Res_stone.OutputNum.ToString("N0") + "/h";
                getElement<UILabel>(DetInfo_Top.transform, "Info/Grid/Info_MilSpend/lbl_Num").text = 0 + "/h";
                break;
            case Res_Type.sliver:
                getElement<UILabel>(DetInfo_Top.transform, "Info/Grid/Info_Has/lbl_Num").text = Castle.Res_sliver.CurrentNum.ToString("N0");
                getElement<UILabel>(DetInfo_Top.transform, "Info/Grid/Info_StoreLimit/lbl_Num").text = Castle.Res_sliver.StoreNum.ToString("N0");
                getElement<UILabel>(DetInfo_Top.transform, "Info/Grid/Info_Income/lbl_Num").text = Castle.Res_sliver.OutputNum.ToString("N0") + "/h";
                getElement<UILabel>(DetInfo_Top.transform, "Info/Grid/Info_MilSpend/lbl_Num").text = string.Format("{0:N0}", 0) + "/h";
                break;
        }

        UIGrid grid = getElement<UIGrid>(DetInfo_Top.transform, "Info/Grid");

        // Names the rows by position using key btn_city_management_res_(i+2), so child 0 gets _2
        // and child 3 gets _5. Child index 3 is shown only for food, so this depends on the grid's
        // child order.
        int count = grid.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            Transform child = grid.transform.GetChild(i);
            UILabel label = child.Find("lbl_Name").GetComponent<UILabel>();
            // Clears the label before setting the translation.
            label.text = string.Empty;
            label.text = I18N.T("btn_city_management_res_" + (i + 2));

            if (i == 3)
            {
                if (type == Res_Type.food)
                {
                    child.gameObject.SetActive(true);
                }
                else
                {
                    child.gameObject.SetActive(false);
                }
            }
        }
        grid.Reposition();

        // Fills the bonus rows, either from cached server data or by sending a request.
        ShowResAdd(type);

        // Hides the grid, and a timer shows it again after 0.2 seconds, the length of the slide.
        // The Unity bool check on grid skips the re-enable if the object has been destroyed in the
        // meantime.
        grid.gameObject.SetActive(false);
        TimerMgr.Instance.AddTimer(()=>
        {
            if (grid)
                grid.gameObject.SetActive(true);

            return false;
        },0.2f, 0f, 0f);
    }

    private void ShowResAdd(Res_Type type)
    {
        // If no bonus data is cached for this castle, a request is sent and the bonus labels keep
        // their current text. Note that the request uses SeledType, not the type argument.
        if (NetMgr.Instance.UINetCastleMsg.ResDatas == null || !NetMgr.Instance.UINetCastleMsg.ResDatas.ContainsKey(DataMgr.CCastleGuid))
        {
            NetMgr.Instance.UINetCastleMsg.Single_Attribute_Addition_Request(DataMgr.CCastleGuid, SeledType);
        }
        else
        {
            Res_Data resdata = NetMgr.Instance.UINetCastleMsg.ResDatas[DataMgr.CCastleGuid].Find(x => x.type == type);
            // The server values are scaled by 0.01 before display, so tech_add 1500 shows as
            // "15%". system_add is shown as the raw number, with no scaling or percent sign.
            getElement<UILabel>(DetInfo_Top.transform, "Info/Grid/Info_Technology/lbl_Num").text = (resdata.tech_add * 0.01f) + "%";
            getElement<UILabel>(DetInfo_Top.transform, "Info/Grid/Info_Hreo/lbl_Num").text = (resdata.hero_add * 0.01f) + "%";
            getElement<UILabel>(DetInfo_Top.transform, "Info/Grid/Info_Regime/lbl_Num").text = resdata.system_add.ToString();
            getElement<UILabel>(DetInfo_Top.transform, "Info/Grid/Info_Race/lbl_Num").text = (resdata.race_add * 0.01f) + "%";
            getElement<UILabel>(DetInfo_Top.transform, "Info/Grid/Info_Buff/lbl_Num").text = (resdata.itemBuff_add * 0.01f) + "%";
            getElement<UILabel>(DetInfo_Top.transform, "Info/Grid/Info_VIP/lbl_Num").text = (resdata.vip_add * 0.01f) + "%";
            getElement<UILabel>(DetInfo_Top.transform, "Info/Grid/Info_Totial/lbl_Num").text = (resdata.all_add * 0.01f) + "%";
        }
    }

    private void SetDetialInfo_Build(Res_Type type)
    {
        // Maps the resource to the building type that produces it, plus a section title key from
        // _26 to _30. A type outside these five stays btype_none.
        BuildingType buildType = BuildingType.btype_none;

        UILabel lbl = getElement<UILabel>(DetInfo_Cont.transform, "Title/lbl_title");
        switch (type)
        {
            case Res_Type.food:
                buildType = BuildingType.btype_nongtian;
                lbl.text = I18N.T("btn_city_management_res_26");
                break;
            case Res_Type.wood:
                lbl.text = I18N.T("btn_city_management_res_27");
                buildType = BuildingType.btype_caimuchang;
                break;
            case Res_Type.stone:
                lbl.text = I18N.T("btn_city_management_res_28");
                buildType = BuildingType.btype_caishichang;
                break;
            case Res_Type.iron:
                lbl.text = I18N.T("btn_city_management_res_29");
                buildType = BuildingType.btype_caitiechang;
                break;
            case Res_Type.sliver:
                lbl.text = I18N.T("btn_city_management_res_30");
                buildType = BuildingType.btype_mingju;
                break;
        }

        lbl = getElement<UILabel>(DetInfo_Cont.transform, "Column/lbl_Build");
        lbl.text = I18N.T("btn_city_management_res_36");

        lbl = getElement<UILabel>(DetInfo_Cont.transform, "Column/lbl_Speed");
        lbl.text = I18N.T("btn_city_management_res_37");

        lbl = getElement<UILabel>(DetInfo_Cont.transform, "Column/lbl_Lv");
        lbl.text = I18N.T("btn_city_management_res_38");

        // Fetches the current castle's buildings of that type. A null list adds no rows and leaves
        // the grid empty.
        List<CityBuildInfo> list = DataMgr.Instance.GetCityBuildListByType(DataMgr.CCastleGuid, buildType);
        if (list != null)
        {
            //得出Grid的高度 计算方式： 40 * list.count;
            DetInfo_BuildGrid.transform.parent.GetComponent<UIWidget>().height = 40 * list.Count;
            // Loads the building function table once, outside the loop; each row is then looked up
            // by the function_id taken from the building config.
            var cityBuildingFunc = ConfigMgr.Instance.getTable("city_building_func_c");
            Dictionary<string, string> builindFuncDic = null;

            List<string> keyList = null;
            string str_funcId = string.Empty;
            for (int j = 0; j < list.Count; j++)
            {
                // Clones the hidden template row, one per building.
                GameObject item = Instantiate(DetInfo_Item) as GameObject;
                getElement<UILabel>(item.transform, "lbl_Name").text = I18N.T(ConfigMgr.Instance.getValue(list[j].BuildID, "key_name", "city_building"));

                str_funcId = ConfigMgr.Instance.getValue(list[j].BuildID, "function_id", "city_building");
                builindFuncDic = cityBuildingFunc[str_funcId];
                keyList = new List<string>(builindFuncDic.Keys);
                // Skips the first two entries in the dictionary's key order and shows the first
                // non-empty value after them as the hourly speed. If every value is empty, the
                // speed label keeps the template's text.
                for (int k = 2; k < keyList.Count; k++)
                {
                    if (builindFuncDic[keyList[k]] != string.Empty)
                    {
                        getElement<UILabel>(item.transform, "lbl_Speed").text = string.Format("{0}/h", builindFuncDic[keyList[k]]);                       
                        break;
                    }
                }

                getElement<UILabel>(item.transform, "lbl_Lv").text = list[j].BuildLv.ToString();               
                // SetGridChild attaches the new row under the build grid; GotoDetailPan
                // repositions the grid once all rows are added.
                UIUsefulTool.SetGridChild(item, DetInfo_BuildGrid.transform,true);
            }
        }
    }


    void BtnGold_View()
    {
        // The gold button on the top bar opens the charge gift list page.
        UIMgr.Instance.Open(EUIPage.UI_Charge_Gift_List, null);
    }
}


//奖励界面数据 
public class RewardItem
{
    //奖励物品的类型
    public RewardItemType rType;

    // 普通物品ID
    public int rItemID;

    // 普通物品数量
    public int rItemCount;

    // 文字 (提示)
    public string rWordValue;

    /// <summary>
    /// These display fields are filled only by the message-type constructor; which ones depend on
    /// the case taken.
    /// </summary>
    public string iconName;
    public string rare;
    public string value;
    public string left_corner;
    public string des;

    /// <summary>
    /// Becomes true only for case 4, the ordinary item from item_bag.
    /// </summary>
    public bool IsItem = false;

    /// <summary>
    /// Records only the reward type and leaves every display field at its default.
    /// </summary>
    public RewardItem(RewardItemType type)
    {
        rType = type;
    }
    /// <summary>
    /// The numeric type chooses the case: 1 is gold, 2 is silver, 3 is stamina and 4 is an ordinary
    /// item. Any other value leaves every field at its default, and rType is never set by this
    /// constructor.
    /// </summary>
    public RewardItem(int reMsgType, int id, int count)
    {
        switch (reMsgType)
        {
            //金币
            case 1:
                // Gold uses a fixed icon and a fixed rarity of "2"; id is not read.
                iconName = "Union_Resources_9";
                rItemCount = count;
                rWordValue = I18N.T("resources_11");
                rare = "2";
                break;
            // 银币
            case 2:
                // Silver sets no rarity, so rare stays null.
                iconName = "Union_Resources_8";
                rItemCount = count;
                rWordValue = I18N.T("resources_12");
                break;
            //体力
            case 3:
                // Stamina takes its icon from the appkeyicon table, but takes its name from the
                // item_bag entry for id.
                iconName = ConfigMgr.Instance.getValue("levelup_btn_2", "name", "appkeyicon");
                rItemCount = count;
                rWordValue = I18N.T(ConfigMgr.Instance.getValue(id, "key_name", "item_bag"));
                break;
            //普通物品
            case 4:
                iconName = ConfigMgr.Instance.getValue(id, "icon", "item_bag");
                rItemCount = count;
                // The item's localized name is a format string that receives the item's lv value.
                rWordValue = string.Format(I18N.T(ConfigMgr.Instance.getValue(id, "key_name", "item_bag")), ConfigMgr.Instance.getValue(id, "lv", "item_bag"));
                des = I18N.T(ConfigMgr.Instance.getValue(id, "key_description", "item_bag"));
                rare = ConfigMgr.Instance.getValue(id, "rare", "item_bag");
                value = ConfigMgr.Instance.getValue(id, "value", "item_bag");
                left_corner = ConfigMgr.Instance.getValue(id, "left_corner", "item_bag");
                IsItem = true;
                break;
        }
    }
}

/// <summary>
/// Holds one reward screen's operation type and value, plus the rewards to show.
/// </summary>
public class RewardUIData
{
    //物品类型
    public int rOprType;

    /// <summary>
    /// Not set by the constructor, so callers must assign it themselves.
    /// </summary>
    public int rOprValue;

    //物品列表
    public List<RewardItem> rItemList = new List<RewardItem>();

    /// <summary>
    /// The item list starts empty and non-null, so callers can add to it at once.
    /// </summary>
    public RewardUIData(int opType)
    {
        rOprType = opType;
    }
}
