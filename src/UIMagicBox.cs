/*
 * Shows the rewards of an opened magic box as cards that fly out of a chest into a layout picked
 * by card count. Open asks for the UI asset, fillContent casts the page data to MagicBoxinfo, and
 * afterFillContent starts the chain Init_Data, InitFields, InitCardInfo, Set_Tween, which runs
 * only when both the page and the data exist. Init_Data fills the two slot tables that Set_Tween
 * reads later. The close button fades everything out and closes the page once the fades have
 * ended.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class UIMagicBox : UIBase
{
	private MagicBoxinfo m_Boxinfo;


	private Transform m_show_card;

	private GameObject m_Card_item;
	
	private UILabel m_lbl_Count_name;
	private UILabel m_lbl_Count_count;

	private UIButton m_btn_Close;

	private readonly string UIAssetName = "MagicBoxUI";

	/// <summary>
	/// Six screen slots, with a matching start rotation at the same index in m_Start_Rota, chosen
	/// through 1-based slot numbers from config.
	/// </summary>
	private List<Vector3 > m_Targert_Pos = new List<Vector3>();
	private List<Vector3 > m_Start_Rota = new List<Vector3>();

	private List <GameObject> m_card_list = new List<GameObject>();

	public override void Open (UIData uidata, object data = null)
	{
		base.Open (uidata, data);
		// The prefab is loaded through a callback, so onLoadRes runs after Open returns.
		AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { UIAssetName } );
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
		//处理数据
		m_Boxinfo = m_Data as MagicBoxinfo;
	}


	protected override void handleLanguage()
	{

	}

	protected override void removeEventListener()
	{
		
	}

	protected override void afterFillContent ()
	{
		if (UIMgr.Instance.GetPage (EUIPage.UI_MagicBox) != null && m_Boxinfo != null) {
						Init_Data ();
				} else {
			Log.E ("开法术宝箱的界面不存在！！！！！！！！！！！");
				}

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

	#region Init _UI

	private void Init_Data()
	{
		//初始化从屏幕中间散开的位置
		m_Targert_Pos.Add (new Vector3 (19f, 363f, 0f));
		m_Targert_Pos.Add (new Vector3 (219f, 199f, 0f));
		m_Targert_Pos.Add (new Vector3 (-203f, 203f, 0f));
		m_Targert_Pos.Add (new Vector3 (-198f, -111f, 0f));
		m_Targert_Pos.Add (new Vector3 (18f, -258f, 0f));
		m_Targert_Pos.Add (new Vector3 (213f, -111f, 0f)); 


		//初始化从宝箱的中心开始的位置
		m_Start_Rota.Add (new Vector3 (-26f, 21f, -3.5f));
				m_Start_Rota.Add (new Vector3 (-26f, 21f, -3.5f));
				m_Start_Rota.Add (new Vector3 (-22f, -29.5f, 6f));
				m_Start_Rota.Add (new Vector3 (-22f, -29.5f, 6f));
				m_Start_Rota.Add (new Vector3 (-26f, 21f, -3.5f));
				m_Start_Rota.Add (new Vector3 (-26f, 21f, -3.5f));

		InitFields();

	}

	private void InitFields()
	{
		//初始化关闭按钮
		m_btn_Close = getChild ("show_card/button").GetComponent<UIButton> ();

					
		getElement<UILabel> (m_btn_Close.transform, "Label").text = I18N.T ("magic_btn_4");

		//初始化奖励放置列表
		m_show_card = getChild ("show_card");

		//初始化卡片节点
		m_Card_item = getChild ("CardsItem").gameObject;

		//取得名字和数量label
		m_lbl_Count_name = getElement<UILabel> (m_Card_item.transform, "Count/lbl_des");
		m_lbl_Count_count = getElement<UILabel> (m_Card_item.transform, "Count/lbl_Count");


				//添加关闭按钮监听
				setButtonClickEvent(m_btn_Close, this, "OnClosePanel");

				InitCardInfo ();

	}

	private void InitCardInfo()
	{
		// The name and count labels sit on the template m_Card_item and are set before each
		// Instantiate, so each clone keeps the texts of its own reward.
		for (int i = 0; i < m_Boxinfo.magic_cards_id.Count; i++) {
			//先处理奖励放置
			MagicCard m_card_info = new MagicCard();
			m_card_info.id = m_Boxinfo.magic_cards_id[i].Res_id;
			m_card_info.level = 0;
			m_card_info.card_State = 1;


			// Config rows are keyed by card id times 1000, so card id 7 reads row 7000 of
			// "magic_exp".
			m_card_info.consumption = int.Parse(ConfigMgr.Instance.getValue(m_card_info.id*1000,"consumption", "magic_exp"));
			m_card_info.Arrtibute = float.Parse(ConfigMgr.Instance.getValue(m_card_info.id*1000,"change", "magic_exp"));

			m_lbl_Count_name.text = string.Format("[{0}]", I18N.T(m_Boxinfo.magic_cards_id[i].Res_id.Get_magic_skill_Str("key_name")));
			m_lbl_Count_count.text = string.Format ("[{0}]X{1}[-]", "00F600", m_Boxinfo.magic_cards_id[i].Res_count.ToString());

			GameObject go = GameObject.Instantiate (m_Card_item) as GameObject;

			UICardsItem card = go.AddComponent<UICardsItem>() ;

			card.Init(m_card_info);

			UIUsefulTool.SetGridChild_noPosition (go, m_show_card, 0f, false);
			m_card_list.Add (go);

		}

		if (m_Boxinfo.magic_stars_id == null) {
			Log.W("No magic_stars_id . the MagicBox ID is {0}", m_Boxinfo.box );
				}
		else
		{
			// The star reward is an existing child, not a clone, and it is added last, so it takes
			// the last slot number.
			GameObject Stargo = getChild ("show_card/magic_Stars").gameObject;

			Stargo.transform.FindChild ("Count/lbl_des").GetComponent<UILabel> ().text = string.Format("[{0}]", I18N.T("magic_name_32"), m_Boxinfo.magic_stars_id.Res_count);
			Stargo.transform.FindChild ("Count/lbl_Count").GetComponent<UILabel> ().text =  string.Format ("[{0}]X{1}[-]", "00F600", m_Boxinfo.magic_stars_id.Res_count.ToString ());

			m_card_list.Add (Stargo);
		}

		Set_Tween ();
	}

	private void Set_Tween()   //按照配置设置卡片的的出现
	{
		// The row is keyed by the total number of items, so three cards read row 3.
		string target_position = ConfigMgr.Instance.getValue (m_card_list.Count, "position", "magic_cardposition_c");   //通过卡片的总数来获取显示的位置
		
		int[] positing = new int[6];

		if( target_position.Contains("|"))
		{
			string[] target  = target_position.Split('|');

			for(int i = 0; i<target.Length ;i++)
			{
				// For "3|1|5" this gives {3,1,5,0,0,0}, and the unused entries stay 0.
				positing[i] = int.Parse(target[i]);
			}
		}
		else
		{
			// Without '|' there is a single number, so only the first item gets a slot.
			positing[0] = int.Parse(target_position);
		}

		for (int i = 0; i < m_card_list.Count; i++) {
			// Slot numbers start at 1, so slot 3 picks m_Targert_Pos[2] = (-203, 203, 0) and
			// m_Start_Rota[2] = (-22, -29.5, 6).
			m_card_list[i].transform.GetComponent<TweenPosition>().to = m_Targert_Pos[positing[i]-1];

			m_card_list[i].transform.GetComponent<TweenRotation>().from = m_Start_Rota[positing[i]-1];

			m_card_list[i].SetActive(true);
			m_card_list[i].transform.FindChild("UIFX_CardPlane").SetMaterialRenderQueue(4300);
		}


		getChild ("UI_baoxiang").gameObject.SetActive (true);
		Transform baoxiang = getChild ("UI_baoxiang/001/BaoXiang");

		// The queues rise from the bottom effect through the mesh to the top effect, so each later
		// layer draws over the one before it.
		baoxiang.FindChild ("FX_UI_baoxiang/bottom").SetMaterialRenderQueue(4300);
		baoxiang.FindChild ("BaoXiang1_Mesh").SetMaterialRenderQueue(4400);
		baoxiang.FindChild ("FX_UI_baoxiang/top").SetMaterialRenderQueue(4500);

	}

	#endregion	

	#region OnClick

	private void OnClosePanel(GameObject g)
	{
		//销毁界面的过程
		m_btn_Close.gameObject.SetActive (false);

		for (int i = 0; i < m_card_list.Count; i++) {
			m_card_list[i].transform.FindChild("UIFX_disappear").gameObject.SetActive(true);
			m_card_list[i].transform.FindChild("UIFX_disappear").SetMaterialRenderQueue(4300);
			TweenAlpha alpha = m_card_list[i].AddComponent<TweenAlpha>();
					alpha.from = 1f;
					alpha.to = 0f;
					alpha.duration = 0.6f;

					alpha.delay = 2f;
				}

				TweenAlpha bg_alpha = getChild ("Bg").gameObject.AddComponent<TweenAlpha> ();
				bg_alpha.from = 1f;
				bg_alpha.to = 0f;
				bg_alpha.duration = 0.6f;
				bg_alpha.delay = 2f;

				// 2.6 seconds is the 2-second delay plus the 0.6-second fade, so the page closes
				// only after cards and background have become invisible.
				Invoke ("Close_Page", 2.6f);

	}

	#endregion

	private void Close_Page()
	{
		Close ();
	}
}
