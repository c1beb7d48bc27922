/*
 * Asks how many of the current bag item to use, then sends a use request. The item id and the
 * amount owned come from ItemMgr, not from m_Data. After binding its widgets, OnInit links the
 * slider and the number field through handlers that keep CurSelectCount between 1 and MaxCount and
 * mirror it into both controls. Any item-update notification closes the window.
 */
using UnityEngine;
using System.Collections.Generic;
public class UIUseItemPop : UIBase
{
    private GameObject ClosePart = null;
    private UILabel InfoShow = null;

    private UISlider m_Slider = null;
    private UIInput m_Input = null;
    private UILabel CourentHaveCountShow = null;
    private UIUseMultiItem m_UIUseMultiItem = null;

    /// <summary>
    /// The quantity that will be sent with the use request. It starts at 0 and is set by the
    /// buttons, the slider or the input.
    /// </summary>
    private int CurSelectCount = 0;

    private GameObject UseButton = null;

    /// <summary>
    /// The amount of the item the player owns, read once in OnInit. It is the upper bound for every
    /// control.
    /// </summary>
    private int MaxCount = 0;
    private GameObject AddButotn = null;
    private GameObject SubtractButton = null;

    private UILabel butotnLable = null;

	private int Temp_maxValue = 0;

	private readonly string UIAssetName = "Pop_props";

	public UIUseItemPop() { }

	public override void Open(UIData uidata, object data = null)
	{
		base.Open(uidata, data);
		AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
	}

	protected override void onLoadRes(List<GameObject> gos)
	{
		base.onLoadRes(gos);
	}

	protected override void addEventListener()
	{
		EventSysteam.NotifyItemUpdata += NotifyItemUpdataFunc;
	}
	protected override void fillContent()
	{
		OnInit();
	}
	protected override void handleLanguage()
	{
	}

	protected override void removeEventListener()
	{
		EventSysteam.NotifyItemUpdata -= NotifyItemUpdataFunc;
	}
	protected override void afterFillContent()
	{

	}
	public override void Dispose()
	{
		base.Dispose();
	}
     

    void OnInit()
    {
        BindObject();

        UIEventListener.Get(AddButotn).onClick = AddButotnFunc;
        UIEventListener.Get(SubtractButton).onClick = SubtractButtonFunc;
        UIEventListener.Get(UseButton).onClick = UseButtonFunc;
        UIEventListener.Get(ClosePart).onClick = ClosePartFunc;

        // NGUI finds these handlers by method name and passes the slider and the input as the two
        // parameters, so renaming OnSliderChange or OnInputChange breaks the binding.
        EventDelegate eventDelegate = new EventDelegate(this, "OnSliderChange");
        eventDelegate.parameters[0] = new EventDelegate.Parameter(m_Slider);
        eventDelegate.parameters[1] = new EventDelegate.Parameter(m_Input);
        m_Slider.onChange.Add(eventDelegate);

        eventDelegate = new EventDelegate(this, "OnInputChange");
        eventDelegate.parameters[0] = new EventDelegate.Parameter(m_Slider);
        eventDelegate.parameters[1] = new EventDelegate.Parameter(m_Input);
        m_Input.onChange.Add(eventDelegate);

		butotnLable.text = I18N.T("item_info_8");
        // The field starts at the full amount owned.
        MaxCount = (int)ItemMgr.Instance.CurrentItemCount;
        m_Input.value = (MaxCount).ToString();
		// Produces text such as "/25" beside the input, showing the owned total.
		string tmpStr = string.Format("{0}{1}","/",MaxCount);
        CourentHaveCountShow.text = tmpStr;

		string tmp2 = I18N.T("item_use");
		// Fills the item's translated name into the localised "item_use" format string.
		string tmp3 = ConfigMgr.Instance.getTable("item_bag")[ItemMgr.Instance.CurrentUesItemID.ToString()]["key_name"];
        tmp3 = I18N.T(tmp3);
		string tmp4 = string.Format(tmp2, tmp3);
        InfoShow.text = tmp4;
    }

