/*
 * Lists every job from the hero job table as a grid item showing its name, its attribute list and
 * the hero holding it. fillContent sets the hero choice mode to job assignment, then InitPage
 * finds the widgets and the item template before CreatJobItem clones one item per table entry and
 * fills it through SetJobItemInfo and SetHeroIcon.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class UIHeroPostSet : UIBase
{
    private readonly string UIAssetName = "HeroPostSet";
    private UIButton Btn_Return;
    private UIGrid PosGrid;
    private UnityEngine.GameObject HeroPostSet_Item;
    private UILabel Title;
	
    public UIHeroPostSet()
    { }
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<UnityEngine.GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    { }

    protected override void fillContent()
    {
        // Sets the shared hero choice mode to job assignment before any item is built.
        HeroMgr.Instance.CurrentHeroChoiseType = HeroMgr.CommonHeroChoise.SetJob;
        InitPage();
        CreatJobItem();
    }

    protected override void handleLanguage()
    { }

    protected override void removeEventListener()
    { }

    protected override void afterFillContent()
    { }


    public override void Dispose()
    {
		// Clears the widget references before the base class disposes the panel.
		Title = null ;
        Btn_Return = null;
        PosGrid = null;
        HeroPostSet_Item = null;
        base.Dispose();
    }
    /// <summary>
    /// 关闭面板
    /// </summary>
    void Btn_CloseUIPanel()
    {
        Close();
    }

    /// <summary>
    /// 初始化页面
    /// </summary>
    void InitPage()
    {
		Title = this.getElement<UILabel>("Top/Bg/lbl_Title");
		Title.text =  I18N.T("hero_attribute_5");
        Btn_Return = this.getElement<UIButton>("Top/Btn_Return");
        PosGrid = this.getElement<UIGrid>("PosScrollView/UIGrid");
        HeroPostSet_Item = getChild("HeroPostSet_Item").gameObject;
        // The handler is given by its name string, which must match the Btn_CloseUIPanel method.
        setButtonClickEvent(Btn_Return, this, "Btn_CloseUIPanel");
    }
	/// <summary>
	/// 创建职业
	/// </summary>
    void CreatJobItem()
    {
        // Table keys are job ids as strings and must parse as uint; each clone is reset to the
        // local origin and unit scale under the grid, and the grid is laid out again once all
        // items are added.
        foreach (var value in HeroMgr.Instance.HeroJobTableData)
        {
            UnityEngine.GameObject Go = UnityEngine.Object.Instantiate(HeroPostSet_Item) as UnityEngine.GameObject;
            Go.transform.parent = PosGrid.gameObject.transform;
            Go.transform.localPosition = UnityEngine.Vector3.zero;
            Go.transform.localScale = UnityEngine.Vector3.one;
            SetJobItemInfo(Go.GetComponent<HeroPosItem>(), uint.Parse(value.Key), value.Value);
            SetHeroIcon(Go.GetComponent<HeroPosItem>(), uint.Parse(value.Key));
        }
        PosGrid.repositionNow = true;
    }
    /// <summary>
    /// 设置英雄图标的信息
    /// </summary>
    /// <param name="jobItem">job item.</param>
    /// <param name="JobID">Job I.</param>
    void SetHeroIcon(HeroPosItem jobItem, uint JobID)
    {
        // If several heroes hold the job, the last one in heroGroup is shown; with none, empty
        // strings and level 0 are passed.
        string IconStr = string.Empty;
        int heroLevel = 0;
        string heroName = string.Empty;
		string ResourceLevel = string.Empty ;
        foreach (var value in HeroMgr.Instance.heroGroup)      //循环所有英雄,判断有这个就替换
        {
            if (value.heroJob.Contains(JobID))
            {
                IconStr = HeroMgr.Instance.ShowHeroIcon(value.heroFace, 2);
                heroLevel = value.heroLevel;
                heroName = value.heroName;
				ResourceLevel = HeroMgr.Instance.GetHeroIconQuality( value.heroID ) ;
            }
        }
        jobItem.InstHeroIcon(IconStr,ResourceLevel, heroLevel, heroName );
    }
	 /// <summary>
	 /// 设置职业对应的名字和属性
	 /// </summary>
	 /// <param name="jobItem">Job item.</param>
	 /// <param name="JobID">Job I.</param>
	 /// <param name="value">Value.</param>
	 void SetJobItemInfo(HeroPosItem jobItem , uint JobID , Dictionary<string , string> value)
	{
        // A missing job field shows the fallback name, and a missing attribute field logs an error
        // and passes an empty list; attributes are split on '|'.
        string JobName; string PreJob;
        List<string> PreInfo = new List<string>();
		bool ContainJobInfo = value.ContainsKey( HeroMgr.hero_Job_Fields.job.ToString() );		//判断职位
        if ( ContainJobInfo )
        {
           JobName = value[ HeroMgr.hero_Job_Fields.job.ToString() ];
           JobName = I18N.T ( JobName );
        }
        else
        {
			JobName = "No Find!" ;
        }
         bool ContainPreInfo = value.ContainsKey( HeroMgr.hero_Job_Fields.attribute.ToString() );	//判断是否有技能
        if (ContainPreInfo)
        {
            PreJob = value[HeroMgr.hero_Job_Fields.attribute.ToString()];
            string[] pre = PreJob.Split('|');
            foreach (var temp in pre)
            {
                PreInfo.Add(temp);
            }
        }
        else
        {
            UnityEngine.Debug.LogError("No find PreInfo Fields In JobTable!");
        }
		jobItem.InstInfo (JobID , JobName , PreInfo);
    }
}
