/*
 * Builds the hero skill-swap picker. It shows the hero's current skill at the top and fills a grid
 * with every skill from the hero_skill table that the current hero does not already own. It then
 * highlights whichever skill is picked. SetSkillCur should run before CreatSkillItem, because the
 * grid build starts by selecting CurIconItem.skillID. SetButtonEvent wires the buttons and
 * subscribes skillChange_ItemSeleFunc to the skillChange_ItemSele event, and OnDestroy removes it.
 * The selection is written into HeroMgr fields such as changeSelectSkillID, which the confirm
 * dialog reads.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hero change skill.
/// </summary>
public class HeroSkillChangeSelectUI : MonoBehaviour
{
	//控件
	public UILabel TopTitle;//顶部title
	public UILabel CancleLable;
	public UILabel SureLable;
	public UISprite TopIcon;//顶部技能头像
	public UILabel skillName;//顶部技能name
	public UILabel skillInfo;//头部技能描述

	public UIGrid m_UIGrid;

	public GameObject CancleButton;
	public GameObject SureButton;
	public GameObject closeBG;


	public GameObject IconItem;//一个单独的icon预置
	public ChangeSe_Skill_item CurIconItem;//顶部icon选择

	public List<ChangeSe_Skill_item> ItemGroup = new List<ChangeSe_Skill_item>();//所有icon


	/// <summary>
	/// Copies the skill named by HeroMgr.CurSelectSkillID into the top item and records its icon
	/// and translated name on HeroMgr. If that id is not a key of hero_skill, nothing changes and
	/// CurIconItem keeps whatever skill it held before.
	/// </summary>
	public void SetSkillCur ()
	{

		if (ConfigMgr.Instance.getTable ("hero_skill").ContainsKey (HeroMgr.Instance.CurSelectSkillID.ToString ())) {
			Dictionary<string,string> dic = ConfigMgr.Instance.getTable ("hero_skill") [HeroMgr.Instance.CurSelectSkillID.ToString ()];
			
			
			
			CurIconItem.skillID = HeroMgr.Instance.CurSelectSkillID;
			CurIconItem.Icon = CurIconItem.transform.Find ("Icon").GetComponent<UISprite> ();
			CurIconItem.Icon.spriteName = dic ["icon"];
			
			CurIconItem.Hight = CurIconItem.transform.Find ("Hight").GetComponent<UISprite> ();
			CurIconItem.Hight.gameObject.SetActive (false);
			
			HeroMgr.Instance.CurSelectSkillIconRes = dic ["icon"];
			string skillname = ConfigMgr.Instance.getTable ("hero_skill") [HeroMgr.Instance.CurSelectSkillID.ToString ()] ["name"];
			
			skillname = I18N.T (skillname);
			
			HeroMgr.Instance.CurSelectSkillName = skillname;
		}
		
		
	}

	/// <summary>
	/// Rebuilds the grid from scratch. Old items are destroyed first so repeated opens do not stack
	/// duplicates, and skillIDGroup is refreshed so skills the hero already has are skipped. Table
	/// keys go through int.Parse, so a non-numeric key throws.
	/// </summary>
	public void CreatSkillItem ()
	{
		
		
		DestroyItem ();
		
		getCurHeroSkill ();
		
		
		//都可以选择了
		foreach (KeyValuePair<string, Dictionary<string,string>> keyValue in ConfigMgr.Instance.getTable("hero_skill")) {
			if (!HeroMgr.Instance.skillIDGroup.Contains (int.Parse (keyValue.Key))) {
				Dictionary<string,string> dic = keyValue.Value;
				
				GameObject titem = Instantiate (IconItem) as GameObject;
				titem.transform.parent = m_UIGrid.gameObject.transform;
				titem.transform.localPosition = Vector3.zero;
				titem.transform.localScale = Vector3.one;
				// The item script is added at runtime. Icon and Hight are then found by child
				// name, so the IconItem prefab must have children with exactly those names.
				ChangeSe_Skill_item itemObj = titem.AddComponent<ChangeSe_Skill_item> ();
				
				itemObj.skillID = int.Parse (keyValue.Key);
				itemObj.Icon = titem.transform.Find ("Icon").GetComponent<UISprite> ();
				itemObj.Icon.spriteName = dic ["icon"];
				
				itemObj.Hight = titem.transform.Find ("Hight").GetComponent<UISprite> ();
				itemObj.Hight.gameObject.SetActive (false);
				
				
				
				ItemGroup.Add (itemObj);
			}
		}
		
		// Starts with the current skill selected, which leaves the confirm button disabled until a
		// different skill is picked. repositionNow then has UIGrid lay out the new children.
		skillChange_ItemSeleFunc (CurIconItem.skillID);
		m_UIGrid.repositionNow = true;
	}


	private void getCurHeroSkill ()
	{
		// Cleared first so the set holds only the current hero's skills. skillGroupByHeroID must
		// have an entry for CurrentHeroID.
		HeroMgr.Instance.skillIDGroup.Clear ();
		
		foreach (KeyValuePair<int, HeroMgr.skillStruct> keyValue in HeroMgr.Instance.skillGroupByHeroID[HeroMgr.Instance.CurrentHeroID]) {
			HeroMgr.Instance.skillIDGroup.Add (keyValue.Value.skillID);
		}
		
	}

	private void DestroyItem ()
	{
		for (int i=0; i<ItemGroup.Count; i++) {
			Destroy (ItemGroup [i].gameObject);
		}
		
		ItemGroup.Clear ();

	
	}
	


	public void SetButtonEvent ()
	{
		UIEventListener.Get (CancleButton).onClick = CancleButtonFunc;
		UIEventListener.Get (SureButton).onClick = SureButtonFunc;
		UIEventListener.Get (closeBG).onClick = CancleButtonFunc;
		// This subscription is paired with the removal in OnDestroy.
		EventSysteam.skillChange_ItemSele += skillChange_ItemSeleFunc;
	}
	
	private void CancleButtonFunc (GameObject ob)
	{
		// Hides the panel by moving it off screen rather than deactivating it, so its items and
		// event subscription stay alive.
		gameObject.transform.localPosition = new Vector3 (0, -1500, 0);
	}



	
	private void SureButtonFunc (GameObject ob)
	{
		EventSysteam.RaiseHeroSkillChangeSure (true);
	}
	

	
	/// <summary>
	/// Picking the current skill highlights only the top item and disables confirm. Any other skill
	/// highlights its grid item and then checks the job type. Type 0 allows confirm. Otherwise
	/// confirm works only if the current hero's heroJob contains the type; if not, the collider is
	/// turned off, the button is drawn black, and the header names the required job. In every case
	/// changeSelectSkillID ends up holding the last pick.
	/// </summary>
	private void skillChange_ItemSeleFunc (int skillID)
	{
		if (CurIconItem.skillID == skillID) {
			CurIconItem.Hight.gameObject.SetActive (true);
			
			SureButton.GetComponent<UIButton> ().isEnabled = false;
			
			for (int i=0; i<ItemGroup.Count; i++) {
				ItemGroup [i].Hight.gameObject.SetActive (false);
			}
			SetTopSkillInfoShow (skillID, string.Empty);
			
			HeroMgr.Instance.changeSelectSkillID = skillID;
		} else {
			CurIconItem.Hight.gameObject.SetActive (false);
			
			SureButton.GetComponent<UIButton> ().isEnabled = true;
			
			
			
			
			for (int i=0; i<ItemGroup.Count; i++) {
				if (ItemGroup [i].skillID == skillID) {
					ItemGroup [i].Hight.gameObject.SetActive (true);
				} else {
					ItemGroup [i].Hight.gameObject.SetActive (false);
				}
			}
			
			
			//1战士 2法师 3弓箭猎手 4勇士 0都可以装载
			int typeJob = int.Parse (ConfigMgr.Instance.getTable ("hero_skill") [skillID.ToString ()] ["type"]);
			
			if (typeJob == 0) {
				
				SureButton.transform.collider.enabled = true;
				SureButton.GetComponent<UIButton> ().defaultColor = Color.white;
				SetTopSkillInfoShow (skillID, string.Empty);
			} else {
				string needJob = ConfigMgr.Instance.getTable ("hero_job") [typeJob.ToString ()] ["job"];
				needJob = I18N.T (needJob);			
				
				for (int i=0; i<HeroMgr.Instance.heroGroup.Count; i++) {
					if (HeroMgr.Instance.heroGroup [i].heroID == HeroMgr.Instance.CurrentHeroID) {
						if (HeroMgr.Instance.heroGroup [i].heroJob.Contains ((uint)typeJob)) {
							
							SureButton.transform.collider.enabled = true;
							SureButton.GetComponent<UIButton> ().defaultColor = Color.white;
							
							SetTopSkillInfoShow (skillID, string.Empty);
						} else {
							
							SureButton.transform.collider.enabled = false;
							SureButton.GetComponent<UIButton> ().defaultColor = Color.black;
							SetTopSkillInfoShow (skillID, needJob);
						}
					}
				}
				
			}
			HeroMgr.Instance.changeSelectSkillID = skillID;
			
			
		}
	}
	
	/// <summary>
	/// Fills the header for skillID. The name is wrapped in NGUI color tags. When jobStr is
	/// non-empty, a second colored part is appended: "(" + translated hero_skill_key_6 + jobStr +
	/// ")".
	/// </summary>
	private void SetTopSkillInfoShow (int skillID, string jobStr)
	{
		string skillname = ConfigMgr.Instance.getTable ("hero_skill") [skillID.ToString ()] ["name"];
		
		skillname = I18N.T (skillname);
		if (jobStr == string.Empty) {
			skillName.text = string.Format ("[{0}]{1}[-]", "381600", skillname);		
		} else {
			string typestr = string.Format ("{0}{1}{2}{3}", "(", I18N.T ("hero_skill_key_6"), jobStr, ")");
			
			skillName.text = string.Format ("[{0}]{1}[-][{2}]{3}[-]", "381600", skillname, "FF2200", typestr);
		}
		
		
		TopIcon.spriteName = ConfigMgr.Instance.getTable ("hero_skill") [skillID.ToString ()] ["icon"];
		
		// Stores the icon and name on HeroMgr so other code can reuse the chosen skill's display
		// data.
		HeroMgr.Instance.SelectSkillIconRes = ConfigMgr.Instance.getTable ("hero_skill") [skillID.ToString ()] ["icon"];
		HeroMgr.Instance.SelectSkillSkillName = skillname;
		
		string des = ConfigMgr.Instance.getTable ("hero_skill") [skillID.ToString ()] ["des"];
		
		des = I18N.T (des);
		
		string datastr = ConfigMgr.Instance.getTable ("hero_skill") [skillID.ToString ()] ["data"];
		int datainit = int.Parse (datastr);
		// Integer division by 100 drops any remainder before the value fills {0} in the translated
		// description. For example, a data value of 1550 becomes 15.
		int tdata = datainit / 100;
		
		string str = string.Format (des, tdata.ToString ());
		//技能描述
		skillInfo.text = str;
	}
	
	public void OnDestroy ()
	{
		EventSysteam.skillChange_ItemSele -= skillChange_ItemSeleFunc;
	}
}
