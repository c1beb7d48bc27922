/*
 * Drives the castle-relocation popup: the open data is a Vctor2 whose x sets the mode and whose y
 * picks between two relocation item ids, and the UI shows either a choice between an item and a
 * magic skill or the item panel itself. On the item panel, the player may pick one of their
 * castles, sees the target coordinates and the item, and presses one button. That button either
 * uses an owned item, buys and uses one in a single request, or opens the charge page when gold is
 * short. The castle pick lives in m_curcastel_id, set from the current castle and updated by the
 * city toggles.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIMoveCastel : UIBase
{
    private int m_prop_count = 0;
    private int m_prop_mass_count = 0;
    private int m_State;
    private int m_Type;
    private GameObject m_ChoicePanel; 
    private GameObject m_PropPanel;

    private Transform m_Info;
    private Transform m_Citys;
    private UIButton m_Btn_move;
    private UILabel m_lbl_Move;
    private GameObject m_lbl_count;

    /// <summary>
    /// Default relocation item; fillContent may swap in m_prop_id_mass, and InitFields overrides
    /// both with 13101 when m_State is 1.
    /// </summary>
    private uint m_prop_id = 13002;
    private uint m_prop_id_mass = 13003;
    private uint m_curcastel_id;
    private readonly string UIAssetName = "MoveCastelUI";
    /// <summary>
    /// Holds the three city slots; their indices line up with DataMgr.Instance.CastlesInfo in
    /// Init_City.
    /// </summary>
    private List<Transform> m_city_list = new List<Transform>();
    public UIMoveCastel()
        : base()
    {

    }

    #region 接口

    // 初始化数据
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // Loading is asynchronous, so widget lookups wait until onLoadRes and fillContent run.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }
    //载完UI
    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);

    }
    //添加事件列表
    protected override void addEventListener()
    {
    }

    //填内容
    protected override void fillContent()
    {
        Vctor2 _v = new Vctor2();
        // m_Data must hold a boxed Vctor2, or this cast throws; x becomes the mode and y the item
        // type.
        _v = (Vctor2)m_Data; 
        m_State = _v.x;
        m_Type = _v.y;
        // With y equal to 1 the mass item is used, for example Vctor2(0, 1) selects 13003.
        if (m_Type == 1)
        {
           m_prop_id = m_prop_id_mass;
        }     
        InitFields();
    }

    //处理多语言
    protected override void handleLanguage()
    {
    }

    // 移除事件监听
    protected override void removeEventListener()
    {
    }

    //处理显示逻辑
    protected override void afterFillContent()
    {
    }

    //UI关闭
    public override void Dispose()
    {
        base.Dispose();
    }

    #endregion

     void InitFields()
    {
         // This runs after fillContent's type check, so state 1 always ends with 13101 whatever
         // m_Type was.
         if (m_State == 1)
         {
             m_prop_id = 13101;  //未占领城池,一级城随机迁往资源点
         }
        setButtonClickEvent(getChild("bg0").GetComponent<UIButton>(), this, "OnClosePanel");
        m_ChoicePanel = getChild("ChoicePanel").gameObject;
        m_PropPanel = getChild("PropPanel").gameObject;
        // Only state 2 offers the item-or-magic choice first; every other state goes straight to
        // the item panel.
        if (m_State == 2)
        {
            InitChoice();
        }
        else
        {
            InitProp();
        }
    }

     /// <summary>
     /// 初始化选择界面
     /// </summary>
     void InitChoice()
     {
         // The choice panel is short, so the background is shrunk here; Init_City later sets 620
         // or 500 for the item panel.
         getChild("bg0/BG").GetComponent<UISprite>().height = 319;
         m_ChoicePanel.SetActive(true);
         m_PropPanel.SetActive(false);

         m_ChoicePanel.transform.FindChild("Btn_Prop/Label").GetComponent<UILabel>().text = I18N.T("item_info_1");    //使用用具       
         m_ChoicePanel.transform.FindChild("Btn_Magic/Label").GetComponent<UILabel>().text = I18N.T("btn_city_10");    //使用魔法
         m_ChoicePanel.transform.FindChild("Label").GetComponent<UILabel>().text = I18N.T("move_10");    //钥匙使用后将会与相邻一级城池进行位置交换
         m_ChoicePanel.transform.FindChild("lbl_Title").GetComponent<UILabel>().text = I18N.T("move_9");  //提示语

         // Picking the item path builds the item panel in place, without reopening the window.
         setButtonClickEvent(m_ChoicePanel.transform.FindChild("Btn_Prop").GetComponent<UIButton>(), this, "Open_PropPanel");
         setButtonClickEvent(m_ChoicePanel.transform.FindChild("Btn_Magic").GetComponent<UIButton>(), this, "Magic_Move");

     }

     /// <summary>
     ///  初始化普通物品的界面
     /// </summary>
     void InitProp()
     {
         m_ChoicePanel.SetActive(false);
         m_PropPanel.SetActive(true);
         m_Info = m_PropPanel.transform.FindChild("Info");
         m_Citys = m_PropPanel.transform.FindChild("Citys");
         // The slots are fetched by fixed names and hidden, and Init_City shows only as many as
         // there are castles.
         m_city_list.Add(m_Citys.FindChild("City0"));
         m_city_list.Add(m_Citys.FindChild("City1"));
         m_city_list.Add(m_Citys.FindChild("City2"));        
         m_city_list[0].gameObject.SetActive(false);
         m_city_list[1].gameObject.SetActive(false);
         m_city_list[2].gameObject.SetActive(false);
         m_Btn_move = m_Info.FindChild("Btn_move").GetComponent<UIButton>();
         m_lbl_count = m_Btn_move.transform.FindChild("lbl_count").gameObject;
         m_lbl_Move = m_Btn_move.transform.FindChild("Label").GetComponent<UILabel>();
         Init_Titel();
     }

     void Init_Titel()
     {

         m_PropPanel.transform.FindChild("lbl_Title").GetComponent<UILabel>().text = string.Format(I18N.T("move_1"), DataMgr.Instance.UserData.KingName);
         Init_City();
     }

     void Init_City()
     {
         // Starts the selection on the castle the player is in, so moving without touching a
         // toggle relocates that one.
         m_curcastel_id = DataMgr.Instance.GetCurCastleInfo().GUID;
         // In state 1 the picker is never shown, and m_curcastel_id stays the current castle.
         if (m_State != 1 )  // 1 未占领城池特殊处理
         {
             // With one castle there is nothing to choose, so the else branch hides the picker by
             // moving Info up and using the shorter background.
             if (DataMgr.Instance.CastlesInfo.Count > 1)
             {
                 // With exactly two castles the two slots are placed side by side at x = -72 and x
                 // = 72; three keep their prefab layout.
                 if (DataMgr.Instance.CastlesInfo.Count == 2)  // 2处理为水平排列
                 {
                     
                     m_city_list[0].localPosition = new Vector3(-72, 86, 0);
                     m_city_list[1].localPosition = new Vector3(72, 86, 0);
                 }

                 // Each castle takes the slot at its own index, so the three slots cover at most
                 // three castles.
                 for (int i = 0; i < DataMgr.Instance.CastlesInfo.Count;i++ )
                 {                     
                     m_city_list[i].gameObject.SetActive(true);
                     // The slot's GameObject is passed to choice so it can read the GUID stored in
                     // the slot's name below.
                     setToggleValueChangeEvent(m_city_list[i].GetComponent<UIToggle>(),this, "choice",m_city_list[i].gameObject);
                     if (DataMgr.Instance.CastlesInfo[i].GUID == m_curcastel_id)   // 当前城池
                     {
                         m_city_list[i].GetComponent<UIToggle>().startsActive = true;                 
                     }
                     // A castle with a non-zero State keeps its slot visible but gets a disabled
                     // toggle, a hidden check mark and a black picture, so it cannot be chosen.
                     if(DataMgr.Instance.CastlesInfo[i].State!=0)   //行军中不可选
                     {
                         m_city_list[i].GetComponent<UIToggle>().enabled =false;
                         m_city_list[i].GetComponent<UIToggle>().activeSprite.gameObject.SetActive(false);
                         m_city_list[i].FindChild("spr_CityPic").GetComponent<UISprite>().color = Color.black;           
                     }
                     m_city_list[i].FindChild("lbl_CityLv").GetComponent<UILabel>().text =DataMgr.Instance.CastlesInfo[i].Level.ToString();
                     m_city_list[i].FindChild("spr_CityPic").GetComponent<UISprite>().spriteName =ConfigMgr.Instance.getValue(DataMgr.Instance.CastlesInfo[i].Level,"icon", "city_level");
                     m_city_list[i].FindChild("lbl_CityName").GetComponent<UILabel>().text = DataMgr.Instance.CastlesInfo[i].Name;
                     // The slot's name is overwritten with the castle GUID, and choice parses it
                     // back with uint.Parse.
                     m_city_list[i].name = DataMgr.Instance.CastlesInfo[i].GUID.ToString(); // 使用name当做guid表示使用
                 }
                 getChild("bg0/BG").GetComponent<UISprite>().height =620; 
             }
             else
             {
                 m_Info.localPosition = new Vector3(0, 127, 0);
                 getChild("bg0/BG").GetComponent<UISprite>().height = 500; 
             }
         }
         else
         {
             m_Info.localPosition = new Vector3(0, 127, 0);
             getChild("bg0/BG").GetComponent<UISprite>().height = 500; 
         }
         Init_info();
     }
    void Init_info()
     {
         // The target shown is the camera-drag point (lx, ly) in the current kingdom, the same
         // point OnMoveCity sends.
         string pos = string.Format("K:{0}  X:{1}  Y:{2}", DataMgr.CKingID, KindomSceneMgr.Instance.m_CameraDrag.lx, KindomSceneMgr.Instance.m_CameraDrag.ly);
         m_Info.FindChild("PosBg/lbl_Pos1").GetComponent<UILabel>().text = I18N.T("move_3");
         m_Info.FindChild("PosBg/lbl_Pos").GetComponent<UILabel>().text = pos;
         m_Info.FindChild("PosBg/lbl_Gain").GetComponent<UILabel>().text = string.Format(I18N.T("move_4"), I18N.T("map_3"));
         m_Info.FindChild("PosBg/lbl_time").gameObject.SetActive(false);

         m_Info.FindChild("ItemPic/lbl_count").GetComponent<UILabel>().text = string.Format(I18N.T("move_6"),ItemMgr.Instance.GetHaveCountByItemID_Bag(m_prop_id));
         Dictionary<string, string> item = new Dictionary<string, string>();
         // Reads the item's config row; key_name, icon, rare and key_description must all exist,
         // or the indexers throw.
         item = ConfigMgr.Instance.getLine((int)m_prop_id, "item_bag");
         m_PropPanel.transform.FindChild("lbl_Content").GetComponent<UILabel>().text = string.Format(I18N.T("move_2"), I18N.T(item["key_name"]));
         getElement<UISprite>(m_Info, "ItemPic").spriteName = item["icon"];
         getElement<UISprite>(m_Info, "ItemPic/ItemPic_box").spriteName = Utils.GetQ(item["rare"]);
         Utils.CreateItemCount(getElement<UISprite>(m_Info, "ItemPic/ItemPic_box"), item, false);
         m_Info.FindChild("lbl_des").GetComponent<UILabel>().text = I18N.T(item["key_description"]);

         // If the bag holds at least one item, the button uses it; otherwise it becomes a buy
         // button showing the gold price.
         if (ItemMgr.Instance.GetHaveCountByItemID_Bag(m_prop_id) > 0)
         {            
             m_lbl_Move.transform.localPosition = Vector3.zero;
             m_lbl_Move.text = I18N.T("move_8");   // 移动
             m_lbl_count.SetActive(false);
             setButtonClickEvent(m_Btn_move, this, "OnMoveCity");
         }
         else
         {
             m_Btn_move.transform.GetComponent<UISprite>().spriteName = "Btn_Yellow_3";
             // The label is raised to make room for the price label shown under it.
             m_lbl_Move.transform.localPosition = new Vector3(0f,9.7f,0f);
             m_lbl_Move.text = I18N.T("btn_buyandsue");  //购买
             UILabel lbl_curr = m_Btn_move.transform.FindChild("lbl_count").GetComponent<UILabel>();
             lbl_curr.gameObject.SetActive(true);
             // The shop price is parsed as int, so a missing or non-numeric pricegold throws here.
             int price = int.Parse(FGetTableValue.Get_item_shop_Str(m_prop_id, "pricegold"));
             if (DataMgr.Instance.UserData.Gold >= price)
             {                
                 // N0 gives a whole number with group separators, for example 1500 becomes "1,500"
                 // in an English culture.
                 lbl_curr.text = string.Format("{0:N0}", price);
                 setButtonClickEvent(m_Btn_move, this, "BuyButtonOnCallback");
             }
             else
             {
                 // When gold is short, the price is wrapped in an NGUI colour tag and the button
                 // leads to the charge page instead.
                 lbl_curr.text = string.Format("[FF6640]{0:N0}[-]", price);
                 setButtonClickEvent(m_Btn_move, this, "ChargeButtonOnCallback");
             }                         
         }
     }

    void choice(GameObject go)  // 选择交换城池
    {
            UIToggle cur_choice = go.GetComponent<UIToggle>();
            // Toggle changes fire on deselect as well, so only the newly checked slot updates the
            // selection.
            if(cur_choice.value)
            {
                 m_curcastel_id = uint.Parse(go.name);                
            }
    }

    #region 按钮响应
    void Open_PropPanel(GameObject go)
    {
        InitProp();
    }

    /// <summary>
    ///  魔法使用 
    /// </summary>
    /// <param name="go"></param>
    void Magic_Move(GameObject go)
    {
        // Casts skill 10029 on the current castle instead of using an item, and the popup stays
        // open.
        NetMgr.Instance.UINetMagicMsg.Skill_release_Request(10029, DataMgr.CCastleGuid);    //发送    
    }


       void OnMoveCity(GameObject go)
       {        
           // The level check runs before the request, and on failure only a dialog appears.
           if(ItemMgr.Instance.AttainItemLv(m_prop_id))
           {
                Hashtable hashtable = new Hashtable();
                // The payload is JSON with keys k, x, y and id, carrying the kingdom, the
                // camera-drag target and the chosen castle GUID.
                hashtable.Add("k", DataMgr.Instance.CSPointInfo.kingid);
                hashtable.Add("x", KindomSceneMgr.Instance.m_CameraDrag.lx);
                hashtable.Add("y", KindomSceneMgr.Instance.m_CameraDrag.ly);
                hashtable.Add("id", m_curcastel_id);
                string json = LitJson.JsonMapper.ToJson(hashtable);
                ItemMgr.Instance.UseItem_Request(m_prop_id,1,json);
                Close();
           }
           else
           {
               UIMgr.Instance.PopupDialog(null,I18N.T("alliance_administration_11_1"),I18N.T("research_16"),string.Format (I18N.T("prompt_info_48"), I18N.T("item_error_001")));
           }         
       }

       void BuyButtonOnCallback(GameObject go)
       {
           if (ItemMgr.Instance.AttainItemLv(m_prop_id))
           {
               Hashtable hashtable = new Hashtable();
               hashtable.Add("k", DataMgr.Instance.CSPointInfo.kingid);
               hashtable.Add("x", KindomSceneMgr.Instance.m_CameraDrag.lx);
               hashtable.Add("y", KindomSceneMgr.Instance.m_CameraDrag.ly);
               hashtable.Add("id", m_curcastel_id);
               string json = LitJson.JsonMapper.ToJson(hashtable);
               // Same payload as OnMoveCity, but sent with the buy-and-use request, because the
               // bag has none of the item.
               ItemMgr.Instance.buyitem_use_Request(1,m_prop_id,1,json);
               Close();
           }
           else
           {
               UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), string.Format(I18N.T("prompt_info_48"), I18N.T("item_error_001")));
           }        
       }

       void ChargeButtonOnCallback(GameObject go)
       {
           UIMgr.Instance.Open(EUIPage.UI_first_chargepacks_pop, null);  
       }

       void Kick_OnCallback(int ret)
       {
           // Only a result of 1 is logged, and the window closes in every case.
           if (ret == 1)
           {
               Log.E("前往充值");
           }       
           Close();
       }

       void OnClosePanel(GameObject go)
       {
           Close();
       }
       #endregion

       void Release_10029_Success(CoreEvent<bool> e)
       {
           // The effect is switched off, moved to the item panel's position and switched on again,
           // so it is re-enabled at the new spot before the popup closes.
           KindomSceneMgr.Instance.mUI_effect[KindomSceneMgr.Instance.AssetName9].SetActive(false);
           KindomSceneMgr.Instance.mUI_effect[KindomSceneMgr.Instance.AssetName9].transform.position = m_PropPanel.transform.position;
           KindomSceneMgr.Instance.mUI_effect[KindomSceneMgr.Instance.AssetName9].SetActive(true);
           Close();
       }
}
