/*
 * Stacks fold tabs vertically. Each instance subscribes UpdataItem to the static De_UpdataItem
 * delegate, so any tab toggle relays every live widget. Tabs are visited in list order, and each
 * is placed below the one before it.
 */
using UnityEngine;
using System.Collections.Generic;

public class AFoldWidget : MonoBehaviour
{
    public List<AFoldTabs> TabGroup=new List<AFoldTabs>();
	public float FristTab_Y;
    public int TabWide;
	public int ElementWide;
	public Transform TabGridParent;
	public delegate void UpdataItemDelegate();
	public static UpdataItemDelegate De_UpdataItem;

	void Awake()
	{
		TabGridParent=transform;
		De_UpdataItem+=UpdataItem;
	}

	public void OnDestroy()
	{
		De_UpdataItem-=UpdataItem;
	}

	void UpdataItem()
	{
		for(int i=0;i<TabGroup.Count;i++)
		{
			TabGroup[i].TabID=i;
			TabGroup[i].ChildNum=TabGroup[i].gameObject.transform.childCount-1;
			
			foreach(Transform j in TabGroup[i].transform)
			{
			
				if(j.name!="Tab" && !TabGroup[i].SelfElementGroup.Contains(j.gameObject))
					TabGroup[i].SelfElementGroup.Add(j.gameObject);			
			}

			DefaultInst(i);
		}
	}

	void DefaultInst(int Index)
	{
		if(Index>0)
		{
			int OtherTabChildNum;
	
			if(TabGroup[Index-1].IsUnfold)
			{
				OtherTabChildNum=TabGroup[Index-1].ChildNum;
			}
			else
			{
				OtherTabChildNum=0;
			}

			float temp_F=TabGroup[Index-1].transform.localPosition.y;

			// New y is the previous tab's y minus its header, plus its elements when it is
			// unfolded. With y 0, TabWide 60, ElementWide 50 and three open children, the result
			// is -210. Tab 0 keeps its position.
			float result= temp_F-(TabWide+ElementWide*OtherTabChildNum);

			TabGroup[Index].transform.localPosition=new Vector3(0f,result,0f);
		}
	}
}	
