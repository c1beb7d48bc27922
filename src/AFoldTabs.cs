/*
 * Folds and unfolds one tab. The button shows or hides the background and every element in
 * SelfElementGroup, then flips IsUnfold. It then fires the shared AFoldWidget relayout, so the
 * tabs below shift.
 */
using UnityEngine;
using System.Collections.Generic;

public class AFoldTabs : MonoBehaviour
{
    public int TabID; //标签ID
	public int ChildNum; //所附带的物体数量
	public GameObject Sprite_Bg;
	public GameObject  UpDownButton;
	public bool IsUnfold=true;
	public List<GameObject> SelfElementGroup=new List<GameObject>();

	void Awake()
	{
		UIEventListener.Get(UpDownButton).onClick=UpDownButtonFunc;
	}

	void UpDownButtonFunc(GameObject ob)
	{
		if(IsUnfold)
		{
			Sprite_Bg.SetActive(false);
			foreach(GameObject element in SelfElementGroup)
			{
				element.SetActive(false);
			}
		}
		else
		{
			Sprite_Bg.SetActive(true);
			// The background grows 60 per element plus 60 for the tab itself, so three elements
			// give 240.
			Sprite_Bg.GetComponent<UISprite>().height=(int)(60*(SelfElementGroup.Count+1));
			foreach(GameObject element in SelfElementGroup)
			{
				element.SetActive(true);
			}
		}

		IsUnfold=!IsUnfold;
		AFoldWidget.De_UpdataItem();
	}

	public void Init()
	{
		UpDownButtonFunc(gameObject);
	}
}
