/*
 * One row of a speed-up panel that offers either alliance help or a free finish for a timed
 * BarInfo. InstItemInfo picks a mode, and modes 0, 2 and 3 start a one-second InvokeRepeating
 * timer. Free finish is allowed once the remaining time (Seconds minus PassSeds) is no more than
 * AdvanceFinishTime. OnDestroy cancels both timers.
 */
using UnityEngine;

public class FreetoFinashItem : MonoBehaviour {

	#region UI_Object
	public UISprite Icon ;
	public UILabel vipInfo ;
	public UILabel info ;
	public GameObject FreeButton ;
	public GameObject HelpButton ;
	public UILabel FreebuttonLable ;
	public UILabel HelpbuttonLable ;
	#endregion

	#region Scipts_Object
	private BarInfo t_barInfo;
	#endregion

	#region Logic_Object
	private bool CanFreeToFinash = false;
	/// <summary>
	/// Seconds in one day, 86400.
	/// </summary>
	private int daySec = 24*60*60;
	#endregion

	// Use this for initialization
	void Awake () {

		UIEventListener.Get (FreeButton).onClick = FreeButtonFunc;
		UIEventListener.Get (HelpButton).onClick = HelpButtonFunc;

		// Both buttons stay hidden until InstItemInfo picks a mode.
		FreeButton.SetActive(false);
		HelpButton.SetActive (false);

		vipInfo.color=Color.white;
		// The speed_up_6 text is added only when VIPTime is zero or below.
		vipInfo.text = string.Format(I18N.T("speed_up_5"),DataMgr.Instance.UserData.VIPLv)
			+((DataMgr.Instance.UserData.VIPTime<=0)?I18N.T("speed_up_6"):"");
		info.text = string.Format(I18N.T ("speed_up_7"),(DataMgr.Instance.AdvanceFinishTime / 60));
	}

	#region Button_Function
	private void HelpButtonFunc (GameObject ob)
	{
		//点击求助之后，就设置时间，且不再进行时间显示的判断，heblp也不消失了
		//同时发送消息，更新时间；
		NetMgr.Instance.UINetAlliaceMsg.Send_LeagueHelp_Request (t_barInfo);

		// Example with AdvanceFinishTime 300: 200 seconds left gives mode 1, 5000 left gives mode
		// 2, and more than 86400 left gives mode 3.
		if((t_barInfo.Seconds-t_barInfo.PassSeds) <= DataMgr.Instance.AdvanceFinishTime){
			InstItemInfo(1,t_barInfo);
		}else if((t_barInfo.Seconds-t_barInfo.PassSeds)<= daySec){
			InstItemInfo(2,t_barInfo);
		}else{
			InstItemInfo(3,t_barInfo);
		}
	}
	
	private void FreeButtonFunc (GameObject ob)
	{
		if(CanFreeToFinash){
			// The request is sent only after CanFreeToFinash is set by mode 1 or by UpdateTime;
			// otherwise only a notice is shown.
			DataMgr.Instance.c2s_AdvanceFinish_request (t_barInfo.BarObj.m_type);
		}else{
			UIMgr.Instance.AddMainUINotify(I18N.T ("free_error"));
		}
	}
	#endregion

	#region LogicFunction
	//根据状态  创建对应条目的返回值
	public void InstItemInfo(int buttonLableShowType , BarInfo barInfo){
		t_barInfo = barInfo;
		if(buttonLableShowType == 0){
			FreeButton.SetActive(false);
			HelpButton.SetActive(true);
			HelpbuttonLable.text = I18N.T ("24");
			//仍然需要更新当前时间到赎金时间的状态
			base.InvokeRepeating("UpdateButtonState" , 0 , 1);
		}else if (buttonLableShowType == 1){
			FreeButton.SetActive(true);
			HelpButton.SetActive(false);
			FreebuttonLable.text = I18N.T ("27");
			CanFreeToFinash = true;
		}else if(buttonLableShowType == 2){
			FreeButton.SetActive(true);
			HelpButton.SetActive(false);
			// Modes 2 and 3 run the same code; both show a countdown.
			base.InvokeRepeating("UpdateTime", 0 , 1);
		}else if (buttonLableShowType == 3){
			FreeButton.SetActive(true);
			HelpButton.SetActive(false);
			base.InvokeRepeating("UpdateTime" , 0 , 1);
		}
	}

	private void UpdateTime(){
		// The label counts down to when free finish opens, not to the end. Example: 1000 seconds
		// left minus 300 shows 700 seconds; 86400 or more shows ">1DAY".
		if(t_barInfo.Seconds - t_barInfo.PassSeds - (int)DataMgr.Instance.AdvanceFinishTime >= daySec){
			FreebuttonLable.text = ">1DAY";
		}else{
			int t_cSeds = t_barInfo.Seconds - t_barInfo.PassSeds - (int)DataMgr.Instance.AdvanceFinishTime;
			if(t_cSeds > 0){
				FreebuttonLable.text = UIUsefulTool.FormatTimeStr(t_cSeds);
			}else{
				// The timer keeps running after this; it just writes the same text each second.
				FreebuttonLable.text = I18N.T ("27");
				CanFreeToFinash = true;
			}
		}
	}

	/// <summary>
	/// Checks once a second, and on reaching the threshold switches to mode 1 and stops its own
	/// polling.
	/// </summary>
	private void UpdateButtonState(){
		if((t_barInfo.Seconds-t_barInfo.PassSeds) <= DataMgr.Instance.AdvanceFinishTime){
			//可视化之后就停止判断
			InstItemInfo(1 , t_barInfo);
			base.CancelInvoke("UpdateButtonState");
		}
	}
	
	private void OnDestroy(){
		base.CancelInvoke("UpdateTime");
		base.CancelInvoke("UpdateButtonState");
	}
	#endregion
}
