/*
 * Hero appearance selection page. After the HeroImageSelectUI asset loads, fillContent finds the
 * model anchor, the icon grid and the head icon template. It clones one HeroHeadIcon per entry of
 * a fixed four-hero list and places the Hero/Hero_Female model from Resources under the anchor.
 * CreatOrShow3Dmodle keeps one model per hero ID in DCHeroGroup and leaves only the requested one
 * active.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIHeroImageSelect : UIBase
{
    private Transform modelParent;
    private UIGrid Icon_Grid;
    private GameObject headIcon;
    public UIPanel EffGroup;
    private readonly string UIAssetName = "HeroImageSelectUI";
    /// <summary>
    /// Maps hero ID to its created model so a second request reactivates it instead of
    /// instantiating again.
    /// </summary>
    private Dictionary<uint, GameObject> DCHeroGroup = new Dictionary<uint, GameObject>();
    /// <summary>
    /// Maps hero ID to the Resources path of that hero's model.
    /// </summary>
    private Dictionary<uint, string> ModelPathGroup = new Dictionary<uint, string>();
    private string Path = "Hero/";
    private string Hero_Female = "Hero_Female";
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
        EventSysteam.HeroHeadIconOnClick += HeroHeadIconOnClickFunc;
    }

    protected override void fillContent()
    {
        InitPage();
        CreatHeroIcon(TestHeroData());
        Creat3Dmodle();
    }

    protected override void handleLanguage()
    {
           
    }
    protected override void removeEventListener()
    {
        EventSysteam.HeroHeadIconOnClick -= HeroHeadIconOnClickFunc;
    }

    protected override void afterFillContent()
    {
    }

    public override void Dispose()
    {
        EffGroup = null;
        modelParent = null;
        Icon_Grid = null ;
        base.Dispose();
    }

    private void InitPage()
    {
        modelParent = getChild("modelParent");
        Icon_Grid = this.getElement<UIGrid>("ScrollView/UIGrid");
        headIcon = getChild("headIcon").gameObject;
        EffGroup = this.getElement<UIPanel>("FX_HeroShow");
        // Sets the render queue of the FX_HeroShow panel's materials to 4500 through the
        // SetMaterialRenderQueue extension.
        EffGroup.gameObject.transform.SetMaterialRenderQueue(4500);

    }

    private void CreatHeroIcon(List<Hero> HeroGroup)
    {
        GameObject temp;
        for (int i = 0; i < HeroGroup.Count; i++)
        {
            // Each clone is parented to the grid with zero offset and unit scale, then given its
            // HeroID. Only the first clone raises the click event, which makes listening
            // HeroHeadIcon instances show IconSide for that ID and hide it for the others.
            temp = Instantiate(headIcon) as GameObject;
            temp.transform.parent = Icon_Grid.transform;
            temp.transform.localPosition = Vector3.zero;
            temp.transform.localScale = Vector3.one;
            temp.GetComponent<HeroHeadIcon>().HeroID = HeroGroup[i].HeroID;
            if (i == 0)
            {
                EventSysteam.RaiseHeroHeadIconOnClick(HeroGroup[i].HeroID);
            }
        }
        // Asks the grid to lay out the newly added icons.
        Icon_Grid.repositionNow=true;
    }

    private void Creat3Dmodle()
    {
        var tmep = Instantiate(Resources.Load(Path + Hero_Female)) as GameObject;
        tmep.transform.parent = modelParent;
        tmep.transform.localPosition = Vector3.zero;
        tmep.transform.localScale = Vector3.one;
        tmep.transform.localRotation = new Quaternion (0,0,0,0);
    }

    private void CreatOrShow3Dmodle(uint heroID)
    {
        // Hides every cached model first, so at most one is active afterwards. A hero not yet
        // cached is loaded from its ModelPathGroup entry and added, which requires a path for that
        // ID.
        HideModle();
        if (!DCHeroGroup.ContainsKey(heroID))
        {
            var tmep = Instantiate(Resources.Load(ModelPathGroup[heroID])) as GameObject;
            tmep.transform.parent = modelParent;
            tmep.transform.localPosition = Vector3.zero;
            tmep.transform.localScale = Vector3.one;
            tmep.transform.localRotation = new Quaternion(0, 0, 0, 0);
            DCHeroGroup.Add(heroID,tmep);
        }
        else
        {
            DCHeroGroup[heroID].SetActive(true);
        }
    }

    private void SaveModleById()
    { 
    
    }

    private void HideModle()
    {
        foreach (var item in DCHeroGroup)
        {
            item.Value.SetActive(false);
        }
    }

    /// <summary>
    /// Returns four entries with IDs 1001 to 1004 in that order; only HeroID is set on each.
    /// </summary>
    private List<Hero> TestHeroData()
    {
        List<Hero> temp=new List<Hero>();
        Hero item1 = new Hero();
        item1.HeroID = 1001;
        Hero item2 = new Hero();
        item2.HeroID = 1002;
        Hero item3 = new Hero();
        item3.HeroID = 1003;
        Hero item4 = new Hero();
        item4.HeroID = 1004;
        temp.Add(item1);
        temp.Add(item2);
        temp.Add(item3);
        temp.Add(item4);

 
        return temp;
    }

    private void HeroHeadIconOnClickFunc(uint heroID)
    {
        Debug.Log("=====================heroID="+ heroID);
    }
}
