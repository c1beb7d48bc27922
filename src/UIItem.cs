/*
 * A Unity list cell for one item: Awake wires its use, info and buy buttons and subscribes to
 * item-count updates and reconnect events, and OnDestroy removes both subscriptions. Use and buy
 * clicks check the item level through ItemMgr and then send a request, first showing a
 * confirmation dialog when TipInfo is set. The dialog callbacks repeat the level check before
 * sending. A count update for this cell's item refreshes the label, or at zero either destroys the
 * cell or turns it into a buy-and-use button. Some clicks disable a button collider, and a count
 * update or a reconnect re-enables it.
 */
using UnityEngine;

public class UIItem : MonoBehaviour
{
	public uint ItemID;
	public uint IS_multiUse;
	public uint ItemCount;
	
	public uint m_ItemType;

	public GameObject UseButton;
	public GameObject InfoButton;
	public GameObject BuyButton;

	public uint IsCanByInShoe;
	public uint IsButtonChangeTypeMark;

	public uint IsBuyAndUse;//0 买，1 买并使用


	public UILabel ButtonLableShow;
	public UILabel BuyButtonLableShow;
	public UILabel Num_bg;
	public UILabel NameLable;
	public UILabel InfoLable;

	public UILabel Num;

	public UILabel pricegold;
	public UISprite Icon;
	public UISprite Side;
	public string param = "{}";
	
	public string TipInfo = string.Empty;
	
	void Awake()
	{
		// ConnectLogic is the handler; it re-enables both button colliders after a reconnect.
		EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_ReConnectSucceed,ConnectLogic);

