/*
 * Builds the alliance management page. Once the asset bundle loads, fillContent hides the alliance
 * main page, reads the player's league rank and looks up a '|'-separated list of authority ids for
 * that rank, then clones one template button per id into a grid. Each button is named after its
 * id, and its click is routed by name to the matching Btn_N handler, so a new id in config needs a
 * Btn_N method here. Dispose shows the main page again, so opening and closing stay paired.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class UIAllianceManger : UIBase
{
	readonly string UIAssetName = "AllianceMangerUI";

	string[] m_Authorty_list;
	GameObject m_Btn_Item;
	Transform m_GridAll;

	public UIAllianceManger ()
	{
	}

	public override void Open (UIData uidata, object data = null)
	{
		base.Open (uidata, data);
		AssetsMgr.Instance.GetAsset (onLoadRes, "ui.ab", UIAssetName);
	}

	protected override void onLoadRes (List<GameObject> gos)
	{
		base.onLoadRes (gos);
	}

	protected override void addEventListener ()
	{
	}

	/// <summary>
	/// Order matters: InitFields must fill m_Authorty_list and m_Btn_Item before InitBtn clones
	/// from them.
	/// </summary>
	protected override void fillContent ()
	{
		Show_Hide_Page (false);
		InitFields ();
		InitBtn ();
	}

	protected override void handleLanguage ()
	{
	}

	protected override void removeEventListener ()
	{
	}

	protected override void afterFillContent ()
	{
	}

	public override void Dispose()
	{
		// Undoes the Show_Hide_Page(false) from fillContent before base cleanup.
		Show_Hide_Page(true);
		
		m_Btn_Item = null;
		m_GridAll = null;
		base.Dispose ();
	}

	void InitFields() {
		m_Btn_Item = getChild ("Btn_item").gameObject;
		m_GridAll = getChild ("BtnPanel/Grid_All");
		
		getElement<UILabel> ("Top/BuildFin/lbl_Title").text = I18N.T("alliance_administration");
		setButtonClickEvent(getElement<UIButton>("Top/BuildFin/Btn_Return"), this, "BtnClose");

		// A rank of zero or less leaves m_Authorty_list null, and InitBtn then builds no buttons.
		// If the config value for a rank is "1|2|8", the list becomes {"1","2","8"}.
		if (DataMgr.Instance.UserData.LeagueRank > 0) {
			//管理按钮
			string str = ConfigMgr.Instance.getValue(DataMgr.Instance.UserData.LeagueRank, "aunthority", "union_authority");
			m_Authorty_list = str.Split('|');
		}
	}

	void InitBtn() {
		if (m_Authorty_list == null)
			return;
		GameObject btnObj;

		for (int i = 0; i < m_Authorty_list.Length; i++) {
			btnObj = MonoBehaviour.Instantiate (m_Btn_Item)as GameObject;
			// The id becomes the GameObject name, and CloseNoneFunBtn later matches on it.
			btnObj.name = m_Authorty_list[i];
			getElement<UILabel> (btnObj.transform, "lbl_name").text = I18N.T(string.Format("alliance_administration_{0}",m_Authorty_list[i]));

			getElement<UISprite> (btnObj.transform, "spr_Flag").spriteName = ConfigMgr.Instance.getValue(string.Format("AlliAuthorityBtn_{0}",m_Authorty_list[i]),"name","appkeyicon");
			// For id "8" this wires the click to Btn_8, which receives the clone.
			setButtonClickEvent(btnObj.GetComponent<UIButton>(), this, string.Format("Btn_{0}",m_Authorty_list[i]), btnObj);

			UIUsefulTool.SetGridChild(btnObj, m_GridAll, true);
		}
		// Reposition runs once, after all children are added, so the grid lays them out in one
		// pass.
		m_GridAll.GetComponent<UIGrid>().Reposition();
		CloseNoneFunBtn ();
	}

	/// <summary>
	/// Grays out buttons whose id is "3" or "9" by disabling the button and turning its icon black;
	/// buttons with other ids stay active.
	/// </summary>
	void CloseNoneFunBtn() {
		for (int i = 0; i < m_GridAll.childCount; i++) {
			Transform tran = m_GridAll.GetChild(i);
			if (tran.name == "3" || tran.name == "9") {
				setButtonDisable(tran.GetComponent<UIButton>());
				getElement<UISprite> (tran.transform, "spr_Flag").color = Color.black;
			}
		}
	}

	void Btn_1(GameObject btn){ //盟邀请管理
		UIMgr.Instance.Open (EUIPage.UI_AllianceInvitMgr,DataMgr.Instance.LeagueData.SelfLeagueID);
	}

	void Btn_2(GameObject btn){ //盟员申请管理
		UIMgr.Instance.Open (EUIPage.UI_AllianceRequMgr,null);
	}

	void Btn_3(GameObject btn){ //任命
	
	}

	void Btn_4(GameObject btn){ //权名称设置
		UIMgr.Instance.Open (EUIPage.UI_AllianceEditName);
	}

	void Btn_5(GameObject btn){ //偏好设置
		UIMgr.Instance.Open (EUIPage.UI_Alliance_Language);
	}
	void Btn_6(GameObject btn){
		UIMgr.Instance.Open (EUIPage.UI_Alliance_FlagManagement,DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueFlag);
	}
	void Btn_7(GameObject btn){ //颜色设置
		UIMgr.Instance.Open (EUIPage.UI_AllianceColorSelect);
	}

	void Btn_8(GameObject btn){ //编辑盟告
		UIMgr.Instance.Open (EUIPage.UI_AllianceEditDisc);
	}
	
	void Btn_9(GameObject btn){ //屏蔽显示盟员信息
		UIMgr.Instance.Open(EUIPage.UI_Alliance_ShieldUI);
	}

	void Btn_10(GameObject btn){ //盟主禅让
		UIMgr.Instance.Open (EUIPage.UI_Alliance_Abdicate);
	}

	void Btn_11(GameObject btn){ //退出联盟
		UIMgr.Instance.PopupDialog (new UIMgr.PopupReturnCallback (SendQuitMsg),
		                           new string[]{I18N.T ("alliance_administration_11_1"), 
																I18N.T ("research_17"),
																I18N.T ("union_177"),
																I18N.T ("prompt_info_65")});

	}

	/// <summary>
	/// ret is the popup's result: only 1 sends the quit request, and any other value does nothing.
	/// </summary>
	void SendQuitMsg(int ret){
		if (ret == 1) {
			NetMgr.Instance.UINetAlliaceMsg.Send_RequestQuitLeague(DataMgr.Instance.UserData.UserID, DataMgr.Instance.LeagueData.SelfLeagueID);
		}
	}
	
	void Btn_12(GameObject btn){ //解散联盟
		UIMgr.Instance.PopupDialog (new UIMgr.PopupReturnCallback (SendDestoryMsg),
		                            new string[]{I18N.T ("alliance_administration_11_1"), 
												I18N.T ("research_17"),
												I18N.T ("mass_28"),
												I18N.T ("prompt_info_65")});
	}

	/// <summary>
	/// Same rule as SendQuitMsg: only a result of 1 sends the disband request.
	/// </summary>
	void SendDestoryMsg(int ret){
		if (ret == 1) {
			NetMgr.Instance.UINetAlliaceMsg.Send_DestroyLeague_Request(DataMgr.Instance.UserData.UserID, DataMgr.Instance.LeagueData.SelfLeagueID);
		}
	}

	void BtnClose(){
		Close ();
	}

	//显示或隐藏底层页面（联盟主界面）
	void Show_Hide_Page(bool _isShow){
		if (_isShow) {
			UIMgr.Instance.Show(EUIPage.UI_AllianceMain);
			UIMgr.Instance.Offset(EUIPage.UI_MainMenu,false);
		}else{
			UIMgr.Instance.Hide(EUIPage.UI_AllianceMain);
			UIMgr.Instance.Offset(EUIPage.UI_MainMenu,true);
		}
	}
}
