/*
 * Popup for combining treasure map items. The item id passed to Open comes from m_Data, and the
 * item_treasure_map need column gives how many items one combine uses. The bag count limits how
 * many combines are possible. OnInit fills the name, description and icon from item_bag, then
 * links the input box and slider so each updates the other through itemCount. The use button
 * requests itemCount times the need and closes the popup.
 */
using UnityEngine;

public class UISynthesisMapPop : UIBase {
    readonly string UIAssetName = "Synthesis_mapPOP";
    private UISlider slider;
    private UIInput input;
    private UIButton usreItem;
    uint synthesis;
    /// <summary>
    /// Items consumed by one combine, from the need column.
    /// </summary>
    private uint minMultiple;
    private uint curNum; 
    /// <summary>
    /// Number of whole combines the bag count allows.
    /// </summary>
    int maxMultiple;
    /// <summary>
    /// Chosen number of combines, shared by the input, slider and use button handlers.
    /// </summary>
    int itemCount;

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(System.Collections.Generic.List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {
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
        synthesis = (uint)m_Data;
        minMultiple = uint.Parse(ConfigMgr.Instance.getValue(synthesis, "need", "item_treasure_map"));
        curNum= ItemMgr.Instance.GetHaveCountByItemID_Bag(synthesis);

        Transform bg = getElement<Transform>("Bg-black");
        UIEventListener.Get(bg.gameObject).onClick = (GameObject go) => 
        {
            this.Close();
        };

        var top_title = getElement<UILabel>("Top_Title");
        top_title.text = I18N.T("forge_special_9");
        UILabel name = getElement<UILabel>("Top_info/Lbl_name");
        name.text = I18N.T(ConfigMgr.Instance.getValue(synthesis, "key_name", "item_bag"));

        UILabel description = getElement<UILabel>("Top_info/Lbl_zuoyong");
        description.text = I18N.T(ConfigMgr.Instance.getValue(synthesis, "key_description", "item_bag"));

        UISprite icons = getElement<UISprite>("Top_info/Icon");
        icons.spriteName = ConfigMgr.Instance.getValue(synthesis, "icon", "item_bag");

        usreItem = getElement<UIButton>("Btn_Employing");
        slider = getElement<UISlider>("Mid_info/Bar");
        input = getElement<UIInput>("Mid_info/Input");

        //按钮
        UILabel btn_lb = getElement<UILabel>("Btn_Employing/Lbl");
        btn_lb.text = I18N.T("forge_special_10");

        //按钮状态
        usreItem.isEnabled = curNum >= minMultiple;
        //最大合成次数
        maxMultiple = Mathf.FloorToInt(curNum * 1.0f / minMultiple);

        //输入框
        DisposeInput();
        //按条
        DisposeSlider();

        if (curNum >= minMultiple) 
        {
            // Both handlers are already registered, so this assignment goes through the input
            // handler and starts at one combine; otherwise itemCount stays 0.
            input.value = "1";
        }

        //请求使用物品
        usreItem.onClick.Add(new EventDelegate(() => 
        {
            // The quantity sent is combines times need, e.g. 2 combines at 3 each requests 6
            // items.
            ItemMgr.Instance.UseItem_Request(synthesis, (uint)itemCount * minMultiple, "{}");
            this.Close();
        }));
    }

    //拖动
    private void DisposeSlider()
    {
        slider.onChange.Add(new EventDelegate(() => 
        {
            // With no affordable combine the slider is pinned at 0 and itemCount is left
            // unchanged.
            if (maxMultiple <= 0) 
            {
                slider.value = 0f;
                return;
            }
            // A slider value of 0.6 with a maximum of 2 floors to 1. Writing the input then sets
            // the slider to 1 / 2 = 0.5, so the slider snaps to whole steps.
            itemCount = Mathf.FloorToInt(slider.value * maxMultiple);
            input.value = itemCount.ToString();
        }));
    }

    //输入框
    private void DisposeInput()
    {
        input.onChange.Add(new EventDelegate(() => 
        {
            // An emptied box counts as 0.
            if (string.IsNullOrEmpty(input.value)) 
            {
                input.value = "0";
            }
            itemCount = int.Parse(input.value);
            // Typed counts above the maximum are clamped and written back to the box.
            if (itemCount > maxMultiple) 
            {
                itemCount = maxMultiple;
                input.value = itemCount.ToString();
            }
            // Maps the count to a 0 to 1 slider position, e.g. 1 of 2 gives 0.5.
            slider.value = itemCount * 1.0f / maxMultiple; 
        }));
    }
}
