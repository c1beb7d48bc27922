/*
 * Drives one node of a research tree page. Init reads the node's type, row and column from its
 * GameObject's name, finds its connector-line children, fills its icon and name from the
 * "Research" config table, and then colours it through UpdateInfos. ShowLines looks up linked
 * nodes through UITechnology.PageItems to colour the connector lines, then destroys the lines it
 * did not use. The static effect transform is shared by every instance, so SetLoding replaces any
 * earlier research animation and SetSelected hides it while a selection marker is shown. The
 * private condition properties read Research rows keyed by tID or tID + 1 and compare them with
 * the player's data.
 */
using DG;
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class tItemInfo
{
	private const int barWidth = 118;
	public int tID;
	public int rowNum;
	public int colNum;
	public int type;
	public int curLv = 0;
	public int maxLv = 0;
	public GameObject tObj;
	public List<string> parentItem;
	public List<string> childItem;
	/// <summary>
	/// Set to true by Drawline and back to false by Closeline.
	/// </summary>
	public bool isOpenline = false;
	[SerializeField]
	private GameObject line_bomleft;
	[SerializeField]
	private GameObject line_bomright;
	[SerializeField]
	private GameObject line_left;
	[SerializeField]
	private GameObject line_out;
	[SerializeField]
	private GameObject line_in;
	private UIButton btn;
	/// <summary>
	/// Static, so at most one research animation exists across all nodes; the static Close, Hide
	/// and Show methods act on it no matter which node created it.
	/// </summary>
	private static Transform effect;
	private GameObject _selected;
	public bool IsLoading
	{
		get
		{
			CityTechInfo cti = CityTech;
			// True only when the player has a record for tID and its research state equals
			// Researching.
			return (cti != null && cti.ReseState == (int)ResearchUpdateState.Researching);
		}
	}
	public bool IsMaxLv
	{
		get
		{
			// Both levels start at 0, so an untouched node reports true here.
			return curLv == maxLv;
		}
	}
	public void Init(GameObject itemObj, int ID)
	{		
		tID = ID;
		tObj = itemObj;
		if (tObj != null)
        {
            Transform line = tObj.transform.FindChild("line");
            if (line != null)
            {
                line_bomleft = line.FindChild("line_bomLeft").gameObject;
                line_bomright = line.FindChild("line_bomRight").gameObject;
                line_left = line.FindChild("line_left").gameObject;
                line_out = line.FindChild("line_out").gameObject;
                line_in = line.FindChild("line_in").gameObject;
            }

            string name = tObj.name;
			// The name is read as type digit, then row, then a two-digit column, e.g. "10503"
			// gives type 1, row Substring(1, 2) = "05" → 5, col "03" → 3; names under three
			// characters make Substring throw.
			rowNum = int.Parse(name.Substring(1, name.Length - 3));
			colNum = int.Parse(name.Substring(name.Length - 2));
			type = int.Parse(name[0].ToString());
			// Nodes with tID 0 get no button, icon or name but are still coloured below.
			if (tID != 0)
			{
				btn = tObj.transform.FindChild("main_bg").GetComponent<UIButton>();
                btn.tweenTarget = null;
                tObj.transform.FindChild("main_bg/techIcon").GetComponent<UISprite>().spriteName = ConfigMgr.Instance.getValue(tID, "icon", "Research");
				UIUsefulTool.DisposeLabelClamp(tObj.transform.FindChild("main_bg/lbl_Name").GetComponent<UILabel>(), I18N.T(ConfigMgr.Instance.getValue(tID, "key_1", "Research")));
				SetLevel();
			}
			UpdateInfos(true);
		}
	}
	/// <summary>
	/// 绘制关联线段
	/// </summary>
	public void Drawline(bool outline, bool inline, bool bomleftline, bool bomrightline, bool leftline)
	{
		// Each line is only ever switched on here; a false argument leaves that line as it was,
		// yet isOpenline is still set.
		if (outline && line_out != null)
		{
			line_out.SetActive(outline);
		}
		if (inline && line_in != null)
		{
			line_in.SetActive(inline);
		}
		if (bomleftline && line_bomleft != null)
		{
			line_bomleft.SetActive(bomleftline);
		}
		if (bomrightline && line_bomright != null)
		{
			line_bomright.SetActive(bomrightline);
		}
		if (leftline && line_left != null)
		{
			line_left.SetActive(leftline);
		}
		isOpenline = true;
	}
	/// <summary>
	/// 使所有线段不可见
	/// </summary>
	public void Closeline()
	{
		line_bomleft.SetActive(false);
		line_bomright.SetActive(false);
		line_left.SetActive(false);
		line_out.SetActive(false);
		line_in.SetActive(false);
		isOpenline = false;
	}
	/// <summary>
	/// 更新科技信息
	/// </summary>
	public void UpdateInfos(bool islock)
	{
		if (tObj == null)
		{
			return;
		}
		// Colours the node's main_bg child; the lock flag is passed on to SetColor.
		SetColor(tObj.transform.FindChild("main_bg"), islock);
	}
	private void SetColor(Transform main, bool islock)
	{
		//解锁情况
		
		UILabel lblLv = tObj.transform.Find("main_bg/lbl_Lv").GetComponent<UILabel>();
		lblLv.color = Color.white;
		//等级条
		lblLv.text = string.Format("{0}/{1}",curLv,maxLv);
		UISlider techSlider = tObj.transform.Find("main_bg/ProgressBar_technology").GetComponent<UISlider>();
		// For example, curLv 3 and maxLv 10 give 0.3. With both at 0 the division yields NaN, but
		// the else branch then sets the slider to 0.
		float percent = (float)curLv / (float)maxLv;
		if (curLv > 0)
		{
			techSlider.value = percent;
		}
		else
		{
			techSlider.value = 0;
		}

		bool bShowMask = false;
		// The mask is shown only for a level 0 node whose prerequisite techs are not all
		// developed.
		if (!PreTechCompleted && curLv == 0)
		{
			bShowMask = true;
		}
		if (bShowMask)
		{
			main.FindChild("mask").gameObject.SetActive(true);
			main.GetComponent<UISprite>().color = Color.black;
			string[] mapNodes = new string[] { "mask", "techIcon", "ProgressBar_technology", "ProgressBar_technology/spr_technology" };
			foreach (string name in mapNodes)
			{
				Transform oj = main.FindChild(name);
				if (oj)
				{
					oj.GetComponent<UISprite>().color = Color.black;
				}
			}
		}
		else
		{
			main.FindChild("mask").gameObject.SetActive(false);
		
			// A level 0 node with its prerequisites met loses the mask but stays blacked out.
			if (curLv == 0)
			{
				main.GetComponent<UISprite>().color = Color.black;
				string[] mapNodes = new string[] { "mask", "techIcon", "ProgressBar_technology", "ProgressBar_technology/spr_technology" };
				foreach (string name in mapNodes)
				{
					Transform oj = main.FindChild(name);
					if (oj)
					{
						oj.GetComponent<UISprite>().color = Color.black;
					}
				}
			}
			else
			{
				main.GetComponent<UISprite>().color = Color.white;
				string[] mapNodes = new string[] { "mask", "techIcon", "ProgressBar_technology", "ProgressBar_technology/spr_technology" };
				foreach (string name in mapNodes)
				{
					Transform obj = main.FindChild(name);
					if (obj)
					{
						obj.GetComponent<UISprite>().color = Color.white;
					}
				}
				// Yellow means maxed. Green means the prerequisite techs, building level and
				// resources are all met. Gray means one of them is missing.
				if (curLv == maxLv)
				{				
					lblLv.color = Color.yellow;
				}
				else
				{
					if (PreTechCompleted && PreBuild && HasEnoughRes)
					{					
						lblLv.color = Color.green;
					}
					else
					{					
						lblLv.color = Color.gray;
					}
				}
			}
		}
        // Clearing tweenTarget leaves the button no target to tint, so hover and press do not
        // override the colours set above.
        btn = tObj.transform.FindChild("main_bg").GetComponent<UIButton>();
        btn.tweenTarget = null;
    }
	public void CopyItem(Transform main)
	{
		// Mirrors this node's mask state onto another node view passed in as main.
		bool hide = tObj.transform.FindChild("main_bg/mask").gameObject.activeSelf;
		main.Find("mask").gameObject.SetActive(hide);

		//填充科技图片-根据的是位置信息
		string pos = Utils.GetPos(type, rowNum, colNum);
		Dictionary<string, Dictionary<string, string>> research = ConfigMgr.Instance.getTable("Research");
		List<Dictionary<string, string>> list = research.Values.ToList<Dictionary<string, string>>();
		string techIcon = string.Empty;
		for (int i = 0, n = list.Count; i < n; i++)
		{
			if(list[i]["position"] == pos)
			{
				techIcon = list[i]["icon"];
				break;
			}
		}
		main.FindChild("techIcon").GetComponent<UISprite>().spriteName = techIcon;
		main.FindChild("lbl_Name").GetComponent<UILabel>().text = I18N.T(ConfigMgr.Instance.getValue(tID, "key_1", "Research"));
		Transform icon = main.FindChild("techIcon");
		SetColor(main, hide);
		icon.gameObject.SetActive(true);

		// main's own label and slider are set here, after SetColor has updated tObj's.
		main.FindChild("lbl_Lv").GetComponent<UILabel>().text = string.Format("{0}/{1}",curLv,maxLv);
		UISlider techSlider = main.FindChild("ProgressBar_technology").GetComponent<UISlider>();
		float percent = (float)curLv / (float)maxLv;
		if (curLv > 0)
		{
			techSlider.value = percent;
		}
		else
		{
			techSlider.value = 0;
		}
        main.GetComponent<UIButton>().tweenTarget = null;
    }
	public void SetLevel()
	{

	}
	/// <summary>
	/// 显示正在研究的小人
	/// </summary>
	public void SetLoding(GameObject obj, UISprite bg)
	{
		if (!obj)
			return;

		// Any earlier animation is destroyed first, even one attached to another node.
		if (effect)
		{
			GameObject.DestroyImmediate(effect.gameObject);
		}
		GameObject go = GameObject.Instantiate(obj) as GameObject;
		effect = go.transform;
		effect.parent = tObj.transform.FindChild("main_bg");
		effect.localPosition = Vector3.zero;
		effect.localScale = Vector3.one;
		go.SetActive(true);
		
		// Once the timer fires, the effect's "sphere" render queue is set one above the parent
		// sprite's draw call so it draws on top. Errors such as a draw call not yet created are
		// swallowed.
		TimerMgr.Instance.AddTimer(()=>
		{
			if (effect && effect.transform.parent)
			{
				try
				{
					Utils.SetQ(effect.transform, "sphere", effect.transform.parent.GetComponent<UISprite>().drawCall.renderQueue + 1);
				}
				catch
				{
				}
			}
			return false;
		},0.1f,0f,0f);
	}
	public void SetSelected(GameObject go,bool hide)
	{
		// Hiding destroys the marker and brings back the research animation. Showing adds a new
		// marker and hides the animation, so the two never overlap.
		if (hide && _selected)
		{
			GameObject.DestroyImmediate(_selected);
			_selected = null;
			if (effect)
			{
				effect.gameObject.SetActive(true);
			}
		}else if(!hide)
		{
			_selected = GameObject.Instantiate(go) as GameObject;
			Transform pa = _selected.transform;
			pa.parent = tObj.transform.FindChild("main_bg");
			pa.localPosition = Vector3.zero;
			pa.localScale = Vector3.one;
			_selected.SetActive(true);
			if (effect)
			{
				effect.gameObject.SetActive(false);
			}
		}
	}
	public static void CloseLoding()
	{
		if (effect)
		{
			GameObject.DestroyImmediate(effect.gameObject);
			// Nulled so that later Hide and Show calls do nothing.
			effect = null;
		}
	}
	public static void HideLoading()
	{
		if (effect)
		{
			effect.gameObject.SetActive(false);
		}
	}
	public static void ShowLoading()
	{
		if (effect)
		{
			effect.gameObject.SetActive(true);
		}
	}
	public void Unlock()
	{
		Transform mask = tObj.transform.Find("main_bg/mask");
		if (!mask.gameObject.activeSelf)
			return;

		mask.gameObject.SetActive(false);
	}
	public bool IsLocked
	{
		get
		{
			// A node without a GameObject counts as locked; otherwise the active mask decides.
			if (!tObj)
			{
				return true;
			}
			return tObj.transform.FindChild("main_bg/mask").gameObject.activeSelf;
		}
	}	
	/// <summary>
	/// 显示关联线
	/// </summary>
	public void ShowLines()
	{
		//0就不显示线了
		if (tID == 0 || tObj == null)
		{
			// Nodes with tID 0 keep no connector lines at all.
			GameObject.DestroyImmediate(line_in);
			GameObject.DestroyImmediate(line_out);
			GameObject.DestroyImmediate(line_left);
			GameObject.DestroyImmediate(line_bomleft);
			GameObject.DestroyImmediate(line_bomright);
			return;
		}
		bool in_ = false;
		bool out_ = false;
		bool le_ = false;
		bool right_ = false;

		//外部线
		if (childItem != null && childItem.Count > 0)
		{
			//需要判断颜色
			string id = string.Empty;

			// The outgoing line is white when at least one child is unlocked and black otherwise;
			// each id is routed to its page by Utils.GetTp.
			id= childItem[0];
			int tp = Utils.GetTp(id);
			bool l1 = !UITechnology.PageItems[tp][id].IsLocked;
			for (int j = 1; j < childItem.Count; j++ )
			{
				id = childItem[j];
				tp = Utils.GetTp(id);
				if (UITechnology.PageItems[tp][id].IsLocked == false)
				{
					l1 = true;
					break;
				}
			}

			line_out.GetComponent<UISprite>().color = l1 ? Color.white : Color.black;
			line_out.SetActive(true);
			out_ = true;
			// Bottom lines depend on column and the child's last two digits. Column 1 joins a
			// child ending "02" on the left. Column 2 joins "03" on the left and "01" on the
			// right. Column 3 joins "02" on the right. A line's colour follows that child's lock
			// state.
			int i = 0;
			for (int n = childItem.Count; i < n; i++)
			{
				string item = childItem[i];
				int type = Utils.GetTp(item);
				bool colorBlack = UITechnology.PageItems[type][item].IsLocked;
				if (colNum == 1)
				{//特列
					if (item.EndsWith("02"))
					{
						line_bomleft.GetComponent<UISprite>().color = colorBlack ? Color.black : Color.white;
						line_bomleft.SetActive(true);
						le_ = true;
					}
				}
				else if (colNum == 2)
				{
					if (item.EndsWith("03"))
					{
						line_bomleft.GetComponent<UISprite>().color = colorBlack ? Color.black : Color.white;
						line_bomleft.SetActive(true);
						le_ = true;
					}else if (item.EndsWith("01"))
					{
						line_bomright.GetComponent<UISprite>().color = colorBlack ? Color.black : Color.white;
						line_bomright.SetActive(true);
						right_ = true;
					}
				}
				else if (colNum == 3)
				{
					if (item.EndsWith("02"))
					{
						line_bomright.GetComponent<UISprite>().color = colorBlack ? Color.black : Color.white;
						line_bomright.SetActive(true);
						right_ = true;
					}
				}
			}
		}
		
		//内部线
		if (parentItem != null && parentItem.Count > 0)
		{
			// The incoming line follows this node's own lock state.
			line_in.GetComponent<UISprite>().color = IsLocked ? Color.black : Color.white;
			line_in.SetActive(true);
			in_ = true;
		}

		//没用到的线
		if (!in_)
		{
			// Lines not switched on above are destroyed, and line_left is always destroyed.
			GameObject.DestroyImmediate(line_in);
		}
		if (!out_)
		{
			GameObject.DestroyImmediate(line_out);
		}
		if (!le_)
		{
			GameObject.DestroyImmediate(line_bomleft);
		}
		if (!right_)
		{
			GameObject.DestroyImmediate(line_bomright);
		}
		GameObject.DestroyImmediate(line_left);
	}
	#region 判断条件
	/// <summary>
	/// 是否有足够的资源进行科技研究
	/// </summary>
	private bool HasEnoughRes
	{
		get
		{
			string[] resName = new string[] { "food", "wood", "stone", "iron","sliver" };
			Dictionary<string, Dictionary<string, string>> research = ConfigMgr.Instance.getTable("Research");
			// Rows appear keyed per level: a node with levels reads the row after tID, e.g. tID
			// 1001 at curLv 2 reads 1002. Any research state other than 1 falls back to tID.
			int key = curLv != 0 ? tID + 1 : tID;
			if (CityTech.ReseState != 1)
			{
				key = tID;
			}
			string roaCost;
			UserCastleInfo userCastle = DataMgr.Instance.GetCurCastleInfo();
			for (int i = 0; i < resName.Length; i++)
			{
				roaCost = research[key.ToString()][resName[i]];
				// Empty or "0" cost cells are skipped. A single resource below its cost makes the
				// result false.
				if (roaCost != string.Empty && roaCost != "0")
				{
					long val = userCastle.GetResNum(resName[i]);
					long need = long.Parse(roaCost);
					if (val < need)
					{
						return false;
					}
				}
			}
			return true;
		}
	}
	/// <summary>
	/// 前驱科技是否满足要求
	/// </summary>
	private bool PreTechCompleted
	{
		get
		{
			string[] preTech = new string[] { "preb1", "preb2", "preb3", "preb4" };
			Dictionary<string, Dictionary<string, string>> research = ConfigMgr.Instance.getTable("Research");
			int key = curLv != 0 ? tID + 1 : tID;
			for (int i = 0; i < preTech.Length; i++)
			{
				// A missing row counts as every prerequisite being met.
				if (research.ContainsKey(key.ToString()))
				{
					string prebId = research[key.ToString()][preTech[i]];
					if (prebId != string.Empty && prebId != "0")
					{
						string val = research[key.ToString()][preTech[i]];
						// Each non-empty, non-zero preb cell must name a developed tech.
						if (!DataMgr.Instance.TechMgr.IsDevelopedTech(int.Parse(val)))
						{
							return false;
						}
					}
				}
			}
			return true;
		}
	}
	/// <summary>
	/// 需要的前驱建筑
	/// </summary>
	private bool PreBuild
	{
		get
		{
			Dictionary<string, Dictionary<string, string>> research = ConfigMgr.Instance.getTable("Research");
			// Unlike PreTechCompleted, a missing next-level row falls back to tID's row.
			int key = curLv != 0 ? tID + 1 : tID;
			if (!research.ContainsKey(key.ToString()))
			{
				key = tID;
			}
			string preBuild = "buildneed";
			string preBuildId = research[key.ToString()][preBuild];
			//此处请注意，取得是城市的基础类型
			string val = ConfigMgr.Instance.getValue(preBuildId, "level", "city_building");
			int need;
			bool result;
			try
			{
				need = int.Parse(val);	
				// Met when the player's highest building of that building's type reaches the level
				// listed for it in city_building.
				result= DataMgr.Instance.GetHighestLvByBuildType(ConfigMgr.Instance.GetBuildType(int.Parse(preBuildId))) >= need ? true : false;
			}
			catch (Exception)
			{
				throw;
			}
			return result;
		}
	}
	#endregion
	public CityTechInfo CityTech
	{
		get
		{
			// Null when the player has no record for this tech.
			if (DataMgr.Instance.TechMgr.cityTechnology.ContainsKey(tID))
				return DataMgr.Instance.TechMgr.cityTechnology[tID];
			else
				return null;
		}
	}
}
