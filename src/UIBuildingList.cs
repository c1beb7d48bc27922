/*
 * Lists the buildings that can be placed on the selected city land. On open, every city_building
 * row whose level is "1" is cached in BItemList. fillContent then filters that list by the current
 * castle, land, race, counts and prerequisites, writes each remaining entry into the BuildListItem
 * template, clones it, sorts the clones by a banded key and adds them to the grid. Clicking a
 * clone passes its lbl_ID text to ItemOnClick, where "-99" and "-100" show a notice and a real ID
 * opens the build popup. When the page data is a nonzero uint, a guide hand points at the matching
 * entry after filling.
 */
using UnityEngine;
using System.Collections.Generic;


public class UIBuildingList : UIBase {
	private readonly string UIAssetName = "BuildingListUI";

    UIButton Btn_Return;

    UIScrollView m_ScrollView;
    UIGrid BuildListGrid;
    GameObject BuildListItem;

    UILabel BItem_ID;
    UISprite BItem_Pic;
    UILabel BItem_Name;
    UILabel BItem_Content;
    UILabel BItem_BuildNum1;
    UILabel BItem_BuildNum2;

    /// <summary>
    /// Cached fields of one level-1 city_building row. bPre1 and bPre2 are row keys into the same
    /// table, and cityLevel 99 makes the entry show as not yet open.
    /// </summary>
    class BItemInfo
    {
        public int bId;
        public string bPic = string.Empty;
        public string bNameKey = string.Empty;
        public string bContKey = string.Empty;
        public BuildingType bType;

        public bool bOut;
        public int bLandID;
        public string bPre1 = string.Empty;
        public string bPre2 = string.Empty;
        public int bMax;
        public int bRace;
        public int cityLevel;
    }
    List<BItemInfo> BItemList = new List<BItemInfo>();
    /// <summary>
    /// Sizes, scale and positions passed to TaskGuideMgr.Show_Large_Hand_UI in Show_Guide_Hand.
    /// </summary>
    Vctor2 m_Circle_Size = new Vctor2(240, 220);
    Vector3 m_Hand_Scale = new Vector3(1, 1, 1);
    Vctor2 m_Hand_Size = new Vctor2(112, 78);
    Vector3 m_Hand_Pos0 = new Vector3(80, 60, 0);
    Vector3 m_Hand_Pos1 = new Vector3(50, 38, 0);

    /// <summary>
    /// Pairs a cloned row with its sort key. List.Sort orders these by canBuild_id ascending, and
    /// an item sorts before a null one.
    /// </summary>
    public class BuildingList_Item : System.IComparable<BuildingList_Item>
    {
        public GameObject go;
        public uint canBuild_id;
        public BuildingList_Item(GameObject _go, uint _id)
        {
            go = _go;
            canBuild_id = _id;
        }

        public int CompareTo(BuildingList_Item other)
        {
            if (other == null)
            {
                return -1;
            }
            if (this.canBuild_id < other.canBuild_id)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }
    }
    List<BuildingList_Item> list_items = new System.Collections.Generic.List<BuildingList_Item>();

    /// <summary>
    /// Target entry for the guide hand, taken from the page data. A value of 0 means no guide.
    /// </summary>
    uint m_Titem_id = 0;

    //界面初始化 获取配置表数据
    public override void Open(UIData uidata ,object data = null)
    {
        base.Open(uidata ,data);

        // BItemList is rebuilt on every open, before the asset request.
        InitBuildItemInfo();
        AssetsMgr.Instance.GetAsset(onLoadRes,"ui.ab",UIAssetName);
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
        if (m_Data != null)
        {
            // m_Data must be a boxed uint here, because unboxing any other type throws
            // InvalidCastException.
            m_Titem_id = (uint)m_Data;
        }

        InitFields();
        FillBuildGridByType();
    }

    protected override void handleLanguage()
    {
        
    }

    protected override void removeEventListener()
    {
    }

