/*
 * A popup that shows what a dragon box gave; it takes either a MagicBoxinfo or a DragPopData as
 * its open data. fillContent stores whichever type arrived. afterFillContent then runs Init_Data,
 * which fills the six slot positions and rotations before InitFields builds one of two views. The
 * card view clones one card per reward, adds the stars item, moves each to a slot read from
 * magic_cardposition_c, and waits for the close button. The item view shows a single item and
 * closes itself after 1.9 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using LitJson;

public class UIDragonGiftPop : UIBase {

	private MagicBoxinfo m_Boxinfo;
	private DragPopData m_dragData;
	private Transform m_show_card;
	private GameObject m_Card_item;
	private UILabel m_lbl_Count_name;
	private UILabel m_lbl_Count_count;
	private UIButton m_btn_Close;
	private readonly string UIAssetName = "DragonGiftPop";
	/// <summary>
	/// Six fly-to positions and matching start rotations, indexed by slot number minus one and
	/// filled by Init_Data.
	/// </summary>
	private List<Vector3> m_Targert_Pos = new List<Vector3>();
	private List<Vector3> m_Start_Rota = new List<Vector3>();
	/// <summary>
	/// Card clones plus the stars item, in the order they were added. Set_Tween and OnClosePanel
	/// both walk this list.
	/// </summary>
	private List<GameObject> m_card_list = new List<GameObject>();

	public override void Open (UIData uidata, System.Object data = null)
	{
		base.Open (uidata, data);
		AssetsMgr.Instance.GetAsset (new GameObjectLoadedCallback (onLoadRes), "ui.ab", new string[] { UIAssetName });
		
	}
	
	protected override void onLoadRes (List<GameObject> gos)
	{
		base.onLoadRes (gos);
	}

	protected override void addEventListener ()
	{
	}

	protected override void fillContent ()
	{

		// Open data of any other type leaves both fields null, so InitFields builds neither view.
		if (m_Data is MagicBoxinfo)
		{
			m_Boxinfo = m_Data as MagicBoxinfo;
		}
		else if (m_Data is DragPopData )
		{
			m_dragData = m_Data as DragPopData;
		}

	}


	protected override void handleLanguage ()
	{
	
	}

	protected override void removeEventListener ()
	{
	}
	

	protected override void afterFillContent ()
	{
		Init_Data ();
	}

	public override void Dispose ()
	{
		m_Boxinfo = null;
		m_show_card = null;
		m_lbl_Count_name = null;
		m_lbl_Count_count = null;
		m_Targert_Pos = null;
		m_Start_Rota = null;
		m_card_list = null;
		base.Dispose ();
	}

	private void Init_Data()
	{
		m_Targert_Pos.Add(new Vector3(0, 363, 0));
		m_Targert_Pos.Add(new Vector3(219, 199, 0));
		m_Targert_Pos.Add(new Vector3(-203, 203, 0));
		m_Targert_Pos.Add(new Vector3(-198, -111, 0));
		m_Targert_Pos.Add(new Vector3(0, -258, 0));
		m_Targert_Pos.Add(new Vector3(213, -111, 0));

		m_Start_Rota.Add(new Vector3(-26.0f, 21, -3.5f));
		m_Start_Rota.Add(new Vector3(-26.0f, 21, -3.5f));
		m_Start_Rota.Add(new Vector3(-22.0f, -29.5f, 6.0f));
		m_Start_Rota.Add(new Vector3(-22.0f, -29.5f, 6.0f));
		m_Start_Rota.Add(new Vector3(-26.0f, 21, -3.5f));
		m_Start_Rota.Add(new Vector3(-26.0f, 21, -3.5f));
		InitFields();
	}

	private void InitFields ()
	{

		if (m_Boxinfo != null)
		{
			m_btn_Close = getChild("show_card/button").GetComponent<UIButton>();
			getElement<UILabel>(m_btn_Close.transform, "Label").text = I18N.T("magic_btn_4");
			m_show_card = getChild ("show_card");
			m_show_card.gameObject.SetActive (true);
			m_Card_item = getChild ("CardsItem").gameObject;
			// Removed from the template before any cloning, so the card clones do not carry a
			// UIButton.
			UIButton btn = m_Card_item.GetComponent<UIButton>();
			if (btn)
			{
				Destroy(btn);
			}
			m_lbl_Count_name = getElement<UILabel>(m_Card_item.transform, "Count/lbl_des");
			m_lbl_Count_count = getElement<UILabel>(m_Card_item.transform, "Count/lbl_Count");
			setButtonClickEvent(m_btn_Close, this, "OnClosePanel");
			InitCardInfo ();
		}
		else if (m_dragData != null)
		{
			getChild ("show_card").gameObject.SetActive (false);
			Transform show_item = getChild ("show_item");
			UISprite spr = getElement<UISprite>(show_item, "HeroPic");
			UISprite kuang = getElement<UISprite>(spr.transform, "kuang");
			UILabel lbl_Type = getElement<UILabel>(spr.transform, "lbl_Type");
			spr.spriteName = m_dragData.Icon;
			lbl_Type.text = string.Format("{0} x{1}",m_dragData.Name, m_dragData.Cnt);
			kuang.spriteName = Utils.GetQ(m_dragData.Quality);
			spr.transform.localScale = Vector3.one;
			show_item.gameObject.SetActive(true);
			show_item.gameObject.AddComponent<ReWardShowItem>().Init(true);
			StartCoroutine(WaitClose());
		}
	}

	/// <summary>
	/// The item view closes itself, because that branch wires no close button.
	/// </summary>
	private IEnumerator WaitClose()
	{
		yield return new WaitForSeconds(1.9f);
		Close();
	}

	private void InitCardInfo ()
	{
		for (int i = 0; i < m_Boxinfo.magic_cards_id.Count; i++) {
			MagicCard data = new MagicCard ();
			data.id = m_Boxinfo.magic_cards_id [i].Res_id;
			data.level = 0; 
			data.card_State = 1;
			Log.W("InitCardInfo info.id={0}", data.id);
			data.consumption = int.Parse(ConfigMgr.Instance.getValue(data.id*1000, "consumption", "magic_exp"));
			Log.W ("InitCardInfo Res_id={0}", m_Boxinfo.magic_cards_id [i].Res_id);
			// These labels belong to the template and are set before Instantiate, so each clone
			// keeps the name and count of its own card.
			m_lbl_Count_name.text = string.Format ("[{0}]", I18N.T(FGetTableValue.Get_magic_skill_Str(m_Boxinfo.magic_cards_id[i].Res_id, "key_name")));
			m_lbl_Count_count.text = m_Boxinfo.magic_cards_id [i].Res_count.ToString ();
			GameObject obj = Instantiate(m_Card_item) as GameObject;
			UICardsItem _cardsItem = obj.AddComponent<UICardsItem>();
			_cardsItem.Init(data);
			UIUsefulTool.SetGridChild_noPosition(obj, m_show_card, 0, false);
			Vector3 lp = obj.transform.localPosition;
			// Keeps only the y that the grid assigned; x and z are zeroed.
			obj.transform.localPosition = new Vector3(0, lp.y, 0);
			m_card_list.Add(obj);
		}

		if (m_Boxinfo.magic_stars_id != null)
		{
			GameObject _stars_item = getChild ("show_card/magic_Stars").gameObject;
			_stars_item.transform.FindChild("Count/lbl_des").GetComponent<UILabel>().text = string.Format ("[{0}]", I18N.T("magic_name_32"), m_Boxinfo.magic_stars_id.Res_count);
			_stars_item.transform.FindChild("Count/lbl_Count").GetComponent<UILabel>().text = m_Boxinfo.magic_stars_id.Res_count.ToString ();
			m_card_list.Add(_stars_item);
		}
		Set_Tween();
	}

	/// <summary>
	/// Reads a slot list for the current item count from magic_cardposition_c, given as one number
	/// or several joined by '|', and sends item i to slot _pos[i], counted from 1. For example, a
	/// row of 2|3 for two items gives targets (219,199,0) and (-203,203,0) with their matching
	/// start rotations. _pos holds six entries, one per position.
	/// </summary>
	private void Set_Tween()
	{
		string pos = ConfigMgr.Instance.getValue((uint)m_card_list.Count, "position","magic_cardposition_c");
		int[] _pos = new int[6];
		if (pos.Contains("|"))
		{
			string[] p = pos.Split(new char[]{'|'});
			for (int i = 0; i < p.Length; i++) {
				_pos[i] = int.Parse(p[i]);
			}
		} else {
			_pos[0] = int.Parse(pos);
		}


		for (int i = 0; i < m_card_list.Count; i++) {
			m_card_list[i].transform.GetComponent<TweenPosition>().to = m_Targert_Pos[_pos[i]-1];
			m_card_list[i].transform.GetComponent<TweenRotation>().from = m_Start_Rota[_pos[i]-1];
			m_card_list[i].SetActive(true);
			m_card_list[i].transform.FindChild("UIFX_CardPlane").SetMaterialRenderQueue(4300);
		}
		// Render queues 4300, 4400 and 4500 draw the box's bottom effect, then its mesh, then its
		// top effect, in that order.
		getChild("UI_baoxiang").gameObject.SetActive(true);

		Transform baoxiang = getChild("UI_baoxiang/001/BaoXiang");

		baoxiang.FindChild("FX_UI_baoxiang/bottom").SetMaterialRenderQueue(4300);
		baoxiang.FindChild("BaoXiang1_Mesh").SetMaterialRenderQueue(4400);
		baoxiang.FindChild("FX_UI_baoxiang/top").SetMaterialRenderQueue(4500);
	}

	/// <summary>
	/// Hides the button, then shows the disappear effect on every item. Each item and the
	/// background fade from 1 to 0 over 0.6 seconds after a 2 second delay. Close_Page runs at 2.6
	/// seconds, the moment those fades end.
	/// </summary>
	private void OnClosePanel(GameObject g)
	{
		m_btn_Close.gameObject.SetActive(false);
		for (int i = 0; i < m_card_list.Count; i++) {
			m_card_list[i].transform.FindChild("UIFX_disappear").gameObject.SetActive(true);
			m_card_list[i].transform.FindChild("UIFX_disappear").SetMaterialRenderQueue(4300);
			TweenAlpha _alpha = m_card_list[i].AddComponent<TweenAlpha>();
			_alpha.from = 1;
			_alpha.to = 0;
			_alpha.duration = 0.6f;
			_alpha.delay = 2.0f;
		}

		TweenAlpha _alpha_bg = getChild("Bg").gameObject.AddComponent<TweenAlpha>();
		_alpha_bg.from = 1;
		_alpha_bg.to = 0;
		_alpha_bg.duration = 0.6f;
		_alpha_bg.delay = 2.0f;
		// Invoke looks up Close_Page by name, so renaming that method stops the popup from
		// closing.
		Invoke("Close_Page", 2.6f);
	}

	private void Close_Page()
	{
		Close();
	}

}

/// <summary>
/// Item reward built by UIDragonGift.OpenMagicBoxResp. Quality holds a rare value that Utils.GetQ
/// turns into a frame sprite name.
/// </summary>
public class DragPopData
{
	public UISprite		Spr;
	public string		Name;
	public string		Icon;
	public string		Quality;
	public int			Cnt;
}
