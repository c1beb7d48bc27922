/*
 * Drives one tab panel: it clones an AhPropertyItem into a UIGrid for each key/value pair, formats
 * whole-number values with group separators, and records the item count. SetElemeBGWidth then
 * stretches the background to fit that count and stores NextElemePosY, which the widget reads to
 * stack tabs. Because the background size depends on m_ItemCount, a creation method must run
 * before SetElemeBGWidth.
 */
using UnityEngine;
using System.Collections.Generic;

public class CommonAnomalyheightEleme : MonoBehaviour {

	/// <summary>
	/// Height of one item row, used both for the template's item count and for the real item count
	/// when sizing the background.
	/// </summary>
	public int UIGrid_CellHeight = 0;
	//背景距离顶部的间隙大小
	public int ElemeTopHeight = 0;
	//原始ui属性栏中item的个数
	//开放后会有不同
	public int ModelUIm_ItemCount = 0;
	//模版
	public AhPropertyItem m_Item;
	//挂载节点
	public UIGrid Item_Parent;
	//背景sprite
	public UISprite ElemeBG;
	public GameObject Button;
	//显示左边的类型属性
	public GameObject LeftType;
	public string TypeStr;
	//顶部Tab的操作列表标题
	public UILabel TitleType;

	//tab的EleMeBg的PosY：GameObject.localPosition.
	//tab的TitleLabelColor：GameObject.GetComponent<UILabel>().color;
	//左边类型需要的数据：数量  图片
	public UILabel leftTypeLable;
	public UISprite leftSp;

	[HideInInspector]
	//属性item个数
	public int m_ItemCount = 0;
	//下一个tab距离的Y坐标
	[HideInInspector]
	public int NextElemePosY = 0;
	//tabid
	[HideInInspector]
	public int Self_TabID = -1;

	public void StartCreatItem(Dictionary<string , string> InfoGroup){
		m_ItemCount = InfoGroup.Count;
		foreach(KeyValuePair<string,string> t_info in InfoGroup){
			//实例化一个item
			GameObject t_ob = GameObject.Instantiate(m_Item.gameObject) as GameObject;
			t_ob.transform.parent = Item_Parent.transform;
			t_ob.transform.localScale = Vector3.one;
			//位置按grid走
			t_ob.transform.localPosition = Vector3.zero;
			int vluse;
			string value = t_info.Value;
			// Only whole-number text is reformatted; "N0" adds group separators for the current
			// culture (12345 becomes "12,345" in English), while "1.5" or other text is shown as
			// is.
			if(int.TryParse(t_info.Value , out vluse)){
				value = vluse.ToString("N0");
			}
			// With a separate value label, the translated name and the value go to two labels;
			// otherwise one label shows "name：value", using a full-width colon.
			if(t_ob.GetComponent<AhPropertyItem>().valueLable != null){
				t_ob.GetComponent<AhPropertyItem>().valueLable.text = string.Format("{0}：",I18N.T(t_info.Key));
				t_ob.GetComponent<AhPropertyItem>().TitleInfoLable.text = value;
			}else{
				t_ob.GetComponent<AhPropertyItem>().TitleInfoLable.text = string.Format("{0}：{1}",I18N.T(t_info.Key),value);
			}
		}
		//刷新不重排，code刷新item！！！
		Item_Parent.Reposition();
	}

	public void SpStartCreatItem(Dictionary<string , string> InfoGroup){
		m_ItemCount = InfoGroup.Count;
		foreach(KeyValuePair<string,string> t_info in InfoGroup){
			//实例化一个item
			GameObject t_ob = GameObject.Instantiate(m_Item.gameObject) as GameObject;
			t_ob.transform.parent = Item_Parent.transform;
			t_ob.transform.localScale = Vector3.one;
			//位置按grid走
			t_ob.transform.localPosition = Vector3.zero;
			// The last character of the key is dropped before translation, so "res_food1" becomes
			// "res_food"; an empty key makes Substring throw.
			string key = t_info.Key.Substring (0 , t_info.Key.Length - 1);
			int vluse;
			string value = t_info.Value;
			if(int.TryParse(t_info.Value , out vluse)){
				value = vluse.ToString("N0");
			}
			if(t_ob.GetComponent<AhPropertyItem>().valueLable != null){
				t_ob.GetComponent<AhPropertyItem>().valueLable.text = string.Format("{0}：",I18N.T(key));
				t_ob.GetComponent<AhPropertyItem>().TitleInfoLable.text = value;
			}else{
				t_ob.GetComponent<AhPropertyItem>().TitleInfoLable.text = string.Format("{0}：{1}",I18N.T(key),value);
			}
		}
		//刷新不重排，code刷新item！！！
		Item_Parent.repositionNow = true;
	}

	/// <summary>
	/// 背景增长
	/// </summary>
	public void SetElemeBGWidth(){
		// Despite its name, this holds the template background's current height. Example: template
		// height 300, cell 50, ModelUIm_ItemCount 4 gives 100 of fixed padding; 6 items give 300 +
		// 100 = 400, and with ElemeTopHeight 20 NextElemePosY becomes 420. The padding is taken
		// from the current height, so this expects the template height and is called once per tab.
		int ModelItemCount = ElemeBG.height;
		//计算出差值
		int t_y = UIGrid_CellHeight * ModelUIm_ItemCount;
		//计算出当前背景高度
		int currentSize = UIGrid_CellHeight * m_ItemCount;
		//设置背景高度
		ElemeBG.height = currentSize + (ModelItemCount - t_y);

		//背景和item需要的间隔
		NextElemePosY = ElemeBG.height + ElemeTopHeight;

		//跳转界面按钮
		if(Button != null){
			// Enabling the anchors lets the button and the left type panel move to their anchor
			// targets after the resize.
			Button.GetComponent<UIAnchor>().enabled = true;
		}

		//左边属性类型
		if(LeftType != null){
			LeftType.GetComponent<UIAnchor>().enabled = true;
		}
	}
}