    protected override void afterFillContent()
    {
        if (m_Titem_id != 0)
        {
            Show_Guide_Hand();
        }
    }

    public override void Dispose()
    {
        Btn_Return = null;

        BuildListGrid = null;
        m_ScrollView = null;
        BuildListItem = null;

        BItem_ID = null;
        BItem_Pic = null;
        BItem_Name = null;
        BItem_Content = null;
        BItem_BuildNum1 = null;
        BItem_BuildNum2 = null;

        if (BItemList != null)
        {
            BItemList.Clear();
        }
        BItemList = null;
        base.Dispose();
    }

    #region private functions

    private void InitFields()
    {
        Btn_Return = getElement<UIButton>("Top/Btn_Return");

        BuildListGrid = getElement<UIGrid>("Mid/ListPanel/ItemGrid");
        m_ScrollView = getElement<UIScrollView>("Mid/ListPanel");
        // BuildListItem is a template. FillBuildGridByType writes each entry into it through the
        // BItem_ widgets below and then clones it, so each clone keeps that entry's texts and
        // colours.
        BuildListItem = getChild("Mid/BuildListItem").gameObject;

        BItem_ID = getElement<UILabel>("Mid/BuildListItem/lbl_ID");
        BItem_Pic = getElement<UISprite>("Mid/BuildListItem/spr_Pic");
        BItem_Name = getElement<UILabel>("Mid/BuildListItem/lbl_Name");
        BItem_BuildNum1 = getElement<UILabel>("Mid/BuildListItem/lbl_BuildNum1");
        BItem_BuildNum2 = getElement<UILabel>("Mid/BuildListItem/lbl_BuildNum2");
        BItem_Content = getElement<UILabel>("Mid/BuildListItem/lbl_Content");


        getElement<UILabel>("Top/lbl_Title").text = I18N.T("build_info_15");

        setButtonClickEvent(Btn_Return, this, "Btn_CloseUIPanel");

        // NGUI's EventDelegate finds ItemOnClick by name and passes lbl_ID's text when clicked.
        // Clones copy this delegate, so each one reports the ID written into it, including the -99
        // and -100 markers.
        EventDelegate OnTiemClick = new EventDelegate(this, "ItemOnClick");
		OnTiemClick.parameters[0] = new EventDelegate.Parameter(BItem_ID, "text");
        BuildListItem.GetComponent<UIButton>().onClick.Add(OnTiemClick);
    }

    void Btn_CloseUIPanel()
    {
        UIMgr.Instance.Close(EUIPage.UI_BuildingList);
        DataMgr.Instance.CloseSpacePage();
    }

    void InitBuildItemInfo()
    {
        BItemList.Clear();
        Dictionary<string, Dictionary<string, string>> bTable = ConfigMgr.Instance.getTable("city_building");
        if (bTable == null)
        {
            return;
        }
        Dictionary<string, string> bLine = null;
        List<string> bKeys = new List<string>(bTable.Keys);
        BItemInfo temp = null;
        for (int i = 0; i < bKeys.Count; i++)
        {
            bLine = bTable[bKeys[i]];
            // Only rows whose level cell is exactly "1" are kept, and the row key is parsed as
            // bId.
            if (bLine["level"] != "1")
            {
                continue;
            }

            temp = new BItemInfo();
            temp.bId = int.Parse(bKeys[i]);
            temp.bType = (BuildingType)int.Parse(bLine["buildingtype"]);

            temp.bLandID = int.Parse(bLine["ground"]);

            temp.bNameKey = bLine["key_name"];
            // Any nonzero outside value sets bOut. int.Parse throws if a numeric cell is not an
            // integer.
            temp.bOut = int.Parse(bLine["outside"]) == 0 ? false : true;
            temp.bContKey = bLine["key_description"];
            temp.bMax = int.Parse(bLine["maxnum"]);
            temp.bRace = int.Parse(bLine["race"]);
            temp.bPic = bLine["icon"];
            temp.bPre1 = bLine["preb1"];
            temp.bPre2 = bLine["preb2"];
            temp.cityLevel = int.Parse (bLine ["citylevel"]);

            BItemList.Add(temp);
        }
    }

