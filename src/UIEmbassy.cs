/*
 * Lists the allied armies stationed at the embassy as collapsible player entries and lets the
 * player send all of them home. fillContent takes the Player_AidArmy records from m_Data, and Init
 * binds the header, the template rows and the dismiss button. Init_Army_Item then clones one entry
 * per record and fills it with cloned army rows. It also builds a UIEmbassy_Item list indexed like
 * the records, which Fold_Item uses to expand or collapse an entry. The dismiss-all button asks
 * for confirmation before sending the repatriate request.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
#region 使馆
/**
使馆界面
*/
public class UIEmbassy : UIBase
{
    /// <summary>
    /// Background height of a collapsed entry; an expanded entry adds its pos_offset to this.
    /// </summary>
    const int m_bg_Min_Height = 60;         //适应条目的最小高度
    /// <summary>
    /// Local y of an entry's total row when collapsed; expanding moves it down by pos_offset.
    /// </summary>
    const float m_Total_Min_Y = -90.0f;     //适应条目的最低点
    /// <summary>
    /// Height of one army row; pos_offset is this times the entry's army count.
    /// </summary>
    const int army_item_height = 32;
	/// <summary>
	/// Sum of Total_Num over all records, added to once per record in Init_Army_Item.
	/// </summary>
	int m_T_Count;     //使馆引入防御部队总数
	Transform m_T_Grid;   //驻扎使馆列表
	Transform m_Item;    //驻扎玩家IEM
	UILabel m_lbl_Name;  //玩家名字
	UISprite m_spr_Rank;   //联盟排行头像
	UILabel m_item_Total_Num;  //玩家引入防御部队总数
	Transform m_Army_item;    //防御部队ITEM
	UILabel m_Army_Name;  //部队名
	UILabel m_Army_Num;  //部队数量

    List<Player_AidArmy> m_info=new List<Player_AidArmy> ();  //驻扎信息
	/// <summary>
	/// Entry i here belongs to m_info[i] because both are filled in the same loop, and Fold_Item
	/// relies on that index match.
	/// </summary>
	List<UIEmbassy_Item> List_Items=new List<UIEmbassy_Item>();  //玩家item列表
	UIButton Btn_repatriate;
    readonly string UIAssetName = "EmbassyUI";
	
