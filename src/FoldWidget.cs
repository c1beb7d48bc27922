/*
 * FoldTabs is a collapsible section: clicking its button shows or hides every collected child and
 * rotates the button, then calls the static De_UpdataItem delegate. Each FoldWidget adds its
 * UpdataItem to that delegate in Awake, so one click lays out all live widgets again. UpdataItem
 * numbers the tabs, collects their non-"Tab" children and places each tab under the one before it.
 */
using UnityEngine;
using System.Collections.Generic;

public class FoldTabs :MonoBehaviour{

	//attribute value
	#region create
	[HideInInspector]
	public int TabID = 0;
	/// <summary>
	/// Counts every child except one, taken to be the tab header.
	/// </summary>
	[HideInInspector]
	public int ChildNum = 0;
	#endregion

	//component
	public GameObject UpDownButton;

	//储存分类tab
	[HideInInspector]
	public List<GameObject> SelfElementGroup = new List<GameObject>();
	//当前是否展开
	[HideInInspector]
	public bool IsUnfold = true;

	//function
	void Awake(){
		UIEventListener.Get (UpDownButton).onClick = UpDownButtonFunc;
	}

	private void UpDownButtonFunc (GameObject ob)
	{
		//突出坐标系的变化趋势，这里的 -90 就代表向下翻 
		if(IsUnfold){
			// Folding sets rotation 0 and unfolding sets -90, so the arrow points down while the
			// section is open.
			UpDownButton.transform.localRotation = Quaternion.Euler (0, 0, 0);
			foreach(GameObject go in SelfElementGroup){
				go.SetActive(false);
			}
			
		}
		else{
			UpDownButton.transform.localRotation = Quaternion.Euler (0, 0, -90);
			foreach(GameObject go in SelfElementGroup){
				go.SetActive(true);
			}
		}
		IsUnfold = !IsUnfold;
		
		// The delegate is null, and this call throws, unless some FoldWidget has run Awake and is
		// still alive.
		FoldWidget.De_UpdataItem();
	}

}

public class FoldWidget :MonoBehaviour{

	//inspector value
	public float FristTab_Y = 0;
	public int TabWide;
	public int ElementWide;


	public List<FoldTabs> TabGroup = new List<FoldTabs>();
	public Transform TabGridParent;

	#region Mono
	void Awake(){
		// De_UpdataItem is static, so it outlives this object; OnDestroy removes the handler so
		// the delegate keeps no reference to a destroyed widget.
		De_UpdataItem += UpdataItem;
	}

	public void OnDestroy(){
		De_UpdataItem -= UpdataItem;
	}
	#endregion

	//function
	private void UpdataItem(){
		for (int i = 0 ; i < TabGroup.Count ; i++){
			TabGroup[i].TabID = i;
			TabGroup[i].ChildNum = TabGroup[i].gameObject.transform.childCount - 1;
			foreach(Transform t_tr in TabGroup[i].transform){
				if(t_tr.name != "Tab"){
					TabGroup[i].SelfElementGroup.Add(t_tr.gameObject);
				}
			}
			DefaultInst(i);
		}
	}


	/// <summary>
	/// Tab 0 keeps its position. Example: the previous tab at y 0, TabWide 60, ElementWide 40 and 3
	/// shown children gives y = -(60 + 120) = -180, and a folded previous tab gives -60. Tabs are
	/// placed in index order, so each tab reads the previous tab's position that was just set.
	/// </summary>
	private void DefaultInst(int Index){
		if (Index > 0) {
			int CurrentShowElementNum = 0;
			if(TabGroup[Index - 1].IsUnfold){
				CurrentShowElementNum = TabGroup[Index - 1].ChildNum; 
			}else{
				CurrentShowElementNum = 0;
			}
			
			float currenty = TabGroup[Index - 1].transform.localPosition.y;
			
			float y = currenty - (TabWide + (ElementWide * CurrentShowElementNum));
			
			TabGroup[Index].transform.localPosition = new Vector3(0,y,0);
		}
	}


	public delegate void UpdataItemDelegate();
	public static UpdataItemDelegate De_UpdataItem;
}