    void FillBuildGridByType()
    {
        if (DataMgr.Instance.GetCurCastleInfo() == null)
        {
            return;
        }

        // A grid that already has children is left as is, so filling twice adds no duplicates.
        if (BuildListGrid.transform.childCount > 0)
        {
            return;
        }

        //获取所有已经建造的相同类型的建筑
        Dictionary<BuildingType, int> haved = DataMgr.Instance.GetBuildTypeList(DataMgr.CCastleGuid);
        // haved maps each building type to how many the castle already has. It is used for both
        // the maxnum cap and the city_level limit below.
        UserCastleInfo CCastleInfo = DataMgr.Instance.GetCurCastleInfo();
        Dictionary<string, Dictionary<string, string>> bTable = ConfigMgr.Instance.getTable("city_building");

        string errStr = string.Empty;
        
        int bBuildHL = 0;       //建筑等级上限
        bool isLevelMax = false;

        uint otherOrder = 0;
        uint buildOrder = 0;
        List<int> fixedBTypeList = null;
        list_items.Clear();

        for (int i = 0; i < BItemList.Count; i++)
        {
            if (CCastleInfo == null)
            {
                continue;
            }
            
            // Filters in this order: bOut must match the selected land's isOut, and the built
            // count must be under maxnum. The land's FixBType must hold 0 or the type, and a land
            // whose list holds 0 only takes entries with ground 0. A nonzero race must equal the
            // castle's race.
            isLevelMax = false;

            // 如果是外城 不显示内城
            if (BItemList[i].bOut != CCastleInfo.CityLands[DataMgr.Instance.CSGridInfo.CityLandID].isOut)
            {
                continue;
            }

            //如果 haved 列表里面包含该类型 并且已经建造的数量大于等于 建筑数量上限 那么不显示
            if (haved.ContainsKey(BItemList[i].bType) && haved[BItemList[i].bType] >= BItemList[i].bMax)
            {
                continue;
            }

            // 如果不是固定类型的建筑 那么不显示
            fixedBTypeList = CCastleInfo.CityLands[DataMgr.Instance.CSGridInfo.CityLandID].FixBType;
            if (!fixedBTypeList.Exists(element => element == 0)
                && !fixedBTypeList.Exists(element => element == (int)BItemList[i].bType))
            {
                continue;
            }

            //如果是矿场 但是土地类型不对 不显示
            if (fixedBTypeList.Exists(element => element == 0) && BItemList[i].bLandID != 0)
            {
                continue;
            }


            // 非当前种族 不显示
            if (BItemList[i].bRace != 0 && (CCastleInfo.Race == RaceType.none || CCastleInfo.Race != (RaceType)BItemList[i].bRace))
            {
                continue;
            }

            // 如果该类型建筑存在最高等级的，但是不满足前置条件
            errStr = string.Empty;
            // The template is shared, so both count labels are cleared for each entry before being
            // written.
            BItem_BuildNum1.text = string.Empty;
            BItem_BuildNum2.text = string.Empty;
            // A prerequisite is met when the highest level of its building type reaches the level
            // of the referenced row. Example: if bPre1 names a level-5 row and the best such
            // building is level 3, errStr asks for level 5. When both are unmet, the second goes
            // to BuildNum2, and an unmet bPre2 alone goes to BuildNum1. bPre2 is checked only when
            // bPre1 is set.
            if (BItemList[i].bPre1 != string.Empty && BItemList[i].bPre1 != "0")
            {
                BItem_BuildNum1.color = Color.white;
                int.TryParse(bTable[BItemList[i].bPre1]["level"], out bBuildHL);
                if (DataMgr.Instance.GetHighestLvByBuildType(int.Parse(bTable[BItemList[i].bPre1]["buildingtype"])) < bBuildHL)
                {
                    errStr = string.Format(I18N.T("build_item_1"),
                            I18N.T(bTable[BItemList[i].bPre1]["key_name"]),
                            bTable[BItemList[i].bPre1]["level"]);
                }

                if (BItemList[i].bPre2 != string.Empty && BItemList[i].bPre2 != "0")
                {
                    int.TryParse(bTable[BItemList[i].bPre2]["level"], out bBuildHL);
                    if (DataMgr.Instance.GetHighestLvByBuildType(int.Parse(bTable[BItemList[i].bPre2]["buildingtype"])) < bBuildHL)
                    {
                        if (errStr == string.Empty)
                        {
                            errStr = string.Format(I18N.T("build_item_1"),
                                    I18N.T(bTable[BItemList[i].bPre2]["key_name"]),
                                    bTable[BItemList[i].bPre2]["level"]);
                        }
                        else
                        {
                            BItem_BuildNum2.color = Color.white;
                            BItem_BuildNum2.text = string.Format(I18N.T("build_item_2"),
                                    I18N.T(bTable[BItemList[i].bPre2]["key_name"]),
                                    bTable[BItemList[i].bPre2]["level"]);
                        }
                    }
                }
            }

            //未解锁建筑与建筑菜单之分
            buildOrder = 100000;
            // Allowed count for this type at the castle's level. For entries with met
            // prerequisites, a count of 0 leaves the entry out, and reaching the count sets
            // isLevelMax with a red message. Otherwise build_item_3 is filled with the built and
            // allowed counts, for example 1 and 3. Locked entries keep buildOrder 100000.
            string moreBuildStr = ConfigMgr.Instance.getValue(CCastleInfo.Level, "type_" + (int)BItemList[i].bType, "city_level");

            if (errStr == string.Empty)
            {
                buildOrder = 0;
                if (int.Parse(moreBuildStr) == 0)
                {
                    continue;
                }
                else
                {
                    if (haved.ContainsKey(BItemList[i].bType))
                    {
                        if (haved[BItemList[i].bType] >= int.Parse(moreBuildStr))
                        {
                            isLevelMax = true;
                            errStr = string.Format("[AA0000]{0}[-]", I18N.T("build_info_19"));
                        }
                        else
                        {
                            errStr = string.Format(I18N.T("build_item_3"), haved[BItemList[i].bType], moreBuildStr);
                        }
                    }
                    else
                    {
                        errStr = string.Format(I18N.T("build_item_3"), 0, moreBuildStr);
                    }
                }
            }

            BItem_BuildNum1.text = errStr;
            BItem_ID.text = BItemList[i].bId.ToString() ;
            BItem_Pic.spriteName = BItemList[i].bPic;

            otherOrder = 0;
            // cityLevel 99 draws the entry black and sets its ID label to "-99", so a click only
            // shows a notice. otherOrder puts it in the last band.
            if (BItemList[i].cityLevel == 99)
            {
                //尚未开放
                UIButton btnBk = BItem_Pic.transform.parent.GetComponent<UIButton>();
                btnBk.disabledColor = btnBk.defaultColor = btnBk.hover = btnBk.pressed = Color.black;
                BItem_Pic.transform.parent.GetComponent<UISprite>().color = Color.black;
                BItem_Pic.color = Color.black;

                BItem_BuildNum1.text = I18N.T("build_info_17");
                BItem_BuildNum2.text = string.Empty;
                BItem_BuildNum1.color = Color.red;

                BItem_ID.text = "-99";

                otherOrder = 1000000;
            }
            else if (isLevelMax)
            {
                // "-100" makes ItemOnClick show the count-limit notice instead of opening the
                // popup. buildOrder 90000 sorts these entries after buildable ones.
                BItem_ID.text = "-100";
                BItem_BuildNum1.color = Color.red;
                buildOrder = 90000;
            }
            else
            {
                // Restores white tints, since the black set for an unopened entry would otherwise
                // stay on the shared template.
                UIButton btnBk = BItem_Pic.transform.parent.GetComponent<UIButton>();
                btnBk.disabledColor = btnBk.defaultColor = btnBk.hover = btnBk.pressed = Color.white;
                BItem_Pic.transform.parent.GetComponent<UISprite>().color = Color.white;
                BItem_Pic.color = Color.white;
            }

            BItem_Name.text = I18N.T(BItemList[i].bNameKey);
            BItem_Content.text = I18N.T(BItemList[i].bContKey);

            GameObject BLItem = Instantiate(BuildListItem) as GameObject;
            // Clones are named by building ID even when lbl_ID holds a marker, and Show_Guide_Hand
            // finds its target by this name.
            BLItem.name = BItemList[i].bId.ToString();

            // Sort key is band plus ID: 0 for buildable, 90000 at the count limit and 100000 for
            // unmet prerequisites, with 1000000 added for unopened entries. ID 101 gives 101,
            // 90101, 100101, or at least 1000101. The bands stay apart while IDs are below 10000.
            BuildingList_Item item = new BuildingList_Item(BLItem, otherOrder + buildOrder + (uint)BItemList[i].bId);

            list_items.Add(item);
        }
        // Children are added in sorted order, and the grid is repositioned once at the end.
        list_items.Sort();

        for (int i = 0; i < list_items.Count; i++)
        {
            UIUsefulTool.SetGridChild(list_items[i].go, BuildListGrid.transform, true);
        }

        BuildListGrid.Reposition();
    }
	
