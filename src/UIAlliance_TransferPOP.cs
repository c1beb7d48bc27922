/*
 * Runs a popup that confirms handing alliance leadership to a member, who is passed in as m_Data.
 * It shows a random six-letter code, and OnChange marks whether the typed text matches it,
 * ignoring case. OK sends the transfer request only on a match. A successful reply updates the
 * local rank and leader, asks for the member list again and closes the popup, while an error opens
 * a dialog and leaves the popup open.
 */
using UnityEngine;

public class UIAlliance_TransferPOP : UIBasic
{
	private void Awake()
	{
		UIAssetName="Alliance_TransferPOP";
	}

	/// <summary>
	/// Random.Range with ints excludes its upper bound, so end+1 lets the codes 97 to 122, cast to
	/// char, cover the lowercase letters a to z.
	/// </summary>
	private void RandomCode()
	{
		int start = 97;
		int end = 122;
		
		string code = string.Empty;
		for(int i=0;i<6;i++)
		{
			char c = (char)Random.Range(start,end+1);
			
			code+=c;
		}
		lblCode.text = code.ToLower().Trim();
	}

	/// <summary>
	/// The check runs on every edit. An empty input hides the indicator, and any other text shows
	/// either the match sprite or the mismatch sprite.
	/// </summary>
	void OnChange()
	{
		if(!string.IsNullOrEmpty(input.value))
		{
			gou.gameObject.SetActive(true);
			if(input.value.ToLower().Trim()==lblCode.text.ToLower().Trim())
			{
				gou.spriteName="pro_gou";
			}
			else
			{
				gou.spriteName="pro_cha";
			}
			gou.MakePixelPerfect();
		}
		else
		{
			gou.gameObject.SetActive(false);
		}
	}

	protected override void fillContent ()
	{
		base.fillContent ();
		// m_Data must be a league_member_data for this cast to succeed.
		data =(league_member_data)m_Data;
		lblTitle = getElement<UILabel>("POP_bg/Title");
		lblMsg = getElement<UILabel>("POP_bg/Lbl_info1");
		lblTip = getElement<UILabel>("POP_bg/Bottom_info/Label");
		lblCode = getElement<UILabel>("POP_bg/Bottom_info/Lbl_info");
		input = getElement<UIInput>("POP_bg/Bottom_info/Ipt_Search");
		// The delegate finds OnChange by its name as a string, so renaming that method breaks the
		// binding without any compile error.
		EventDelegate del = new EventDelegate(this,"OnChange");
		input.onChange.Add(del);
		lblCancel = getElement<UILabel>("POP_bg/Btn_all/Btn_Cancel/Label");
		lblOk = getElement<UILabel>("POP_bg/Btn_all/Btn_Ok/Label");
		btnCancel = getElement<UIButton>("POP_bg/Btn_all/Btn_Cancel");
		btnOk = getElement<UIButton>("POP_bg/Btn_all/Btn_Ok");
		gou = getElement<UISprite>("POP_bg/Bottom_info/Icon_gou");
		
		lblTitle.text = I18N.T("alliance_administration_10_2");
		lblMsg.text = string.Format(I18N.T("alliance_administration_50"),data.name);
		lblTip.text = I18N.T("alliance_administration_51");
		lblCancel.text = I18N.T("research_btn_2");
		lblOk.text = I18N.T("prompt_info_44");
		input.defaultText = I18N.T("alliance_administration_52");
		RandomCode();
		// ClickCancel and ClickOk are also bound by name strings.
		this.setButtonClickEvent(btnCancel,this,"ClickCancel");
		this.setButtonClickEvent(btnOk,this,"ClickOk");
		// A click on the dark background does the same as Cancel.
		UIEventListener.Get(getChild("Bg_black").gameObject).onClick=delegate(GameObject go) {
			ClickCancel();
		};
	}

	private void ClickOk()
	{
		// A mismatch shows a dialog and returns before any request is sent.
		if(input.value.Trim().ToLower()!=lblCode.text.ToLower())
		{
			UIMgr.Instance.PopupDialog(null,new string[]{I18N.T("alliance_administration_11_1"),I18N.T("research_16"),"验证码输入错误"});
			return;
		}
		transfer_request();
	}

	private void transfer_request()
	{
		proto.new_message.c2s_league_transfer_request request = new proto.new_message.c2s_league_transfer_request();
		request.member_id = (uint)data.userId;
		byte[] bytes = Serialize.GetProtocolBuffer<proto.new_message.c2s_league_transfer_request>(request);
		// RespTransfer is called back with the raw reply bytes for this message id.
		NetMgr.Instance.SendMessageToGameSvr(2533, bytes,RespTransfer);
	}

	private void RespTransfer(byte[] msg)
	{
		proto.new_message.s2c_league_transfer_response response=Serialize.Gamelogic_Deserialize<proto.new_message.s2c_league_transfer_response>(msg);
		if(response.error_code==(int)proto.new_message.error_id.error_id_noerror)
		{
			UIMgr.Instance.AddMainUINotify(I18N.T("alliance_administration_14"));
			// On success the local user becomes second leader (R4) and the chosen member becomes
			// leader. The member list is then fetched again and the member popup closed.
			DataMgr.Instance.UpdateUserLeagueRank((int)AllianceRank.R4);
			DataMgr.Instance.LeagueData.UserLeagueInfo.LeaderUserID = data.userId;
			NetMgr.Instance.UINetAlliaceMsg.Get_LeagueMember_List_Request(DataMgr.Instance.LeagueData.SelfLeagueID,1);
			EventSysteam.RaiseCloseMemberPop();
			Close();
		}
		else
		{
			UIMgr.Instance.PopupDialog(null,response.error_code);
		}
	}

	private void ClickCancel()
	{
		Close();
	}

	private UILabel lblTitle,lblMsg,lblTip,lblCode;
	private UIInput input;
	private UIButton btnCancel,btnOk;
	private UILabel lblCancel,lblOk;
	private UISprite gou;
	private league_member_data data;
}
