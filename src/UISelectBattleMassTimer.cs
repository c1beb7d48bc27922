/*
 * Popup for choosing a mass duration before marching. After OnInit wires the buttons, fillContent
 * requests buff info. Each child button's GameObject name is read as an integer number of minutes,
 * and that number sets both its label and the time it stores. A click stores the duration in
 * seconds on BattleMassDataMgr, closes the popup, and opens the march prepare page at the current
 * point unless the march queue is full.
 */
using UnityEngine;
using System.Collections.Generic;

public class UISelectBattleMassTimer : UIBase
{
	private readonly string UIAssetName = "Aggregation_timePOP";
	private UIButton black;
	private UILabel title;
	private UILabel selectDes;
	private Transform gridList;
	
	public UISelectBattleMassTimer() : base()
	{}

	public override void Open(UIData uidata, object data = null)
	{
		base.Open(uidata, data);
		AssetsMgr.Instance.GetAsset(this.onLoadRes, "ui.ab", this.UIAssetName);
	}

	protected override void onLoadRes(List<GameObject> gos)
	{
		base.onLoadRes(gos);
	}
	
	protected override void addEventListener()
	{ }
	
	protected override void fillContent()
	{
		OnInit();
		//请求buff
		NetMgr.Instance.UINetCastleMsg.Send_Get_BuffInfo_Request(DataMgr.CCastleGuid,0,1);
	}
	
	protected override void handleLanguage()
	{}

	protected override void removeEventListener()
	{ }
	
	protected override void afterFillContent()
	{}
	
	public override void Dispose()
	{
		base.Dispose();
	}

	#region 方法
	
	private void OnInit()
	{
		black = getElement<UIButton>("Bg_black");
		
		title = getElement<UILabel>("POP_bg/Title");
		title.text = I18N.T("mass_1");//战争动员 title
		
		selectDes = getElement<UILabel>("POP_bg/Lbl_info");
		selectDes.text = I18N.T("mass_2");
		
		gridList = getElement<Transform>("POP_bg/Btn_Grid");
		
		UIEventListener.Get(black.gameObject).onClick = (GameObject go) => {
			Close();
		} ;
		
		// Reset on each open, so a choice from an earlier popup is not kept.
		BattleMassDataMgr.Instance.MassLastTimer = 0;
		
		UIButton[] massBtn = gridList.GetComponentsInChildren<UIButton>();
		for (int i = 0; i < massBtn.Length; i++) 
		{
			UILabel time = massBtn[i].gameObject.GetComponentInChildren<UILabel>();
			// Integer division by 60: "30" gives 0 and uses mass_3 with "30", while "120" gives 2
			// and uses mass_4 with 2. A name that is not an integer makes int.Parse throw.
			int lastTimer = int.Parse(massBtn[i].gameObject.name) / 60;
			time.text = lastTimer < 1? string.Format(I18N.T("mass_3"),massBtn[i].gameObject.name):string.Format(I18N.T("mass_4"),lastTimer);
			
			UIEventListener.Get(massBtn[i].gameObject).onClick = (GameObject go) => { 
				// Reads the clicked object's name, e.g. "5" stores 300 seconds.
				BattleMassDataMgr.Instance.MassLastTimer = int.Parse(go.name) * 60;

				march_pre_info preintlMesg = new march_pre_info{ m_type = march_Type.mass_prepare ,KindomId = DataMgr.Instance.CSPointInfo.kingid ,Pos_X =DataMgr.Instance.CSPointInfo.GridX ,	Pos_Y = DataMgr.Instance.CSPointInfo.GridY };

				// Closed before the queue check, so either the dialog or the prepare page follows
				// it.
				Close();

				//检查队列并且消息提示
				if (DataMgr.Instance.GetCurCastleInfo().GetTimeQueue(TimeQueueType.March).HasOverMaxNum())
				{
					UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"),I18N.T("research_16"),I18N.T("prompt_info_60"));
				}
				else
				{
					UIMgr.Instance.Open(EUIPage.UI_marchPrepare,preintlMesg);
				}
			} ;
		}
	}
	#endregion
}
