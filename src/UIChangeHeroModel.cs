/*
 * Lets the player pick a face for the current hero from a scrollable row of icons and previews it
 * as a 3D model. fillContent builds the model and the row, putting the current face first and
 * listing only faces whose VIP requirement the player meets. Arrow and icon clicks all go through
 * ClickItem, which sets curKey and rebuilds the model. The change button opens a popup with
 * curKey, and the static ani is shared with that popup so it can reset the preview animation.
 * ChangeFace events write the new face into the hero info and rebuild the model.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIChangeHeroModel : UIBase
{

    readonly string UIAssetName = "Change_imageUI";
	public  UIChangeHeroModel(){}
    Transform modelParent;
    string Path = "Hero/";
    string modleStr = string.Empty;

    UILabel lblTitle;
    UILabel lblName;

    Transform _grid;
	Transform _item;
    UIScrollView _scroll;
    UILabel lblBtnName;
    UILabel lblPrice;

    int curKey;
    UILabel _gold;
	int _curIndex;
	/// <summary>
	/// Out-of-range values are ignored, so stepping left from 0 or right from the last icon leaves
	/// the index unchanged.
	/// </summary>
	int curIndex
	{
		get
		{
			return _curIndex;
		}
		set
		{
			if (value < 0 || value >= toggles.Count)
				return;
			_curIndex = value;
		}
	}
	GameObject modle;
	Transform btnLeft;
	Transform btnRight;
	Transform btnChange;
	UILabel btnChangeName;
	List<UIToggle> toggles;
    /// <summary>
    /// Static so the popup can reach the preview's Animator. It is cleared whenever the model is
    /// destroyed, on return and on Dispose.
    /// </summary>
    internal static Animator ani;
    protected override void addEventListener()
    {
        EventSysteam.ChangeFace += EventSysteam_ChangeFace;
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_MainMenuRefresh, OnRefresh_MainMenu);
    }

    void EventSysteam_ChangeFace(int faceID)
    {
        HeroMgr.Instance.CurrentHeroInfo.heroFace = faceID;
        curKey = faceID;
        Creat3Dmodle();
    }
    protected override void fillContent()
    {
        modelParent = getChild("modelCollider");
        lblTitle = this.getElement<UILabel>("Top/Bg/lbl_Title");
        
        lblName = this.getElement<UILabel>("Heroname/NameLabel");
        _gold = this.getElement<UILabel>("Top/Btn_Charge/Label");
        _gold.text = StringExtend.ToPermil(DataMgr.Instance.UserData.Gold);
        btnLeft = getChild("Image_info/Btn_left");
        btnRight = getChild("Image_info/Btn_right");
        btnChange = getChild("Bottom_button/Btn");
        btnChangeName = this.getElement<UILabel>("Bottom_button/Btn/Label");
        _grid = getChild("DragPanel/Panel/grid");
        _scroll = this.getElement<UIScrollView>("DragPanel/Panel");
        _item = getChild("Item_Head");


		UIEventListener.Get(getChild("Top/Btn_Return").gameObject).onClick = Btn_ReturnFunc;
        curKey = HeroMgr.Instance.CurrentHeroInfo.heroFace;
        lblName.text = HeroMgr.Instance.CurrentHeroName;
       
        lblTitle.text = I18N.T("hero_chooice_4");
        btnChangeName.text = I18N.T("hero_chooice_5");
		// One wheel step moves by one icon's share of the list; for example, 8 faces give 0.125.
		_scroll.scrollWheelFactor = 1 / (float)HeroMgr.Instance.HeroAvataTableData.Keys.Count;
        toggles = new List<UIToggle>();
        Creat3Dmodle();
        CreateItems();
		// CreateItems puts the current face first, so index 0 matches it.
		curIndex = 0;


		UIEventListener.Get(btnLeft.gameObject).onClick = ClickLeft;
		UIEventListener.Get(btnRight.gameObject).onClick = ClickRight;
		UIEventListener.Get(btnChange.gameObject).onClick = ClickBuy;

        Transform tr = getChild("FX_HeroShow");
        tr.gameObject.transform.SetMaterialRenderQueue(3100);
        _scroll.DisableSpring();
        if (_scroll)
        {
            // Starts the scroll at half the total number of faces in the table.
            _scroll.Scroll((float)(HeroMgr.Instance.HeroAvataTableData.Keys.Count) / 2f);
        }
    }

	void ClickBuy(GameObject go)
	{

		if (ani != null)
		{
			// Action 1 is set on the preview before the popup opens; the popup's mask click sets
			// it back to 0.
			ani.SetInteger("ActionCMD", 1);
		}

		UIMgr.Instance.Open(EUIPage.UI_Change_Hero_Model_Pop, curKey);
	}

	void ClickLeft(GameObject go)
	{

		// The setter clamps the index, but the scroll still moves by one and ClickItem reselects
		// the toggle at the resulting index.
		curIndex--;
		_scroll.Scroll(-1);
		ClickItem(toggles[curIndex].gameObject);
	}

	void ClickRight(GameObject go)
	{
		curIndex++;
		_scroll.Scroll(1);
		ClickItem(toggles[curIndex].gameObject);
	}

    private void Btn_ReturnFunc(GameObject ob)
    {
        // ani is cleared because the model it belongs to goes away with this screen. The hero info
        // screen then reopens and the current hero's equipment and properties are requested again.
        ani = null;
        Close();
        Utils.SetCameraVisible(true);
        UIMgr.Instance.Open(EUIPage.UI_HeroParticularInfo, null);
        HeroMgr.Instance.Send_c2s_get_hero_equip_request(HeroMgr.Instance.CurrentHeroID);
        HeroMgr.Instance.c2s_hero_property_request(HeroMgr.Instance.CurrentHeroID);
    }

    protected override void handleLanguage()
    {
    }
    protected override void removeEventListener()
    {
        EventSysteam.ChangeFace -= EventSysteam_ChangeFace;
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_MainMenuRefresh, OnRefresh_MainMenu);
    }
    void OnRefresh_MainMenu(CoreEvent<int> e)
    {
        // Only event data 0 refreshes the gold label.
        if (e.Data == 0)
        {
            _gold.text = StringExtend.ToPermil(DataMgr.Instance.UserData.Gold);
        }
    }

    protected override void afterFillContent()
    {
    }
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    void Creat3Dmodle()
    {
        if (modle)
        {
            DestroyImmediate(modle);
            modle = null;
            ani = null;
        }
        // If curKey has no table row, modleStr keeps the previous model path, or the empty initial
        // one, and that path is loaded.
        if (HeroMgr.Instance.HeroAvataTableData.ContainsKey(curKey.ToString()))
        {
			modleStr = HeroMgr.Instance.HeroAvataTableData[curKey.ToString()]["model"];
        }
        modle = Instantiate(Resources.Load(Path + modleStr)) as GameObject;

        if (!modle)
        {
            return;
        }
        modle.transform.parent = modelParent;
        modle.transform.localPosition = Vector3.zero;
        modle.transform.localScale = Vector3.one;
        modle.transform.localRotation = new Quaternion();
        // The model prefab must carry an Animator, and ActionCMD starts at 0.
        ani = modle.GetComponent<Animator>();
        ani.SetInteger("ActionCMD", 0);
    }

    void CreateItems()
    {
		GameObject go = Instantiate(_item.gameObject)as GameObject;
		go.name = curKey.ToString();
		UIToggle toggle = go.GetComponent<UIToggle>();
		UIEventListener.Get(go).onClick = ClickItem;
		UISprite icon = go.GetComponent<UISprite>();
		// The current face must have a row in the avatar table, because its indexer is read
		// without a check.
		icon.spriteName = HeroMgr.Instance.HeroAvataTableData[curKey.ToString()]["icon"];
        // Toggles in group 1 are mutually exclusive, and only the current face starts active.
        toggle.group = 1;
        toggle.startsActive = true;
        toggles.Add(toggle);
		UIUsefulTool.SetGridChild(go, _grid, true);



		int isVip;
		foreach(string key in HeroMgr.Instance.HeroAvataTableData.Keys)
        {    
			if(key == curKey.ToString())
            {
                continue;
            }

			// Faces needing a higher VIP level than the player's are left out; for example, VIP
			// "3" is skipped at VIPLv 2.
			isVip = int.Parse(HeroMgr.Instance.HeroAvataTableData [key] ["VIP"]);
			if (DataMgr.Instance.UserData.VIPLv < isVip)
            {
                continue;
            }


			go = Instantiate(_item.gameObject)as GameObject;

			if(!go)
			{
				continue;
			}
			go.name = key;
            toggle = go.GetComponent<UIToggle>();
			icon = go.GetComponent<UISprite>();
			icon.spriteName = HeroMgr.Instance.HeroAvataTableData[key]["icon"];
			UIEventListener.Get(go).onClick = ClickItem;
            toggle.group = 1;
            toggle.startsActive = false;
            toggles.Add(toggle);
			UIUsefulTool.SetGridChild(go, _grid, true);
        }
    }

	void ClickItem(GameObject go)
	{
		// Icons are named by their avatar key, so the toggle is found by name and the name parses
		// back to the face id. A name that is not found gives -1, which the setter ignores.
		curIndex = toggles.FindIndex(item=>item.name == go.name);
		curKey = int.Parse(go.name);
		toggles[curIndex].value = true;
		Creat3Dmodle();

	}
    public override void Dispose()
    {
        ani = null;
        base.Dispose();
    }
}
