/*
 * Shows a popup for a card received as help: it fills the title, count and description text from
 * DataMgr.Instance.Receive_Help_Card_Info and shows a level-0 preview of that card. Closing the
 * popup reports the help event as finished to the server. It then tells any open card pages to
 * refresh that card's count.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIMagicHelpCount : UIBase
{

	readonly string UIAssetName = "MagicHelpCountUI";

	private UIButton m_btn_Close;


	public UIMagicHelpCount()
	{

	}
	public override void Open(UIData uidata, object data = null)
	{
		base.Open(uidata, data);
		AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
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
		InitFields();
	}

	protected override void handleLanguage()
	{

	}

	protected override void removeEventListener()
	{

	}

	protected override void afterFillContent()
	{
		// Calls InitFields here as well as in fillContent, so the lookups, text and click binding
		// run a second time.
		InitFields();
	}
	public override void Dispose()
	{
		m_btn_Close = null;

		base.Dispose();
	}
	private void InitFields()
	{
		m_btn_Close = getChild("btn_Close").GetComponent<UIButton>();
		m_btn_Close.transform.FindChild("lbl_name").GetComponent<UILabel>().text = I18N.T("magic_btn_4");
		getChild("lbl_Title").GetComponent<UILabel>().text = I18N.T("magic_name_10");

		//获得数量
		string cardName = I18N.T(FGetTableValue.Get_magic_skill_Str(DataMgr.Instance.Receive_Help_Card_Info.Res_id, "key_name"));
		getChild("lbl_Count").GetComponent<UILabel>().text = DataMgr.Instance.Receive_Help_Card_Info.Res_count.ToString();
		getChild("lbl_Count/lbl_Des0").GetComponent<UILabel>().text = I18N.T("magic_name_34");
		getChild("lbl_Count/lbl_Des1").GetComponent<UILabel>().text = string.Format(I18N.T("magic_name_35"), cardName);

		setButtonClickEvent(m_btn_Close, this, "OnClosePanel");

		InitCardInfo();
	}

	private void InitCardInfo()
	{
		MagicCard _card = new MagicCard();
		_card.id = DataMgr.Instance.Receive_Help_Card_Info.Res_id;
		_card.level = 0;
		_card.card_State = 1;

		// The config key packs id and level. Example: id 12 at level 0 gives 12 × 1000 + 0 =
		// 12000.
		int key = (int)_card.id * 1000 + _card.level;

		// Both values come from the "magic_exp" config, and a missing or non-numeric entry makes
		// the parse throw.
		_card.consumption = int.Parse(ConfigMgr.Instance.getValue(key, "consumption", "magic_exp"));
		_card.Arrtibute = float.Parse(ConfigMgr.Instance.getValue(key, "change", "magic_exp"));

		getChild("CardsItem").gameObject.AddComponent<UICardsItem>().Init(_card);
	}

	private void OnClosePanel(GameObject g)
	{
		Close();
		//请求完成奖励任务
		NetMgr.Instance.UINetCastleMsg.FinishEventRequest(proto.new_message.ATTR_MSG_TYPE.ATTR_TYPE_Get_NEW_CARD_HELP);

		// The count update is sent only to pages that are currently open, each with its own event
		// id.
		if (UIMgr.Instance.GetPage(EUIPage.UI_CardsUpGrade) != null)
		{
			EventMgr.Instance.DispatchEvent(new CoreEvent<uint>((uint)ECoreEventType.EID_Update_Card_count, DataMgr.Instance.Receive_Help_Card_Info.Res_id));
		}
		if (UIMgr.Instance.GetPage(EUIPage.UI_MagicCards) != null)
		{
			EventMgr.Instance.DispatchEvent(new CoreEvent<uint>((uint)ECoreEventType.EID_Update_Card_count_E, DataMgr.Instance.Receive_Help_Card_Info.Res_id));
		}
	}

}
