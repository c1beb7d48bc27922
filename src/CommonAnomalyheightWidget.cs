/*
 * Builds a stack of string-keyed tab panels inside an optional child named "ScrollView". Each
 * entry clones the tab template, stores its key in TypeStr, and sets the left-side resource label
 * and sprite. The entry's items are then filled, its background is grown, its title is translated
 * from the key, and the whole stack is positioned again. After all tabs exist, the scroll view is
 * reset; destroyEleme removes every tab so the next build starts again from FristTab_Y.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CommonAnomalyheightWidget : MonoBehaviour {

	//初始组件高度大小
	public float FristTab_Y;

	//模版
	public CommonAnomalyheightEleme m_Eleme;
	//挂载节点
	public GameObject Item_Parent;
	//当前组件高度
	private float CurrentPosY;
	//储存创建的tab
	public List<CommonAnomalyheightEleme> Elemegroup = new List<CommonAnomalyheightEleme> ();
	private UIScrollView view=null;
	//属性群 dictionary < tab ,dictionary < type , info(前:为显示字段) 表示状态 | 色值 | 表示颜色值 | 号:是否显示性职业加成背景色 > > >
	public void StartCreatItem(Dictionary<string,Dictionary<string,string>> ElemeInfoGroup){

		// Finds only a direct child at that path; if there is none, view stays unset and the reset
		// at the end is skipped.
		Transform scrollViewTr = transform.Find("ScrollView");
		if(scrollViewTr){
			view=scrollViewTr.GetComponent<UIScrollView>();
		}
		foreach (KeyValuePair<string, Dictionary<string,string>> t_info in ElemeInfoGroup) {
			//实例化一个新Tab
			GameObject t_eleme = GameObject.Instantiate(m_Eleme.gameObject) as GameObject;
			t_eleme.transform.parent = Item_Parent.transform;
			t_eleme.transform.localScale = Vector3.one;
			t_eleme.transform.localPosition = Vector3.zero;
			//获取唯一标签
			CommonAnomalyheightEleme m_eleme = t_eleme.GetComponent<CommonAnomalyheightEleme>();
			//记录typestr以区分属性分类
			m_eleme.TypeStr = t_info.Key;
			SetSpecialElemLeftType(t_info.Key , m_eleme);

			// These keys hold property names with one extra trailing character, which
			// SpStartCreatItem strips before translating.
			if(t_info.Key == "btn_city_management_res_13" || t_info.Key =="btn_city_management_res_14"
			   || t_info.Key == "btn_city_management_res_15" || t_info.Key =="btn_city_management_res_16"
			   || t_info.Key == "btn_city_management_res_17" || t_info.Key =="64"){
				//正常实例化 属性数据
				m_eleme.SpStartCreatItem(t_info.Value);
			}else {
				//正常实例化 属性数据
				m_eleme.StartCreatItem(t_info.Value);
			}

			//背景增加
			m_eleme.SetElemeBGWidth();
			//调用设置tab名称
			if(m_eleme.TitleType != null){
				m_eleme.TitleType.text = I18N.T(t_info.Key);
			}

			Elemegroup.Add(m_eleme);
			// Restacking inside the loop repositions all earlier tabs on every pass; the final
			// positions are the same as stacking once at the end.
			Updata_ElemePos();
		}
		if(view){
			// Runs only after every tab has its size, so the scroll view measures the full stack.
			view.ResetPosition();
		}
	}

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

	/// <summary>
	/// Unity's Destroy runs at the end of the frame, but the list is cleared at once, so positions
	/// for a new build start over at FristTab_Y.
	/// </summary>
	public void destroyEleme(){
		for (int i = 0; i < Elemegroup.Count; i++) {
			Destroy(Elemegroup[i].gameObject);
		}
		Elemegroup.Clear ();
	}

	//临时方法处理左边信息栏
	void SetSpecialElemLeftType(string Type , CommonAnomalyheightEleme Temp_Eleme){
		// A Type that matches no branch leaves both strings empty, which clears the label and the
		// sprite name.
		string lableStr = string.Empty;
		string spriteName = string.Empty;
		//军队容量
		if(Type == "armyType"){
			lableStr = I18N.T("ui_report_9");
			spriteName = "Lvupreward_Armyscale";
		}
		//粮
		if(Type == "res_food"){
			lableStr = I18N.T("donation_101");
			spriteName = "Need_Food";
		}
		//木
		if(Type == "res_wood"){
			lableStr = I18N.T("donation_102");
			spriteName = "Need_Wood";
		}
		//石
		if(Type == "res_stone"){
			lableStr = I18N.T("donation_103");
			spriteName = "Need_Stone";
		}
		//铁
		if(Type == "res_iron"){
			lableStr = I18N.T("donation_104");
			spriteName = "Need_Iron";
		}
		//银
		if(Type == "res_silver"){
			lableStr = I18N.T("donation_105");
			spriteName = "Need_Silver";
		}
		//文化
		if(Type == "res_culture"){
			lableStr = I18N.T("resources_10");
			spriteName = "Item_resources_culture";
		}

		// Only the label is checked, so any tab with a left label also needs leftSp set.
		if(Temp_Eleme.leftTypeLable != null){
			Temp_Eleme.leftTypeLable.text = lableStr;
			Temp_Eleme.leftSp.spriteName = spriteName;
		}
	}
}