	void ItemOnClick(string buildId)  
	{
		if (buildId == "-99") //尚未开放
		{
			UIMgr.Instance.AddMainUINotify (I18N.T ("build_info_18"));
			return;
		}
		// 等级上限 --建造数量上限
		if (buildId == "-100")   
		{            
			UIMgr.Instance.AddMainUINotify (I18N.T("build_info_19"));
			return;
		}
		
		DataMgr.Instance.GetBuildTypeList (DataMgr.CCastleGuid);
		
		// A real ID opens the build popup in create mode with TimeQueueType.Building. int.Parse
		// throws on non-numeric ID text.
		BuildPopData mData = new BuildPopData (TimeQueueType.Building, int.Parse (buildId), true);
		UIMgr.Instance.Open (EUIPage.UI_BuildingPop, mData);
	}
	
	void Show_Guide_Hand()  
	{ 
		// Rounds the target down to its hundred and adds 1, so 10305 becomes 103 and then 10301.
		// The entry is looked up by that clone name.
		m_Titem_id /= 100; 
		m_Titem_id = m_Titem_id * 100 + 1; 
		
		Transform hand_pos = BuildListGrid.transform.FindChild(m_Titem_id.ToString() + "/spr_Pic");
		// If no clone has that name, nothing is shown.
		if(hand_pos != null)
		{
			int depth = hand_pos.GetComponent<UISprite>().depth;
			int index = 0;
			// index stays 0 if the clone is not in list_items.
			for(int i = 0; i < list_items.Count; i++)
			{
				if(list_items[i].go.name == m_Titem_id.ToString())
				{
					index = i;
					break;
				}
			}  
			
			// Scrolls only when the target is past the fifth entry, to index over count, so index
			// 8 of 20 gives 0.4.
			if(index > 4){
				m_ScrollView.SetDragAmount(0,index/(float)list_items.Count,false);
			}  
			
			// The hand uses the target sprite's depth along with the fixed sizes and positions
			// from the fields.
			TaskGuideMgr.Instance.Show_Large_Hand_UI(m_Circle_Size,m_Hand_Scale,m_Hand_Size,m_Hand_Pos0,m_Hand_Pos1,
			                                         depth,hand_pos,new Vector3(100,0,0));
		}
	}
	
	#endregion
}