		UIEventListener.Get (UseButton).onClick = UseButtonFunc;
		UIEventListener.Get (InfoButton).onClick = InfoButtonFunc;
		UIEventListener.Get (BuyButton).onClick = BuyButtonFunc;
		EventSysteam.NotifyItemUpdata += NotifyItemUpdataFunc;
		ButtonLableShow.text = I18N.T("item_info_8");
		BuyButtonLableShow.text = I18N.T("btn_buyandsue");
		Num_bg.text = I18N.T("army_details_9");
	}

	public void SetBuyLable()
	{
		BuyButtonLableShow.text = I18N.T("btn_city_21");
	}

	public void OnDestroy()
	{
		EventSysteam.RaiseNotifyItemUpdata ();
		EventSysteam.NotifyItemUpdata -= NotifyItemUpdataFunc;
		EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_ReConnectSucceed,ConnectLogic);
	}
	/// <summary>
	/// Updates for other item IDs are ignored. A nonzero count only refreshes the label and
	/// ItemCount.
	/// </summary>
	void NotifyItemUpdataFunc(uint m_Itemid , uint Curcount)
	{
		if (m_Itemid == ItemID)
		{
			if (Curcount != 0)
			{
				Num.text = Curcount.ToString();
				ItemCount = Curcount;
			}
			else
			{
				if (IsButtonChangeTypeMark == 0)
				{
					// The parent grid is fetched before DestroyImmediate, because the transform is
					// gone afterwards; Reposition then closes the gap the removed cell leaves.
					UIGrid  mygrid = gameObject.transform.parent.GetComponent<UIGrid> ();
					DestroyImmediate(gameObject);
					mygrid.Reposition();
				}
				else if(IsButtonChangeTypeMark == 1)
				{
					if (IsCanByInShoe == 0)
					{
						UIGrid  mygrid = gameObject.transform.parent.GetComponent<UIGrid> ();
						DestroyImmediate(gameObject);
						mygrid.Reposition();
					}
					else if (IsCanByInShoe == 1)
					{
						// The cell stays in the list as a buy-and-use entry with count 0, so a
						// later buy click takes the buy-and-use path.
						IsBuyAndUse = 1;
						UseButton.SetActive(false);
						BuyButton.SetActive(true);
						Num.text = "0";
						ItemCount =0;
					}
					else
					{
						Debug.LogError ("IsCanByInShoe="+IsCanByInShoe);
					}
				}
				else
				{
					Debug.LogError("IsButtonChangeTypeMark="+IsButtonChangeTypeMark);
				}
			}

			// The colliders are re-enabled here because use and buy clicks disable them while a
			// request is pending.
			if(UseButton)
			{
				UseButton.transform.collider.enabled = true;
				BuyButton.transform.collider.enabled = true;
			}
		}
	}

	private string itemFunType;
	void InfoButtonFunc(GameObject ob)
	{

	}

	/// <summary>
	/// A ret of 1 sends the use request. The level is checked again because time may pass while the
	/// dialog is open.
	/// </summary>
	void UseButtonOnCallback(int ret)
	{
		if (ret == 1)
		{
			if (ItemMgr.Instance.AttainItemLv(ItemID))
			{
				if (param == "{}")
				{
					ItemMgr.Instance.UseItem_Request(ItemID,1);
				}
				else
				{
					ItemMgr.Instance.UseItem_Request(ItemID,1 ,param);
				}
			}
			else
			{
				UIMgr.Instance.PopupDialog(null, new string[] {I18N.T("alliance_administration_11_1"), I18N.T("research_16"),
					string.Format(I18N.T("prompt_info_48") ,  I18N.T("item_error_001"))});
			}	
		}
	}

	void UseButtonFunc(GameObject ob)
	{
		itemFunType = ConfigMgr.Instance.getValue(ItemID, "funtype", "item_bag");

		// Example: with IS_multiUse 1 and a count of 3 or more, the ID and count are stored in
		// ItemMgr and the multi-use UI opens instead of a single use. Items whose funtype starts
		// with change_player_name skip this path.
		if (IS_multiUse == 1 && ItemID !=0 && ItemCount >=3 && !itemFunType.StartsWith ("change_player_name"))
		{
				
			ItemMgr.Instance.CurrentUesItemID = ItemID;
			ItemMgr.Instance.CurrentItemCount = ItemCount;
				EventSysteam.Raise_OpenMultiUI();
				return;
		}

		if (ItemID != 0 )
		{
			if(ItemMgr.Instance.AttainItemLv(ItemID))
			{
				if(ItemID == 12001)
				{
					EventSysteam.Raise_Open_ReName();
					
					return;
				}

				// Only an empty TipInfo sends the request at once. Otherwise the confirmation
				// dialog runs and UseButtonOnCallback sends it.
				if(TipInfo == string.Empty)
				{
					if (param == "{}")
					{
						// This blocks repeat clicks until a count update or a reconnect re-enables
						// the collider.
						UseButton.transform.collider.enabled = false;
						ItemMgr.Instance.UseItem_Request(ItemID,1);
					}
					else
					{
						UseButton.transform.collider.enabled = false;
						ItemMgr.Instance.UseItem_Request(ItemID,1 ,param);
					}
				}
				else
				{
					UIMgr.Instance.PopupDialog (UseButtonOnCallback, new string[] { I18N.T ("world_info_9"), I18N.T ("research_17"), I18N.T ("research_16") , TipInfo
					});
				}
			}
			else
			{
				UIMgr.Instance.PopupDialog(null, new string[] {I18N.T("alliance_administration_11_1"), I18N.T("research_16"),
					string.Format(I18N.T("prompt_info_48") ,  I18N.T("item_error_001"))});
			}
		}
		else
		{
			Debug.LogError("ItemID="+ItemID);
		}
	}

	void BuyButtonOnCallback(int ret)
	{
		if (ret == 1)
		{
			if(ItemMgr.Instance.AttainItemLv(ItemID))
			{
				ItemMgr.Instance.buyitem_use_Request(1,ItemID,1,param);
			}
			else
			{
				UIMgr.Instance.PopupDialog(null, new string[] {I18N.T("alliance_administration_11_1"), I18N.T("research_16"),
					string.Format(I18N.T("prompt_info_48") ,  I18N.T("item_error_001"))});
			}
		}
	}

	void BuyButtonFunc(GameObject ob)
	{
		if (ItemID != 0)
		{
			// These are two separate checks. A value other than 0 or 1 sends nothing.
			if(IsBuyAndUse ==0)
			{
				ItemMgr.Instance.BuyItem_Request(1,ItemID,1);
				BuyButton.transform.collider.enabled = false ;
			}
				
			if(IsBuyAndUse ==1)
			{
				if(TipInfo == string.Empty)
				{
					if(ItemMgr.Instance.AttainItemLv(ItemID))
					{
						ItemMgr.Instance.buyitem_use_Request(1,ItemID,1,param);
					}
					else
					{
						UIMgr.Instance.PopupDialog(null, new string[] {I18N.T("alliance_administration_11_1"), I18N.T("research_16"),
							string.Format(I18N.T("prompt_info_48") ,  I18N.T("item_error_001"))});
					}	
				}
				else
				{	
					UIMgr.Instance.PopupDialog (BuyButtonOnCallback, new string[] { I18N.T ("world_info_9"), I18N.T ("research_17"), I18N.T ("research_16") , TipInfo
					});
				}
		}
	}
		else
		{
			Debug.LogError("ItemID No assignment");
		}
		
	}

	void Start()
	{
		// Types are applied only while both buttons are active. Type 1 hides info, type 2 hides
		// both, type 3 hides use, and any other value changes nothing.
		if (m_ItemType != 0 && UseButton.activeSelf && InfoButton.activeSelf)
		{
			if (m_ItemType == 1)
			{
				InfoButton.SetActive(false);
			}
			else if (m_ItemType == 2)
			{
				UseButton.SetActive(false);
				InfoButton.SetActive(false);
			}
			else if (m_ItemType == 3)
			{
				UseButton.SetActive(false);
			}
		}
	}

	void ConnectLogic(CoreEvent<int> e)
	{
		BuyButton.transform.collider.enabled = true;
		UseButton.transform.collider.enabled = true;
	}
}