	#region 接口
	/// <summary>
	/// Drops the references to the scene objects and lists before handing over to the base;
	/// m_T_Count is not reset.
	/// </summary>
	override public void Dispose(){
        m_info = null;
        m_T_Grid = null;    
        m_Item =null;
        m_lbl_Name =null;
        m_spr_Rank =null;
        m_item_Total_Num =null;
        m_Army_item =null;
        m_Army_Name =null;
        m_Army_Num =null;
        List_Items=null;
        Btn_repatriate = null;
        base.Dispose();
	}
	#endregion
	
	
	#region 界面初始化
	override public void Open(UIData uidata, object data = null)
	{
        base.Open(uidata, data);	
		AssetsMgr.Instance.GetAsset (onLoadRes,"ui.ab",UIAssetName);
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
        // Expects m_Data to be a List<Player_AidArmy>; with anything else the as cast yields null
        // and the loop in Init_Army_Item fails on Count.
        m_info = m_Data as List<Player_AidArmy>;
        Init();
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
    #endregion

    #region 界面初始化
	void Init(){
		getElement<UILabel>("Top_title/Bg/lbl_Title").text=I18N.T("74");
		setButtonClickEvent(getElement<UIButton>("Top_title/Btn_Return"),this,"Btn_ClosePanel");
		
		m_T_Grid=getChild("Drag_panel/Panel/Grid");
		
		m_Item=getChild("Item");   //Item_init
		
		m_lbl_Name=getElement<UILabel>(m_Item,"Lbl_name");			//玩家名称
		m_spr_Rank=getElement<UISprite>(m_Item,"Icon_Rank");		//玩家头像
		getElement<UILabel>(m_Item,"Total/Lbl_Dis").text=I18N.T("union_battle_42");			//玩家驻扎总数
		m_item_Total_Num=getElement<UILabel>(m_Item,"Total/Lbl_num");
		
		m_Army_item=getChild("Army");   //Army_init
		
		m_Army_Name=getElement<UILabel>(m_Army_item,"Lbl_name");
		m_Army_Num=getElement<UILabel>(m_Army_item,"Lbl_num");


		//全部解散
		Btn_repatriate=getElement<UIButton>("Bottom_Btn/Btn_dissolution");
		getElement<UILabel>(Btn_repatriate.transform,"Lbl_War").text=I18N.T("union_battle_43");  
		setButtonClickEvent(Btn_repatriate,this,"Btn_Dissolution");

		Init_Army_Item();
	}
	
	//初始化部队item
	void Init_Army_Item(){


		// Texts are written into the template entry first, so the Instantiate below copies them
		// into the new entry; the template itself ends up holding the last record's values.
		for (int i=0;i<m_info.Count;i++) {								   //玩家Item
			m_lbl_Name.text=m_info[i].player_name;						   //玩家名字
			m_spr_Rank.spriteName=string.Format("Spr_LianMeng_{0}",m_info[i].league_Rank);		//联盟头像
			m_item_Total_Num.text=m_info[i].Total_Num.ToString("N0");	   //总数
			
			GameObject m_item=GameObject.Instantiate(m_Item.gameObject) as GameObject; 		//复制玩家Item
			UIGrid m_Item_Grid=getElement<UIGrid>(m_item.transform,"Grid"); 	//Item_Grid
			UIWidget m_Item_Widget=m_item.transform.GetComponent<UIWidget>();					//Item_Size
			UISprite m_Item_Bg=getElement<UISprite>(m_item.transform,"Bg"); 	//Bg
			UISprite m_spr_Btn=getElement<UISprite>(m_item.transform,"Btn_Open"); 	//开关按钮
			GameObject m_item_Total=m_item.transform.FindChild("Total").gameObject; 	//总数

			setButtonClickEvent(getElement<UIButton>(m_item.transform,"Bg_title"),this,"Fold_Item",i);				//折叠按钮
			Init_Detial_Army(m_info[i].aid_list, m_Item_Grid);												//Army_init
			UIUsefulTool.SetGridChild(m_item,m_T_Grid,true);												//Item添加至Grid
			// The first entry keeps its own anchor, and each later entry hangs below the entry
			// added in the previous pass, so a growing entry pushes the rest down.
			if (i>0) {
				m_Item_Widget.topAnchor.Set(List_Items[i-1].m_GO.transform,0,0);							//前一条目下锚点与本条目上锚点关联
			}
            UIEmbassy_Item m_Item_temp=new UIEmbassy_Item(m_item,m_Item_Grid,m_Item_Widget,m_Item_Bg,m_spr_Btn,m_item_Total);   //创建玩家条目
			// Example: 3 army entries give an offset of 3 × 32 = 96.
			m_Item_temp.pos_offset=army_item_height*m_info[i].aid_list.Count;
			List_Items.Add(m_Item_temp);
			m_T_Count+=m_info[i].Total_Num;				   //总数求和
		}

		int level=DataMgr.Instance.GetHighestLvBuild(BuildingType.btype_embassy).BuildLv;
		// Shows the summed count over the castle's aid capacity, both with group separators, e.g.
		// 12,345/50,000.
		getElement<UILabel>("Top_info/Info/Bar_left/Lbl_num").text=string.Format("{0:N0}/{1:N0}",m_T_Count,DataMgr.Instance.GetCurCastleInfo().MAX_AID_CAP);    //防御部队总数

		// With nothing stationed there is nothing to dismiss, so the button is disabled.
		if (m_T_Count==0) {
			Btn_repatriate.isEnabled=false;
        }
	}

	//初始化将领条目
	void Init_Detial_Army(List<Army_Info> ainfos,UIGrid _Grid){

	  // Uses the same template pattern: name and count are set on the template army row, and then
	  // the row is cloned into this player's grid.
	  for (int i=0;i<ainfos.Count;i++) {
			m_Army_Name.text=I18N.T(ConfigMgr.Instance.getValue(ainfos[i].AID,"key_name","fight_arms"));   //引入部队名字 xml fight_arms for
			m_Army_Num.text=ainfos[i].ACount.ToString("N0"); 		//引入部队数量
			GameObject m_item=GameObject.Instantiate(m_Army_item.gameObject) as GameObject; //复制Item
			UIUsefulTool.SetGridChild(m_item,_Grid.transform,true);
		}
	  _Grid.repositionNow = true;						//Gird重排
	}
	
	/// <summary>
	/// Toggles one entry; Item_Opend starts false, so the first click expands. With an offset of
	/// 96, expanding gives height 156 and moves the total to y -186, and collapsing restores 60 and
	/// -90.
	/// </summary>
	void Fold_Item(int _Num){
		if (List_Items[_Num].Item_Opend==true) {
			List_Items[_Num].m_Item_Bg.height=m_bg_Min_Height;
			List_Items[_Num].m_spr_Btn.spriteName="Spr_LianMengChengYuan_JianTou2";
			List_Items[_Num].m_item_Total.transform.localPosition=new Vector3(0,m_Total_Min_Y,0);			
		}else{
			List_Items[_Num].m_Item_Bg.height=m_bg_Min_Height+List_Items[_Num].pos_offset;
			List_Items[_Num].m_spr_Btn.spriteName="Spr_LianMengChengYuan_JianTou";
			List_Items[_Num].m_item_Total.transform.localPosition=new Vector3(0,m_Total_Min_Y-List_Items[_Num].pos_offset,0);
		}
		// This reads the state before the flip below, so the grid is shown when expanding and
		// hidden when collapsing.
		List_Items[_Num].m_Item_Grid.gameObject.SetActive (!List_Items[_Num].Item_Opend);
		List_Items[_Num].Item_Opend=!List_Items[_Num].Item_Opend;
	}
	#endregion
	
	#region 按钮回调
	//使馆全部解散
	void Btn_Dissolution(GameObject go){
        // The dialog's result comes back through ButtonOnCallback.
        UIMgr.Instance.PopupDialog(ButtonOnCallback, I18N.T("alliance_administration_11_1"), I18N.T("research_17"), I18N.T("research_16"), I18N.T("union_battle_44"));    //弹出确认框
	}

	//提示信息按钮回调
	void ButtonOnCallback(int ret){
		// Only a result of 1 sends the request; any other result does nothing here.
		if (ret ==1) {
           NetMgr.Instance.UINetCastleMsg.Aid_Army_All_Repatriate_Request();
		}
	}
	
	//关闭界面
	void Btn_ClosePanel(GameObject go){
		this.Close ();
	}
	#endregion
}

#region 驻扎玩家
/// <summary>
/// Holds what one cloned player entry needs for folding, plus its open state and expansion offset;
/// Init_Army_Item sets pos_offset after construction.
/// </summary>
public class UIEmbassy_Item
{
	public GameObject m_GO;		//Item
	public UIGrid m_Item_Grid;	//Item_Grid
	public UIWidget m_Item_Widget;	//Item_size
	public UISprite m_Item_Bg;		//分界线
	public UISprite m_spr_Btn;		//开关头像
	public GameObject m_item_Total;	//总数
public	    bool Item_Opend;	//打开状态判断
	public int pos_offset;			//偏移

	public	UIEmbassy_Item(GameObject _go,UIGrid _grid,UIWidget _widget,UISprite _bg,UISprite _btn,GameObject _total){

		m_GO=_go;	
		m_Item_Grid=_grid;
		m_Item_Widget=_widget;	
		m_Item_Bg=_bg;		
		m_spr_Btn=_btn;		
		m_item_Total=_total;	
	}

}
#endregion

#endregion
