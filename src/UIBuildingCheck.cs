/*
 * Shows the building on the currently selected city grid. Its title, description and icon come
 * from the city_building row for its BuildID, and up to four info rows are built from the
 * city_building_details row for its BuildType. fillContent binds the widgets, fills the top area,
 * loads DetailLine and sends one attribute request that lists every token from that row. The reply
 * arrives as an EID_SetDetailPanInfo event, and SetInfoPan parses the same column strings again to
 * pair each token with a returned value, so DetailLine must still be set when the reply comes.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using LitJson;

//建筑功能检查界面
public class UIBuildingCheck : UIBase
{
    private readonly string UIAssetName = "BuildingCheckUI";
    
    UIButton btn_Close;
    UIGrid InfoGrid;
    GameObject InfoItem;
    UIButton btn_Detail;
    
    /// <summary>
    /// Config row for the current BuildType. Cells column_1 to column_4 hold '|'-separated
    /// attribute tokens, and icon_N and key_name_N give each row's icon and title. Every key read
    /// here must exist, since the dictionary indexer throws on a missing key.
    /// </summary>
    Dictionary<string,string> DetailLine;

    public UIBuildingCheck()
    {
        
    }

    public override void Open(UIData uidata ,object data = null)
    {
        base.Open(uidata, data);

        AssetsMgr.Instance.GetAsset(onLoadRes,"ui.ab",UIAssetName);
    }
    
    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }
    
    protected override void addEventListener()
    {
        // The reply to the request sent by SendBuildAttrInfo comes back through this event, and
        // removeEventListener drops the same handler.
        EventMgr.Instance.AddEventListener<List<DetailAttrMsg>>(ECoreEventType.EID_SetDetailPanInfo,OnSetInfoPan);
    }
    
    protected override void fillContent()
    {
        // Widgets must be bound first, because SetTopBuildInfo and the reply handler both use
        // them.
        InitFields();        
        // The same CityBuildInfo supplies BuildID for the top area and the request, and BuildType
        // for DetailLine. DetailLine must be loaded before SendBuildAttrInfo, which sends nothing
        // while it is null.
        CityBuildInfo buildInfo = DataMgr.Instance.CSGridInfo .Build;
        //填充上方信息
        SetTopBuildInfo(buildInfo);

        //打开详细界面更新属性与功能列表
        DetailLine = ConfigMgr.Instance.getLine ((int)buildInfo.BuildType,"city_building_details");
        //请求建筑属性信息
        SendBuildAttrInfo (buildInfo.BuildID);
    }
    
    protected override void handleLanguage()
    {
        
    }
    
    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<List<DetailAttrMsg>>(ECoreEventType.EID_SetDetailPanInfo,OnSetInfoPan);
    }
    
    protected override void afterFillContent()
    {
        
    }
    
    public override void Dispose()
    {
        btn_Close = null;       
        InfoGrid = null;
        InfoItem = null;

        btn_Detail = null;
        
        base.Dispose();
    }

    #region private functions

    void InitFields ()
    {
        btn_Close = getElement<UIButton>("Top/Btn_Return");
        InfoGrid = getElement<UIGrid>("InfoPan/Mid/Grid");
        // InfoItem is the template that SetInfoPan clones once per non-empty column.
        InfoItem = getChild ("InfoItem").gameObject ;
        btn_Detail = getElement<UIButton>("InfoPan/Mid/btn_Detail");
        
        // Handlers are given by method name, so renaming BtnEvent_Close or BtnEvent_Deatail means
        // changing these strings too.
        setButtonClickEvent (btn_Close ,this ,"BtnEvent_Close");
        setButtonClickEvent (btn_Detail ,this ,"BtnEvent_Deatail");
        
        UILabel detailLab = getElement<UILabel> (btn_Detail.transform,"Label");
        detailLab.text = I18N.T ("build_info_13");
    }

    //关闭
    void BtnEvent_Close ()
    {
        Close();
    }

    //查看详细
    void BtnEvent_Deatail ()
    {
        CityBuildInfo buildInfo = DataMgr.Instance.CSGridInfo.Build;
        if (buildInfo != null) {
            // dasType is set to BindType before the page opens with this CityBuildInfo as its
            // data. With no selected building, nothing happens.
            DataMgr.Instance.dasType = Des_Type.BindType;
            UIMgr.Instance.Open (EUIPage.UI_DetailList, buildInfo);
        }
    }

    //填充上方信息 标题 信息 图标
    void SetTopBuildInfo (CityBuildInfo bInfo)
    {
        // This row is keyed by BuildID, not by BuildType as DetailLine is. key_name and
        // key_description are I18N keys, and icon is used as a sprite name as is.
        Dictionary<string, string> wrodLine = ConfigMgr.Instance.getLine (bInfo.BuildID, "city_building");

        getElement<UILabel>("Top/TopBg/Label").text = I18N.T (wrodLine ["key_name"]);
        getElement<UILabel>("InfoPan/Top/lbl_Explain").text = I18N.T (wrodLine ["key_description"]);
        UISprite buildPic = getElement<UISprite>("InfoPan/Top/buildPic");
        buildPic.spriteName = wrodLine ["icon"];
    }
    
    //发送建筑功能 属性请求信息
    void SendBuildAttrInfo (int buildId)
    {
        //界面查看信息
        if (DetailLine != null) {
            string detailType = string.Empty;
            string[] attrList = null;
            List<DetailAttrMsg> attributeType = new List<DetailAttrMsg> ();
            DetailAttrMsg attrMsg;
            
            // Walks column_1 to column_4 and skips empty cells. Each token becomes one
            // DetailAttrMsg. A token containing "build" loses its first six characters and gets
            // type build, and one containing "city" loses five and gets type city. Anything from
            // the first '_' on is dropped before parsing attNum. Example: "build-12_3" becomes
            // "12_3", then "12", giving type build and attNum 12.
            for (int i = 1; i <= 4; i++) {
                detailType = DetailLine [string.Format ("column_{0}", i)];
                if (detailType != string.Empty) {
                    attrList = detailType.Split ('|');
                    for (int j = 0; j < attrList.Length; j++) {
                        attrMsg = new DetailAttrMsg ();
                        if (attrList [j].Contains ("build")) {
                            attrMsg.type = "build";
                            attrList [j] = attrList [j].Substring (6);	
                        } else if (attrList [j].Contains ("city")) {
                            attrMsg.type = "city";
                            attrList [j] = attrList [j].Substring (5);
                        }
                        if (attrList [j].Contains ("_")) {
                            attrList [j] = attrList [j].Substring (0, attrList [j].IndexOf ("_"));
                        }
                        // int.Parse throws FormatException if what is left is not a plain integer,
                        // and then no request is sent.
                        attrMsg.attNum = int.Parse (attrList [j]);
                        attributeType.Add (attrMsg);
                    }
                }
            }
            // One request carries the tokens of all four columns together, and OnSetInfoPan
            // handles the reply.
            NetMgr.Instance.UINetCastleMsg.Send_City_Build_Attribute_Resquest (DataMgr.CCastleGuid ,buildId ,attributeType);
        }
    }

    //回调 建筑功能 所需要的属性
    void OnSetInfoPan (CoreEvent<List<DetailAttrMsg>> e)
    {
        // A null payload is ignored, so no rows are created.
        if (e.Data != null) {
            SetInfoPan (e.Data);
        }
    }

    void SetInfoPan (List<DetailAttrMsg> attList)
    {
        if (DetailLine != null) {
            string detailType = string.Empty;
            string[] attrList = null;
            
            JsonData attrVal = null;
            string type = string.Empty;
            string attrKeyCount = string.Empty;
            string attrVal_Temp = string.Empty;
            string strShow = string.Empty;
            // Parses the cells the same way as SendBuildAttrInfo, but keeps the part after '_' in
            // attrKeyCount to pick a field from a JSON value. Each non-empty column yields one row
            // whose text joins that column's values with '/'.
            for (int i = 1; i <= 4; i++) {
                detailType = DetailLine [string.Format ("column_{0}", i)];
                
                if (detailType != string.Empty) {
                    strShow = string.Empty;
                    attrList = detailType.Split ('|');
                    for (int j = 0; j < attrList.Length; j++) {		
                        attrVal_Temp = string.Empty;
                        attrKeyCount = string.Empty;
                        if (attrList [j].Contains ("build")) 
                        {
                            type = "build";
                            attrList [j] = attrList [j].Substring (6);	
                        } else if (attrList [j].Contains ("city")) 
                        {
                            type =  "city";
                            attrList [j] = attrList [j].Substring (5);
                        }
                        if (attrList [j].Contains ("_")) 
                        {
                            attrKeyCount = attrList [j].Substring (attrList [j].IndexOf ("_") + 1);
                            attrList [j] = attrList [j].Substring (0, attrList [j].IndexOf ("_"));
                        }
                        
                        // Takes the first reply entry with the same type and attNum. With no
                        // match, attrVal_Temp stays empty and leaves an empty slot in the text.
                        for (int t = 0; t < attList.Count; t++) {
                            if (attList [t].type == type && int.Parse (attrList [j]) == attList [t].attNum) 
                            {
                                attrVal_Temp = attList [t].value;
                                if (attrKeyCount != string.Empty && attrVal_Temp != string.Empty) 
                                {
                                    // JSON is parsed only when the token had a '_' suffix and a
                                    // value came back. Suffixes 1 to 5 pick res_current_value,
                                    // res_hour_output, res_store_max, res_store_protect or
                                    // res_keep_cost. Any other number leaves the raw JSON text as
                                    // the value. Example: suffix "3" shows res_store_max.
                                    attrVal = JsonMapper.ToObject (attrVal_Temp);
                                    switch (int.Parse (attrKeyCount)) 
                                    {
                                    case 1:
                                        attrVal_Temp = attrVal ["res_current_value"].ToString ();
                                        break;
                                    case 2:
                                        attrVal_Temp = attrVal ["res_hour_output"].ToString ();
                                        break;
                                    case 3:
                                        attrVal_Temp = attrVal ["res_store_max"].ToString ();
                                        break;
                                    case 4:
                                        attrVal_Temp = attrVal ["res_store_protect"].ToString ();
                                        break;
                                    case 5:
                                        attrVal_Temp = attrVal ["res_keep_cost"].ToString ();
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                        int tempNum = 0;
                        if (int.TryParse (strShow, out tempNum)) {
                            strShow = string.Format ("{0:N0}", tempNum );
                        }
                        // Whole numbers get group separators from {0:N0}, so 12345 becomes
                        // "12,345" in an English culture. Non-integer text is kept as is.
                        if (int.TryParse (attrVal_Temp, out tempNum))
                        {
                            attrVal_Temp = string.Format("{0:N0}", tempNum);
                        }
                        
                        // Every token except the last is followed by '/', so the values 0 and 500
                        // give "0/500".
                        if (j < attrList.Length - 1) {
                            strShow = string.Format ("{0}{1}{2}", strShow, attrVal_Temp, "/");
                        } else {
                            strShow = string.Format ("{0}{1}", strShow, attrVal_Temp);
                        }
                        // Runs after every token on the text built so far. If the part before the
                        // first '/' parses as an integer of zero or less, that part is coloured
                        // red, so for "0/500" the leading "0" turns red. Text with a group
                        // separator such as "1,234" does not parse, so only numbers without
                        // separators can trigger this. A value with no '/' is coloured red as a
                        // whole when it starts with '-'.
                        if (strShow.Contains ("/")) {
                            string s1 = strShow.Substring (0, strShow.IndexOf ('/'));
                            int n;
                            if (int.TryParse (s1, out n) && n <= 0) {
                                s1 = UIUsefulTool.AddTextColor (s1, TextColor.red);
                                strShow = strShow.Substring (strShow.IndexOf ('/'));
                                strShow = string.Format ("{0}{1}", s1, strShow);
                            }
                        }
                        else if (strShow.StartsWith ("-")) {
                            strShow = UIUsefulTool.AddTextColor (strShow, TextColor.red);					
                        }
                    }
                    
                    // The clone's icon and title come from icon_N and key_name_N for the same
                    // column number as its values.
                    GameObject gb = Instantiate (InfoItem) as GameObject;
                    getElement<UISprite> (gb.transform,"infoPic").spriteName = DetailLine [string.Format("icon_{0}" ,i)];
                    getElement<UILabel>(gb.transform,"lbl_Top").text = I18N.T(DetailLine [string.Format("key_name_{0}" ,i)]);
                    UIButton btnQuestion = getElement<UIButton>(gb.transform ,"Btn_Question");
                    
                    // The help button is hidden by default and shown only on column 2 for
                    // btype_nongtian buildings. Its onPress passes the press state on to
                    // ExplainTips.
                    btnQuestion.gameObject.SetActive (false);
                    if (i == 2 && DataMgr.Instance.CSGridInfo.Build.BuildType == BuildingType.btype_nongtian) {
                        btnQuestion.gameObject.SetActive (true);
                        UIEventListener.Get (btnQuestion.gameObject).onPress = (GameObject go, bool state) => {
                            UIMgr.Instance.ExplainTips (I18N.T ("help_btn_tips_001"), state,new Vector2 (170, 45),false);
                        };
                    }
                    getElement<UILabel>(gb.transform,"lbl_Info").text = strShow;
                    // lbl_Bottom is hidden in every row built here.
                    getChild(gb.transform,"lbl_Bottom").gameObject.SetActive (false);
                    UIUsefulTool.SetGridChild (gb, InfoGrid.transform, true);
                }
            }
            // The grid is repositioned once, after all rows are added.
            InfoGrid.Reposition ();
        }
    }
    #endregion
}
