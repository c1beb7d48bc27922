/*
 * Builds a vertical stack of tab panels by cloning a template under Item_Parent, one clone per
 * entry of an int-keyed dictionary. Each clone gets its two title texts from HeroMgr lookups,
 * creates its property items and grows its background. All clones are then placed top to bottom
 * from FristTab_Y, each one lower than the last by that tab's NextElemePosY. Key 1 is handled
 * apart: its properties are split into those listed in the current hero's job attributes and all
 * others. A second overload builds a single tab from localized strings and adds it to the same
 * stack.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class AnomalyheightWidget : MonoBehaviour {

	//初始组件高度大小
	public float FristTab_Y;

	//模版
	public AnomalyheightEleme m_Eleme;
	//挂载节点
	public GameObject Item_Parent;
	//储存创建的tab
	private List<AnomalyheightEleme> Elemegroup = new List<AnomalyheightEleme> ();
	//当前组件高度
	private float CurrentPosY;
	//储存body属性的tab
	private Dictionary<int,List<AhPropertyItem.ShowInfo>> AllInfoGroup = new Dictionary<int, List<AhPropertyItem.ShowInfo>>();

	private List<int> TempEditGroup = new List<int>();

	/// <summary>
	/// t_type : 1         btn_ok  按钮的 显示、隐藏 状态 (: 为体现职业性颜色标注)
	/// t_type : 2         patk_rate  少兵，损伤： 表示 色值        为 显示  相反 为隐藏
	/// t_type : 3         欧洲泡泡 
	/// t_type : 4         |   分割texst   5|     +状态 颜色色值   4176d5
	/// </summary>
	//属性群 dictionary < tab ,dictionary < type , info(前:为显示字段) 表示状态 | 色值 | 表示颜色值 | 号:是否显示性职业加成背景色 > > >
	public void StartCreatItem(Dictionary<int,Dictionary<string,int>> ElemeInfoGroup){
		foreach (KeyValuePair<int,Dictionary<string,int>> t_info in ElemeInfoGroup) {
			//实例化一个新Tab
			GameObject t_eleme = GameObject.Instantiate(m_Eleme.gameObject) as GameObject;
			// The parent is set before scale and position are reset, so the clone sits at the
			// parent's origin at unit scale until Updata_ElemePos gives it its Y.
			t_eleme.transform.parent = Item_Parent.transform;
			t_eleme.transform.localScale = Vector3.one;
			t_eleme.transform.localPosition = Vector3.zero;
			AnomalyheightEleme m_eleme = t_eleme.GetComponent<AnomalyheightEleme>();

			//打字
			if(HeroMgr.Instance.propertyType.ContainsKey(t_info.Key)){
				//打字
				m_eleme.TitleType.text = HeroMgr.Instance.propertyType[t_info.Key];
			}else{
				// A missing key only logs; the title keeps whatever text the template had.
				Debug.LogError("No find the type:" + t_info.Key);
			}

			//打字
			if(HeroMgr.Instance.propertyTitleInfo.ContainsKey(t_info.Key)){
				//打字
				m_eleme.TitleInfo.text = HeroMgr.Instance.propertyTitleInfo[t_info.Key];
			}else{
				Debug.LogError("No find the type:" + t_info.Key);
			}

			// Key 1 skips the plain item fill and goes through the job split below.
			if(t_info.Key != 1){

				//正常实例化 属性数据
				m_eleme.StartCreatItem(t_info.Value);

			}else{
				//属性特殊显示
				InfoGroup.Clear ();
				// These dictionaries are fields reused on every call, and Dictionary.Add throws on
				// a repeated key, so they are emptied first.
				NoJobInfoGroup.Clear ();

				// hero_jobAllpro must be filled for the current hero before the partition below
				// reads it.
				GetHeroJobAllpro(HeroMgr.Instance.CurrentHeroID);

				foreach(KeyValuePair<string,int> pro in t_info.Value){
					if(hero_jobAllpro.Contains(pro.Key)){
						InfoGroup.Add (pro.Key, pro.Value);
					}
					else{
						NoJobInfoGroup.Add (pro.Key, pro.Value);
					}
				}

				m_eleme.CreatItemAndSetJobPropertyColor(InfoGroup, NoJobInfoGroup);
			}

			//背景增加
			m_eleme.SetElemeBGWidth();
			// The order of Elemegroup is the top-to-bottom order of the stack.
			Elemegroup.Add(m_eleme);
		}
		Updata_ElemePos();
	}

	/// <summary>
	/// Working buffers for the key 1 path, shared across calls.
	/// </summary>
	Dictionary<string,int> InfoGroup = new Dictionary <string, int>();
	Dictionary<string,int> NoJobInfoGroup = new Dictionary <string, int>();
	List<string> hero_jobAllpro = new List<string>();

	/// <summary>
	/// 获取英雄4个职业侧重属性
	/// /// </summary>
	void GetHeroJobAllpro (uint heroId)
	{
		hero_jobAllpro.Clear ();
		List<uint> heroJobData = HeroMgr.Instance.GetJobByHeroID (heroId);
		foreach(KeyValuePair<string , Dictionary<string , string>>  kv in ConfigMgr.Instance.getTable("hero_job")){
			uint jobId = uint.Parse(kv.Key);
			string attribute = "";
			// Job ids below 4 read the attribute_cz column and the rest read attribute; for
			// example, job 2 uses attribute_cz and job 5 uses attribute.
			if(jobId < 4){
				attribute = "attribute_cz";
			}else{
				attribute = "attribute";
			}
			if(heroJobData.Contains(jobId)){
				// The '|'-separated attribute list of each job the hero has is appended, so a
				// property named by two jobs appears twice; that does no harm to the Contains
				// test.
				hero_jobAllpro.AddRange (SplitStr (ConfigMgr.Instance.getTable ("hero_job") [jobId.ToString()][attribute], '|'));
			}
		}
	}

	//将string按某一个字符分割成为List（）
	public List<string> SplitStr(string Str , char m_char){
		// String.Split keeps empty pieces, so "a||b" gives "a", "", "b" and an empty string gives
		// one empty entry.
		List<string> TempGroup = new List<string> ();
		for(int i = 0 ; i < Str.Split(m_char).Length;i++){
			TempGroup.Add(Str.Split(m_char)[i]);
		}
		return TempGroup;
	}

	//实例化一个Tab
	public void StartCreatItem(string desTitle , string title , string name , string value){
		GameObject t_eleme = GameObject.Instantiate(m_Eleme.gameObject) as GameObject;
		t_eleme.transform.parent = Item_Parent.transform;
		t_eleme.transform.localScale = Vector3.one;
		t_eleme.transform.localPosition = Vector3.zero;
		AnomalyheightEleme m_eleme = t_eleme.GetComponent<AnomalyheightEleme>();

		//打字
		m_eleme.TitleType.text = I18N.T(desTitle);

		//打字
		m_eleme.TitleInfo.text = I18N.T(title);

		//正常实例化 属性数据
		m_eleme.StartCreatItem(I18N.T(name) , value);

		//背景增加
		m_eleme.SetElemeBGWidth();
		Elemegroup.Add(m_eleme);

		// Every tab is repositioned again, so the new tab lands under the existing ones.
		Updata_ElemePos();
	}

	/// <summary>
	/// Example: FristTab_Y 0, with the first tab's NextElemePosY 200 and the second's 150, puts the
	/// tabs at 0, -200 and -350.
	/// </summary>
	private void Updata_ElemePos(){

		for(int i = 0 ; i < Elemegroup.Count ; i++){

			if(i == 0){
				CurrentPosY = FristTab_Y;
			}else{
				CurrentPosY -= Elemegroup[i-1].NextElemePosY;
			}

			Elemegroup[i].transform.localPosition = new Vector3(0,CurrentPosY , 0);
		}
	}

	void Awake(){
	}

}
