/*
 * Shows the confirmation dialog for swapping a hero skill, which consumes item 14201.
 * SetUI_TopInfoShow and SetUI_BottopmInfoShow fill the view. The bottom fill offers confirm when
 * the bag holds at least one of the item and buy otherwise. Confirm and buy both send the hero id,
 * skill slot and chosen skill id from HeroMgr as JSON through ItemMgr, then move the panel off
 * screen. Cancel raises HeroSkillChangeSure with false.
 */
using System.Collections;

using UnityEngine;
using LitJson;


public class HeroSkillChangeSureUI : MonoBehaviour
{
	public UILabel TopTitle;
	public UILabel CancleLable;
	public UILabel SureLable;
	public UILabel BuyLable;
	public UILabel PriceLable;
	public UISprite TopIconLeft;
	public UILabel TopLableLeft;
	public UISprite TopIconRight;
	public UILabel TopLableRight;
	public UISprite BottomIcon;
	public UILabel ItemName;
	public UILabel haveCount;
	public UILabel ItemInfo;

	public UILabel Label_bg;

	public GameObject CancleButton;
	public GameObject SureButton;
	public GameObject closeBG;

	public GameObject BuyButton;

	public void SetButtonEvent ()
	{
		UIEventListener.Get (CancleButton).onClick = CancleButtonFunc;
		UIEventListener.Get (SureButton).onClick = SureButtonFunc;
		UIEventListener.Get (closeBG).onClick = CancleButtonFunc;
		UIEventListener.Get (BuyButton).onClick = BuyButtonFunc;
	}
	
	private void CancleButtonFunc (GameObject ob)
	{
		EventSysteam.RaiseHeroSkillChangeSure (false);
	}
	
	/// <summary>
	/// Packs CurrentHeroID, CurSend_SkillPos and changeSelectSkillID into a Hashtable and
	/// serializes it with LitJson. It then asks ItemMgr to use one 14201 item with that payload.
	/// </summary>
	private void SureButtonFunc (GameObject ob)
	{
		Debug.LogError ("发送切换消息!");
		string jsonStr = string.Empty;
		Hashtable heroids_Hash = new Hashtable ();
		heroids_Hash.Add ("hero_id", HeroMgr.Instance.CurrentHeroID);
		heroids_Hash.Add ("skill_pos", HeroMgr.Instance.CurSend_SkillPos);
		heroids_Hash.Add ("skill_id", HeroMgr.Instance.changeSelectSkillID);
		
		jsonStr = JsonMapper.ToJson (heroids_Hash);
		
		//注意这里要写死! ! ! 14201  
		ItemMgr.Instance.UseItem_Request (14201, 1, jsonStr);
		gameObject.transform.localPosition = new Vector3 (0, -1500, 0);
	}

	/// <summary>
	/// Sends the same payload as confirm, but through buyitem_use_Request instead of
	/// UseItem_Request, for when the bag has none of the item.
	/// </summary>
	private void BuyButtonFunc (GameObject ob)
	{		
		string jsonStr = string.Empty;
		
		Hashtable heroids_Hash = new Hashtable ();
		heroids_Hash.Add ("hero_id", HeroMgr.Instance.CurrentHeroID);
		heroids_Hash.Add ("skill_pos", HeroMgr.Instance.CurSend_SkillPos);
		heroids_Hash.Add ("skill_id", HeroMgr.Instance.changeSelectSkillID);
		
		jsonStr = JsonMapper.ToJson (heroids_Hash);
		
		ItemMgr.Instance.buyitem_use_Request (1, 14201, 1, jsonStr);	
		gameObject.transform.localPosition = new Vector3 (0, -1500, 0);
	}
	

	/// <summary>
	/// Fills the top row with the icons and labels given by the caller.
	/// </summary>
	public void SetUI_TopInfoShow (string leftIcon, string leftLable, string rightIcon, string rightLable)
	{
		//UI 的信息
		TopIconLeft.spriteName = leftIcon;
		TopLableLeft.text = leftLable;
		TopIconRight.spriteName = rightIcon;
		TopLableRight.text = rightLable;
	}


	public void SetUI_BottopmInfoShow ()
	{
		BottomIcon.spriteName = ConfigMgr.Instance.getTable ("item_bag") [14201.ToString ()] ["icon"];
		
		if (ItemMgr.Instance.Itempricegold.ContainsKey ("14201")) {
			// The price is shown with thousands separators, and only when a gold price is known
			// for 14201; otherwise the label keeps its previous text.
			PriceLable.text = StringExtend.ToPermil (ItemMgr.Instance.Itempricegold ["14201"]);
		}
		string tname = ConfigMgr.Instance.getTable ("item_bag") [14201.ToString ()] ["key_name"];
		tname = I18N.T (tname);
		ItemName.text = tname;
		
		uint tcount = ItemMgr.Instance.GetHaveCountByItemID_Bag (14201);
		haveCount.text = tcount.ToString ();
		
		// A count of zero swaps confirm out for buy, so exactly one of the two buttons is active.
		if (tcount > 0) {
			SureButton.SetActive (true);
			BuyButton.SetActive (false);
		} else {
			SureButton.SetActive (false);
			BuyButton.SetActive (true);
		}
		
		string info = ConfigMgr.Instance.getTable ("item_bag") [14201.ToString ()] ["key_description"];
		info = I18N.T (info);
		ItemInfo.text = info;
	}
}
