/*
 * Shows the magic level screen: it loads its UI asset, binds labels, buttons and effects in
 * InitFields, and fills the level, the dust-to-cost text and a slider height from DataMgr and
 * ConfigMgr. Need_Stars is the config cost for the current level, and Update_info must set it
 * before Calculate_Position or Show_Lv_Up_Effect reads it. The level-up button sends a request.
 * The success event then stores the new level and, after 0.2 s, refreshes the text and plays the
 * effects. Closing cancels both of those delayed calls.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIMagicExp : UIBase
{

	readonly string UIAssetName = "MagicExpUI";

	/// <summary>
	/// Dust cost for the current level, read from the "exp" column of the "magic_power" config.
	/// </summary>
	private int Need_Stars = 0;
	private UILabel m_lbl_Level;
	private UILabel m_lbl_Stars;
	private Transform m_Effect_Top;
	/// <summary>
	/// Local y range for the slider effect: Buttom_pos is empty, Top_pos is full, and cur_pos holds
	/// the last value computed between them.
	/// </summary>
	private float Top_pos = 164, Buttom_pos = -113, cur_pos = 0;

	private GameObject m_Effect_bottleUp;

	private UIButton m_Btn_SendStrength_Devour;

	private UIButton m_Btn_Back;

	private int cur_level = 0;

	private GameObject m_Effect_Up;
	private Transform m_Effect_FX_magic01;

	private Transform btn_StarsTips;

	public UIMagicExp()
	{

	}

	public override void Open(UIData uidata, object data = null)
	{
		base.Open(uidata, data);
		// The loaded objects reach onLoadRes through the callback, so the asset loads after the
		// base setup.
		AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
	}

	protected override void onLoadRes(List<GameObject> gos)
	{
		base.onLoadRes(gos);
	}

	protected override void addEventListener()
	{
		EventMgr.Instance.AddEventListener<int>((uint)ECoreEventType.EID_Strength_Devour_Success, Strength_Devour_Success);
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
		EventMgr.Instance.RemoveEventListener<int>((uint)ECoreEventType.EID_Strength_Devour_Success, Strength_Devour_Success);
	}

	protected override void afterFillContent()
	{
		// Asks the server for card help info once the content has been filled.
		NetMgr.Instance.UINetMagicMsg.Get_Card_Help_Info_Request();
	}

	public override void Dispose()
	{
		m_Effect_Top = null;
		m_lbl_Level = null;
		m_Btn_SendStrength_Devour = null;
		m_Btn_Back = null;
		btn_StarsTips = null;
		base.Dispose();
	}

	private void InitFields()
	{
		getChild("BlackBg/lbl_Title").GetComponent<UILabel>().text = I18N.T("magic_name_3");
		m_lbl_Level = getChild("Lv_Grid/lbl_Num").GetComponent<UILabel>();
		m_lbl_Stars = getChild("StarsCount/lbl_Num").GetComponent<UILabel>();
		m_Effect_Top = getChild("Level/FX_UI029");
		btn_StarsTips = getChild("StarsCount/Box");
		// Shows the tip while the box is pressed and passes false on release, so the tip stays
		// only while held.
		UIEventListener.Get(btn_StarsTips.gameObject).onPress = delegate (GameObject go, bool state)
		{
			UIMgr.Instance.ExplainTips(I18N.T("magic_name_57"), state, btn_StarsTips.transform.position, TipDirection.Bottom2Top, false, new Vector2(20, 21), false);
		};

		getChild("Btn_Add/Label").GetComponent<UILabel>().text = I18N.T("magic_btn_3");

		m_Btn_Back = getChild("BlackBg/Btn_Back").GetComponent<UIButton>();
		m_Btn_SendStrength_Devour = getChild("Btn_Add").GetComponent<UIButton>();

		//Effect
		m_Effect_bottleUp = getChild("Level/FX_UpLvUI2").gameObject;
		// Queue 3300 is one above FX_magic01's 3299, so the bottle effect draws over it.
		m_Effect_bottleUp.transform.SetMaterialRenderQueue(3300);
		m_Effect_bottleUp.SetActive(false);
		// Uses a shared effect from KindomSceneMgr rather than a child of this page, and places it
		// at the level label's world height with x and z at 0.
		m_Effect_Up = KindomSceneMgr.Instance.mUI_effect[KindomSceneMgr.Instance.AssetName14];
		m_Effect_Up.transform.position = new Vector3(0, m_lbl_Level.transform.position.y, 0);
		m_Effect_FX_magic01 = getChild("Level/FX_magic01");
		m_Effect_FX_magic01.SetMaterialRenderQueue(3299);

		setButtonClickEvent(m_Btn_Back, this, "OnClosePanel");
		setButtonClickEvent(m_Btn_SendStrength_Devour, this, "Send_Strength_Devour");

		UIEventListener.Get(getElement<Transform>("Lv_Grid/Btn_Help").gameObject).onPress = delegate (GameObject go, bool state)
		{
			UIMgr.Instance.ExplainTips(I18N.T("help_btn_tips_002"), state, new Vector2(187, -237), false);
		};
		Init();
	}

	private void Init()
	{
		Update_info();
		Calculate_Position();
	}
	private void Update_info()
	{
		cur_level = DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].magic_level;
		// int.Parse throws if the config value is missing or not a number.
		Need_Stars = int.Parse(ConfigMgr.Instance.getValue(cur_level, "exp", "magic_power"));

		m_lbl_Level.text = DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].magic_level.ToString();

		m_lbl_Stars.text = DataMgr.Instance.UserData.MagicDust.ToString() + "/" + Need_Stars.ToString();

		// The button is enabled only when the stored dust covers the cost.
		if (DataMgr.Instance.UserData.MagicDust >= Need_Stars)
		{
			Enable_Btn();
		}
		else
		{
			Disable_Btn();
		}

	}

	private void Enable_Btn()
	{
		m_Btn_SendStrength_Devour.isEnabled = true;
	}
	private void Disable_Btn()
	{
		m_Btn_SendStrength_Devour.isEnabled = false;
	}

	private void Calculate_Position()
	{
		if (DataMgr.Instance.UserData.MagicDust >= Need_Stars)
		{
			m_Effect_Top.localPosition = new Vector3(m_Effect_Top.localPosition.x, Top_pos, m_Effect_Top.localPosition.z);
		}
		else
		{
			// Linear map of dust/cost into the range. Example: dust 50, cost 100 gives 0.5 × (164
			// − (−113)) + (−113) = 0.5 × 277 − 113 = 25.5. The full branch above also handles a
			// cost of 0 when dust is non-negative.
			cur_pos = (float)DataMgr.Instance.UserData.MagicDust / (float)Need_Stars * (Top_pos - Buttom_pos) + Buttom_pos;
			m_Effect_Top.localPosition = new Vector3(m_Effect_Top.localPosition.x, cur_pos, m_Effect_Top.localPosition.z);
		}
	}

	private void Send_Strength_Devour(GameObject go)
	{
		// Disabled until the reply, so repeated clicks don't send duplicate requests. Update_info
		// enables it again after a success if dust still covers the cost.
		Disable_Btn();
		NetMgr.Instance.UINetMagicMsg.Send_Magic_Level_Up_Request();
	}

	/// <summary>
	/// 强化或吞噬成功
	/// </summary>
	/// <param name="info"></param>
	private void Strength_Devour_Success(CoreEvent<int> info)
	{
		// The event carries the new level, which is written into the shared city data before the
		// delayed refresh reads it.
		DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].magic_level = info.Data;
		Invoke("Update_info", 0.2f);
		Invoke("Show_Lv_Up_Effect", 0.2f);
	}

	private void Show_Lv_Up_Effect()
	{
		// Turning the effects off and back on restarts them even if they are still showing from a
		// previous level-up.
		m_Effect_bottleUp.SetActive(false);
		m_Effect_Up.SetActive(false);

		m_Effect_bottleUp.SetActive(true);
		m_Effect_Up.SetActive(true);
		//滑球
		if (DataMgr.Instance.UserData.MagicDust >= Need_Stars)
		{
			m_Effect_Top.localPosition = new Vector3(m_Effect_Top.localPosition.x, Top_pos, m_Effect_Top.localPosition.z);
		}
		else
		{
			//滑到地方 应该滑到的位置

			cur_pos = (float)DataMgr.Instance.UserData.MagicDust / (float)Need_Stars * (Top_pos - Buttom_pos) + Buttom_pos;
			// Tweens the slider to its new height over 1 second instead of jumping there as
			// Calculate_Position does.
			TweenPosition.Begin(m_Effect_Top.gameObject, 1f, new Vector3(m_Effect_Top.localPosition.x, cur_pos, m_Effect_Top.localPosition.z));
		}
	}

	private void OnClosePanel(GameObject go)
	{
		// Stops pending delayed calls so they don't touch this page's widgets after it closes.
		CancelInvoke("Update_info");
		CancelInvoke("Show_Lv_Up_Effect");
		Close();
	}

}
