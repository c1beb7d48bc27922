/*
 * One language choice in a radio-style list. After SetEvent wires the checkbox, a click broadcasts
 * LagID through EventSysteam. Every subscribed item then stores that ID as the current language
 * and shows its check only if the ID matches its own.
 */
using UnityEngine;

public class AlliLItem : MonoBehaviour 
{
	public int LagID;
	public UISprite flag;
	public UILabel LaName;
	public GameObject checkBox;
	public UISprite checkBoxSp;

	public void SetEvent()
	{
		UIEventListener.Get(checkBox).onClick=checkBoxFunc;
	}

	void checkBoxFunc(GameObject ob)
	{
		EventSysteam.Raises_AllicLangueSet(LagID);
	}


	void Awake()
	{
		EventSysteam.AllicLangueSet+=AllicLangueSetFunc;

			
	}


	public void OnDestroy()
	{
		EventSysteam.AllicLangueSet-=AllicLangueSetFunc;
	}


	void AllicLangueSetFunc(int ID)
	{

		NetMgr.Instance.UINetAlliaceMsg.UserCurSelectLanguageID=ID;

		checkBoxSp.gameObject.SetActive(false);
		if(ID==LagID)
		  {
			checkBoxSp.gameObject.SetActive(true);
		}
	}
	void Start () 
	{
	
	}
	
	void Update () {
	
	}
}
