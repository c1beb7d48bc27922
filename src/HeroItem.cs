/*
 * Drives one hero entry in a selection list. Inst fills the name, icon and two side labels from
 * my_HeroInfo according to a display mode. For an entry marked as the default, it shows the
 * selected look and immediately runs the click logic. That logic either asks JobDataMgr to assign
 * the current job to the hero or raises the hero-selected event, depending on
 * HeroMgr.Instance.CurrentHeroChoiseType. The component listens to EventSysteam.CancelHeroSelect
 * from Awake until OnDestroy, so a default entry can drop its selected look; my_HeroInfo must be
 * assigned before Inst runs.
 */
using UnityEngine;
using proto.new_message;

public class HeroItem : MonoBehaviour
{
    public UISprite heroIcon;
    public UILabel heroName;
    public UILabel leftShow;
    public UILabel rightShow;
    public GameObject checkButton;
    public UILabel checkLable;

    public UISprite tick;
    public UISprite backSprite;
    public UILabel OnclickSelect;
    public HeroInfo my_HeroInfo;

    /// <summary>
    /// Set only when Inst marks this entry as the default, and never set back to false here, so a
    /// former default entry keeps reacting to later cancel events.
    /// </summary>
    private bool myselfisdefault = false;


    #region Unity Function

    void Awake()
    {
        // OnDestroy unsubscribes with a fresh delegate built from the same method and instance;
        // removal works because delegates compare equal by target and method, so the static event
        // stops holding this item.
        EventSysteam.CancelHeroSelect += new EventSysteam.CancelHeroSelectHandle(CancelHeroSelectFunc);
    }
    #endregion

    #region  internal function

    /// <summary>
    /// The ob argument is not read, so Inst can call this with null. In SetJob mode a hero already
    /// holding CurrentJobOnClick is skipped, and jobs 1 to 3 are requested only for heroes listed
    /// under DataMgr.CCastleGuid in HeroGroupForCity, otherwise a notice is shown. In the other
    /// listed modes only a hero whose heroState is 1 raises the hero-selected event; unlisted
    /// choice types do nothing.
    /// </summary>
    private void onClickFunc(GameObject ob)
    {
        Debug.LogError(string.Format("MY hero_ID={0} myName={1}", my_HeroInfo.heroID, my_HeroInfo.heroName));
        if (HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.SetJob)
        {
            if (my_HeroInfo.heroJob.Contains(HeroMgr.Instance.CurrentJobOnClick))
            {
                return;
            }

            switch (HeroMgr.Instance.CurrentJobOnClick)
            {

                //城主、城防军统领、内政官，这三个职位只能在本城挑选。
                case 1:
                case 2:
                case 3:
                    if (HeroMgr.Instance.HeroGroupForCity[DataMgr.CCastleGuid].Contains(my_HeroInfo))
                    {
                        JobDataMgr.Instance.SetHeroJobRequest(HeroMgr.Instance.CurrentJobOnClick,
                          my_HeroInfo.heroID);
                    }
                    else
                    {
                        UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_23"));
                    }
                    break;

                default:
                    JobDataMgr.Instance.SetHeroJobRequest(HeroMgr.Instance.CurrentJobOnClick,
                        my_HeroInfo.heroID);
                    break;
            }

        }
        else if (HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.Expeditions)
        {
            if ((int)my_HeroInfo.heroState != 1)
                return;

            EventSysteam.Raise_HeroChangeCommon_HeroSelect(my_HeroInfo);
        }

        else if (HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.mass)
        {
            if ((int)my_HeroInfo.heroState != 1)
                return;

            EventSysteam.Raise_HeroChangeCommon_HeroSelect(my_HeroInfo);
        }

        else if (HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.attackmonster)
        {
            if ((int)my_HeroInfo.heroState != 1)
                return;

            EventSysteam.Raise_HeroChangeCommon_HeroSelect(my_HeroInfo);
        }
        else if (HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.adventure)
        {
            if ((int)my_HeroInfo.heroState != 1)
                return;
            EventSysteam.Raise_HeroChangeCommon_HeroSelect(my_HeroInfo);
        }
        else if (HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.WorkTask)
        {
            if ((int)my_HeroInfo.heroState != 1)
                return;
            EventSysteam.Raise_HeroChangeCommon_HeroSelect(my_HeroInfo);
        }

    }


    #endregion

    public void OnDestroy()
    {
        // Removes the subscription made in Awake.
        EventSysteam.CancelHeroSelect -= new EventSysteam.CancelHeroSelectHandle(CancelHeroSelectFunc);
    }

    /// <summary>
    /// Only entries that Inst marked as default react; the others keep whatever look Inst gave
    /// them.
    /// </summary>
    private void CancelHeroSelectFunc()
    {
        if (myselfisdefault)
        {
            tick.gameObject.SetActive(false);
            backSprite.gameObject.SetActive(false);
            OnclickSelect.gameObject.SetActive(true);
        }

    }


    public void ChangeDefaultShow(bool IsDefault)
    {

    }

    /// <summary>
    /// 给界面绑定数据
    /// </summary>
    public void Inst(uint Showstate, bool isdefault)
    {
        // Showstate 1 is the pickable layout, and any value other than 1 or 2 leaves the entry
        // untouched. In WorkTask mode the right label shows special_success_ratio as a percent,
        // e.g. 0.25 becomes +25%; otherwise it shows the hero level.
        if (Showstate == 1)
        {
            heroName.text = my_HeroInfo.heroName;
            heroIcon.spriteName = HeroMgr.Instance.ShowHeroIcon(my_HeroInfo.heroFace, 1);

			leftShow.text = HeroMgr.Instance.CurrentHeroChoiseType != HeroMgr.CommonHeroChoise.WorkTask
				? I18N.T("btn_city_management_res_20") : I18N.T("hero_22");
			rightShow.text = HeroMgr.Instance.CurrentHeroChoiseType != HeroMgr.CommonHeroChoise.WorkTask
				? my_HeroInfo.heroLevel.ToString() : string.Format("+{0}%",UIDailyTask.CreaterProperty(my_HeroInfo.heroID,"special_success_ratio")*100);
			if (isdefault)
            {
                myselfisdefault = isdefault;
                tick.gameObject.SetActive(true);
                backSprite.gameObject.SetActive(true);
                OnclickSelect.gameObject.SetActive(false);
                checkButton.SetActive(false);

                // Running the click logic for the default entry applies the selection at once,
                // requesting the job or raising the selected event, without a tap.
                onClickFunc(null);
            }
            else
            {

                tick.gameObject.SetActive(false);
                backSprite.gameObject.SetActive(false);
                OnclickSelect.gameObject.SetActive(true);
                checkButton.SetActive(false);
				

            }
        }

        else if (Showstate == 2)
        {
            // Showstate 2 is a read-only layout: the right label shows the hero's state text and
            // only the check button is visible.
            heroName.text = my_HeroInfo.heroName;
            heroIcon.spriteName = HeroMgr.Instance.ShowHeroIcon(my_HeroInfo.heroFace, 1);

            leftShow.text = I18N.T("hero_3");
            rightShow.text = HeroMgr.Instance.GetStateStrByState(my_HeroInfo.heroState);
            tick.gameObject.SetActive(false);
            backSprite.gameObject.SetActive(false);
            OnclickSelect.gameObject.SetActive(false);
            checkButton.SetActive(true);

        }
    }


    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

}