    void BindObject()
    {
        ClosePart = this.getElement<Transform>("BG").gameObject;

        InfoShow = this.getElement<UILabel>("pop/Item_Info");


        m_Slider = this.getElement<UISlider>("pop/SliderGroup/SliderPart/Slider");
        m_Input = this.getElement<UIInput>("pop/SliderGroup/InputPart/Input");
        CourentHaveCountShow = this.getElement<UILabel>("pop/SliderGroup/InputPart/Label");

        UseButton = this.getElement<Transform>("pop/Button").gameObject;
        AddButotn = this.getElement<Transform>("pop/SliderGroup/SliderPart/add_sp_b").gameObject;
        SubtractButton = this.getElement<Transform>("pop/SliderGroup/SliderPart/add_sp_a").gameObject;
        butotnLable = this.getElement<UILabel>("pop/Button/Label");
    }

    /// <summary>
    /// Adds one up to MaxCount. Only the input is written here, so the slider follows only if the
    /// input's change handler runs.
    /// </summary>
    void AddButotnFunc(GameObject ob)
    {
        if (CurSelectCount < MaxCount)
        {
            CurSelectCount += 1;
            m_Input.value = CurSelectCount.ToString();
        }
    }

    /// <summary>
    /// Lowers the count by one, never below 1.
    /// </summary>
    void SubtractButtonFunc(GameObject ob)
    {
        if (CurSelectCount > 1)
        {
            CurSelectCount -= 1;
            m_Input.value = CurSelectCount.ToString();
        }
    }

    /// <summary>
    /// Unsubscribes again when the object is destroyed. Removing a handler that is not attached
    /// leaves the delegate unchanged, so this is harmless after removeEventListener.
    /// </summary>
    public void OnDestroy()
    {
        EventSysteam.NotifyItemUpdata -= NotifyItemUpdataFunc;
    }

    void NotifyItemUpdataFunc(uint ItemID, uint CurCount)
    {
        Close();
    }

    void OnSliderChange(UISlider slider, UIInput input)
    {
		Temp_maxValue = MaxCount;

        
		// Scales the slider position by the owned count, for example 0.5 with 10 owned gives 5.
		CurSelectCount = UIUsefulTool.ConvertFloatToInt(slider.value * Temp_maxValue);

		// Writes the count back unless the field is empty while the player is typing in it. This
		// keeps a field the user has cleared from being refilled under the cursor. A result of 0
		// becomes 1.
		if (input.value != string.Empty || (input.isSelected == false && input.value == string.Empty))
		{
			if(CurSelectCount == 0)
			{
				CurSelectCount =  1;
			}
			input.value = CurSelectCount.ToString();
		}
	}


	/// <summary>
	/// Nothing happens while the field is empty. Otherwise the count is clamped into 1..MaxCount
	/// and written back to both controls, for example 8 with 5 owned becomes 5 with the slider at
	/// 1.0, and 0 becomes 1 with the slider at 0.2.
	/// </summary>
	void OnInputChange(UISlider slider, UIInput input)
	{
		Temp_maxValue = MaxCount;
		if (input.value != string.Empty)
		{
			CurSelectCount = int.Parse(input.value);
			
			if (CurSelectCount == 0)
			{
				CurSelectCount = 1;
			}
			if (CurSelectCount >= MaxCount)
			{
				CurSelectCount = MaxCount;
			}
			
			m_Input.value = CurSelectCount.ToString();
			slider.value = (float)CurSelectCount / Temp_maxValue;
		}
	}



    /// <summary>
    /// The use request is sent only if AttainItemLv allows the current item. Otherwise a localised
    /// error dialog is shown.
    /// </summary>
    void UseButtonFunc(GameObject ob)
    {
        //一定要有官衔
        if (ItemMgr.Instance.AttainItemLv(ItemMgr.Instance.CurrentUesItemID) == true)
        {
            ItemMgr.Instance.UseItem_Request(ItemMgr.Instance.CurrentUesItemID, (uint)CurSelectCount, "{}");
            // Disables the button's collider so the request cannot be sent twice. The window
            // closes once the item-update notification arrives.
            UseButton.transform.collider.enabled = false;
        }
        else
        {
			UIMgr.Instance.PopupDialog(null,I18N.T("alliance_administration_11_1"),I18N.T("research_16"),string.Format(I18N.T("prompt_info_48"),I18N.T("item_error_001")));
        }
    }

    void ClosePartFunc(GameObject ob)
    {
        Close();
    }
}
