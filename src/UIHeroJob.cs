/*
 * Shows a rotating carousel of five cards over ten jobs, plus a detail area for the job in the
 * center. OnInit looks up the widgets, loads jobInfos and lays out the cards. A swipe calls
 * LeftClick or RightClick, which move the center job and pass every card through
 * SetDepthAndPosition to set its slot, scale, depth and position. CardInfo and JobOnClick then
 * show each card's hero, lock or add state and its tap action. The card that settles in the center
 * fills the details through JobInof and CreateJobDes, and the event handlers refresh the same
 * cards and rows from the shared jobInfos and jobTransforms.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using proto.new_message;
using DG.Tweening;

public class UIHeroJob : UIBase
{
    private readonly string UIAssetName = "Hero_PositionSettingUI";

    /// <summary>
    /// Job index of the centered card, cycling from 1 to 10; LeftClick advances it, RightClick
    /// steps it back, and both wrap at the ends.
    /// </summary>
    private int job = 1;
    private UILabel jobDes;
    private UILabel jobName;
    private UILabel jobDesInfo;
    private UILabel heroName;
    private Transform info;
    private UIGrid jobDesGrid;
    private Transform dragCard;

	/// <summary>
	/// Hero whose attribute rows are on screen; UpDataJobAttri compares incoming event ids against
	/// it.
	/// </summary>
	private uint currentHero;
	
    private Transform reload;
    private Transform unlockJobTips;
    /// <summary>
    /// Job whose details CreateJobDes last rendered; SetHeroJob only reacts to events for this job.
    /// </summary>
    private int currentJob = 1;
    /// <summary>
    /// Widgets under each card, inactive ones included; array order sets each widget's depth
    /// offset, and the entry at index 6 is toggled after every move.
    /// </summary>
    private Dictionary<Transform, UIWidget[]> cardWidgets;
    /// <summary>
    /// Divides the drag delta in DragCard; because it is positive it keeps the sign, which alone
    /// decides the direction.
    /// </summary>
    private float Width = 545f;
    /// <summary>
    /// Name value of the center slot, count / 2 + 1, so 3 for five cards; it also bounds the
    /// wrap-around in SetDepthAndPosition.
    /// </summary>
    private int _half;
    /// <summary>
    /// Horizontal spacing in local units between neighbouring card slots.
    /// </summary>
    private int _movX = 83;
    /// <summary>
    /// Cards in the order FindCard adds them; each card's name holds its signed slot number, read
    /// back with int.Parse on every move, so the names must stay integers.
    /// </summary>
    private List<Transform> _roleList = new List<Transform>();
    /// <summary>
    /// 职业信息(所属英雄的id)
    /// </summary>
    private Dictionary<int, PlayerJobInfo> jobInfos;

    /// <summary>
    /// Maps a job index to the card that last displayed it; JobOnClick writes it, and the event
    /// handlers and JobInof read it.
    /// </summary>
    private Dictionary<int, Transform> jobTransforms;

    /// <summary>
    /// 开始滑动框的位置
    /// </summary>
    private Vector3 PushPos;
    /// <summary>
    /// 结束滑动框的位置
    /// </summary>
    private Vector3 ReleasePos;

    /// <summary>
    /// Cleared when a card move starts and set again when a move tween finishes, so swipes during
    /// the animation are ignored.
    /// </summary>
    bool canDrag = true;
    public UIHeroJob()
    { }
    private bool hasJob;
    /// <summary>
    /// Opens the panel and requests its prefab from the ui.ab bundle; onLoadRes receives the loaded
    /// objects.
    /// </summary>
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    /// <summary>
    /// Each handler receives a job or hero id as the event's uint payload; removeEventListener must
    /// mirror these three registrations.
    /// </summary>
    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<uint>(ECoreEventType.EID_Unlock_Job, UnlockJob);
        EventMgr.Instance.AddEventListener<uint>(ECoreEventType.EID_Set_Hero_Job, SetHeroJob);
        EventMgr.Instance.AddEventListener<uint>(ECoreEventType.EID_Up_Job_Attri, UpDataJobAttri);
    }

    protected override void fillContent()
    {
        OnInit();
    }

    protected override void handleLanguage()
    { }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<uint>(ECoreEventType.EID_Unlock_Job, UnlockJob);
        EventMgr.Instance.RemoveEventListener<uint>(ECoreEventType.EID_Set_Hero_Job, SetHeroJob);
        EventMgr.Instance.RemoveEventListener<uint>(ECoreEventType.EID_Up_Job_Attri, UpDataJobAttri);
    }

    protected override void afterFillContent()
    { }


    private void Guide()
    {
        GuideConstants.Start("1201", 91201);

    }
    public override void Dispose()
    {
        base.Dispose();
    }
    #region 拖拽逻辑

    /// <summary>
    /// Finds every widget by hierarchy path, so the prefab layout must match these strings;
    /// jobInfos is loaded before AddCard because laying out the cards reads it through CardInfo.
    /// </summary>
    void OnInit()
    {
        UILabel Title= getElement<UILabel>("Title/lbl_Title");
        Title.text = I18N.T("hero_attribute_5");
        jobDes = getElement<UILabel>("Mid/Title/Label");
        jobDesInfo = getElement<UILabel>("Mid/Tips/Label");
        jobName = getElement<UILabel>("Upper/position/Label");
        heroName = getElement<UILabel>("Upper/position/Label_name");
        info = getElement<Transform>("Info");
        jobDesGrid = getElement<UIGrid>("Mid/DragPanel/Panel/Grid");
        dragCard = getElement<Transform>("Upper/dragCard");
        // The separate drag strip gets the same drag start and end handlers as the cards, so a
        // swipe on it also rotates the carousel.
        DragCardBind(dragCard.gameObject);
        reload = getElement<Transform>("Pop_Reload");
        UILabel Pop_Reload_Title = getElement<UILabel>(reload, "TopPanle/temp_BG/PosName");
        Pop_Reload_Title.text = I18N.T("hero_job_1");
        Pop_Reload_Title = getElement<UILabel>(reload, "TopPanle/Btn_Unlock/Label");
        Pop_Reload_Title.text = I18N.T("hero_job_4");
        unlockJobTips = getElement<Transform>("Mid/unLockJobTips");
        UILabel unlocTips = getElement<UILabel>(unlockJobTips,"Label");
        unlocTips.text = I18N.T("hero_job_7");
        UIButton back = getElement<UIButton>("Title/btn_Back");
        back.onClick.Add(new EventDelegate(Close));
        UIButton btnHlep = getElement<UIButton>("Title/btn_Help");
        btnHlep.onClick.Add(new EventDelegate(() => { OnHelp(); }));
        Transform blackBG = getElement<Transform>(reload, "BlackBg");
        // Tapping the dimmed backdrop closes the unlock popup without unlocking.
        UIEventListener.Get(blackBG.gameObject).onClick = (GameObject gos) =>
        {
            reload.gameObject.SetActive(false);
        };
        jobTransforms = new Dictionary<int, Transform>();
        jobInfos = JobDataMgr.Instance.GetCityJob();
        AddCard();
        Guide();
    }

    /// <summary>
    /// Gives each card its starting slot name and job. With five cards _half is 3, and job 1
    /// produces names 3, 2, -2, 1, -1 holding jobs 1, 2, 10, 3, 9: odd indices take the next jobs
    /// on the right, even indices take the previous ones on the left, and both wrap within 1 to 10.
    /// </summary>
    void AddCard()
    {
        cardWidgets = new Dictionary<Transform, UIWidget[]>();
        FindCard("Upper/Choice_Icon_One");
        FindCard("Upper/Choice_Icon_Two");
        FindCard("Upper/Choice_Icon_Three");
        FindCard("Upper/Choice_Icon_Four");
        FindCard("Upper/Choice_Icon_Five");
        // Integer division: five cards give 5 / 2 + 1 = 3.
        int half = _roleList.Count / 2 + 1;
        _half = half;
        int indexUP = job;
        int indexJob = job;
        int tru = job;
        for (int i = 0; i < _roleList.Count; i++)
        {
            Transform cardObj = _roleList[i];
            cardObj.name = half.ToString();
            if (i > 0){
				if ( i % 2 == 1){
					// Next job to the right, with 10 wrapping to 1; half shrinks so cards farther
					// out get smaller names.
					indexJob= indexJob + 1<=10 ? indexJob + 1:1;
					tru = indexJob;
					half = half -1;
					cardObj.name = half.ToString();
				}else{
					// Previous job to the left, with 1 wrapping to 10; reusing the half of the
					// card before it, negated, places this card on the mirror side.
					indexUP= indexUP -1 >=1 ? indexUP -1 :10;
					tru =indexUP;
					cardObj.name = "-" + half;
		        }
            }
            cardWidgets[cardObj] = cardObj.GetComponentsInChildren<UIWidget>(true);
            // dir 0 lays the card out from the slot already in its name and keeps the given job.
            SetDepthAndPosition(cardObj,0,0,tru);
        }
    }


    /// <summary>
    /// Resolves a card by path, binds the drag handlers and appends it, so the call order in
    /// AddCard fixes each card's starting slot.
    /// </summary>
    void FindCard(string cardName) 
    {
        Transform roleObj = getElement<Transform>(cardName);
        DragCardBind(roleObj.gameObject);
        _roleList.Add(roleObj);
        cardWidgets[roleObj] = roleObj.GetComponentsInChildren<UIWidget>(true);
    }

    /// <summary>
    /// Runs when an unlock event arrives: it reloads jobInfos and, if a card shows that job,
    /// switches it from the lock to the add state; a tap then opens hero selection with that job's
    /// current hero preselected.
    /// </summary>
    void UnlockJob(CoreEvent<uint> e)
    {
        jobInfos = JobDataMgr.Instance.GetCityJob();
        if (jobTransforms.ContainsKey((int)e.Data))
        {
            Transform jobIconExample = jobTransforms[(int)e.Data];
            Transform lockTran = getElement<Transform>(jobIconExample, "nohero/Lock");
            Transform unLockTran = getElement<Transform>(jobIconExample, "nohero/AddTo");
            UILabel jobLabelState = getElement<UILabel>(jobIconExample, "nohero/Label");
            lockTran.gameObject.SetActive(false);
            unLockTran.gameObject.SetActive(true);
            jobLabelState.text = I18N.T("hero_job_5");
            // jobInfos is read at tap time, so the latest loaded data supplies the default hero.
            UIEventListener.Get(jobIconExample.gameObject).onClick = (GameObject go) =>
            {
                HeroMgr.Instance.CurrentHeroChoiseType = HeroMgr.CommonHeroChoise.SetJob;
                //传入默认值
                UIHeroChangeCommon.defaultHeroID = jobInfos[(int)e.Data].heroID;
                HeroMgr.Instance.CurrentJobOnClick = e.Data;
                UIMgr.Instance.Open(EUIPage.UI_HeroChangeCommon, DataMgr.CCastleGuid);
            };
        }
    }

    /// <summary>
    /// Handles a hero assignment, but only for the centered job: it swaps the card to the hero
    /// icon, redraws the detail area, clears the preselected hero and closes the selection page.
    /// </summary>
    void SetHeroJob(CoreEvent<uint> e)
    {
        jobInfos = JobDataMgr.Instance.GetCityJob();
        if (jobTransforms.ContainsKey((int)e.Data))
        {
			if(e.Data == currentJob)
			{
				Transform currentJobTran= jobTransforms[currentJob];
				// Unity's overloaded bool check also fails for a destroyed Transform.
				if (currentJobTran )
				{
                    Transform lockTran = getElement<Transform>(jobTransforms[currentJob], "nohero");
                    UISprite heroIcon = getElement<UISprite>(jobTransforms[currentJob], "heroIcon");
                    heroIcon.gameObject.SetActive(true);
                    lockTran.gameObject.SetActive(false);
                    JobInof(currentJob);
                    //清空选中的默认值
                    UIHeroChangeCommon.defaultHeroID = 0;
                    UIMgr.Instance.Close(EUIPage.UI_HeroChangeCommon);
				}
			}
            
        }
    }

    /// <summary>
    /// A hero counts as placed only when the job's state is 1 and its heroID is found in heroGroup;
    /// any other case shows the empty slot.
    /// </summary>
    void CardInfo(int jobIndex, Transform jobExamples)
    {
        HeroInfo hero = null;
        if (jobInfos.ContainsKey(jobIndex))
        {
            if (jobInfos[jobIndex].state == 1)
            {
                hero = HeroMgr.Instance.heroGroup.Find(x => x.heroID == jobInfos[jobIndex].heroID);
            }
           
        }
        Transform noHero = getElement<Transform>(jobExamples, "nohero");
        UISprite heroIcon = getElement<UISprite>(jobExamples, "heroIcon");
        heroIcon.gameObject.SetActive(hero != null ? true : false);
        noHero.gameObject.SetActive(hero == null ? true : false);
        if (hero != null)
        {
            heroIcon.spriteName = HeroMgr.Instance.ShowHeroIcon(hero.heroFace, 2);
        }
        JobOnClick(jobIndex, jobExamples, hero);
    }

    /// <summary>
    /// Sets the slot's lock or add visuals and its tap action; each assignment replaces the card's
    /// previous handler, so a placed hero's handler wins over the state-1 handler set before it.
    /// </summary>
    void JobOnClick(int jobIndex, Transform jobExamples, HeroInfo hero)
    {
        Transform noHero = getElement<Transform>(jobExamples, "nohero");
        Transform lockTran = getElement<Transform>(noHero, "Lock");
        Transform addTran = getElement<Transform>(noHero, "AddTo"); ;
        UILabel label = getElement<UILabel>(noHero, "Label");
        // Records which card shows this job so the event handlers can reach it later.
        jobTransforms[jobIndex] = jobExamples;
        if (jobInfos.ContainsKey(jobIndex))
        {
            if (jobInfos[jobIndex].state == 1)
            {
                lockTran.gameObject.SetActive(false);
                addTran.gameObject.SetActive(true);
                label.text = I18N.T("hero_job_5");
                UIEventListener.Get(jobExamples.gameObject).onClick = (GameObject go) =>
                {
                    HeroMgr.Instance.CurrentHeroChoiseType = HeroMgr.CommonHeroChoise.SetJob;
                    //传入默认值
                    UIHeroChangeCommon.defaultHeroID = jobInfos[jobIndex].heroID;
                    HeroMgr.Instance.CurrentJobOnClick = (uint)jobIndex;
                    UIMgr.Instance.Open(EUIPage.UI_HeroChangeCommon, DataMgr.CCastleGuid);
                };
            }
        }
        if (hero != null)
        {
            // With a hero placed, jobs 1 to 3 pass the GUID of the matching castle (job n uses
            // CastlesInfo[n - 1]) instead of CCastleGuid.
            UIEventListener.Get(jobExamples.gameObject).onClick = (GameObject go) =>
            {
                HeroMgr.Instance.CurrentHeroChoiseType = HeroMgr.CommonHeroChoise.SetJob;
                UIHeroChangeCommon.defaultHeroID = jobInfos[jobIndex].heroID;
                HeroMgr.Instance.CurrentJobOnClick = (uint)jobIndex;
                uint castleGUID = DataMgr.CCastleGuid;
                if (jobIndex <= 3)
                {
                    castleGUID = DataMgr.Instance.CastlesInfo[jobIndex - 1].GUID;
                }
                UIMgr.Instance.Open(EUIPage.UI_HeroChangeCommon, castleGUID);
            };
        }
        else
        {
            if (jobInfos.ContainsKey(jobIndex))
            {
                // State 0 is locked: jobs above 3 show their required amount, and jobs 1 to 3 show
                // a text key from the unlock column.
                if (jobInfos[jobIndex].state == 0)
                {
                    lockTran.gameObject.SetActive(true);
                    addTran.gameObject.SetActive(false);
                    if (jobIndex > 3)
                    {
                        label.text = string.Format(I18N.T("hero_job_6"), ConfigMgr.Instance.getValue(jobIndex, "require", "hero_job"));
                    }
                    else
                    {
                        label.text = I18N.T(ConfigMgr.Instance.getValue(jobIndex, "unlock", "hero_job"));
                    }
                    UIEventListener.Get(jobExamples.gameObject).onClick = (GameObject go) =>
                    {
                        // Jobs 1 to 3 cannot be unlocked from this popup, so tapping them does
                        // nothing.
                        if (jobIndex <= 3)
                        {
                            return;
                        }
                        reload.gameObject.SetActive(true);
                        UILabel reloadTips = getElement<UILabel>(reload, "TopPanle/Bg_0/Label_Info");
                        reloadTips.text = I18N.T(ConfigMgr.Instance.getValue(jobIndex, "comment", "hero_job"));
                        reloadTips = getElement<UILabel>(reload, "TopPanle/need");
                        // {1:N0} adds group separators, so a requirement of 25000 shows as 25,000
                        // in cultures that use a comma.
                        reloadTips.text = string.Format("{0}{1:N0}",I18N.T("hero_job_2"), int.Parse(ConfigMgr.Instance.getValue(jobIndex, "require", "hero_job")));
                        reloadTips = getElement<UILabel>(reload, "TopPanle/have");
                        reloadTips.text = string.Format("{0}{1:N0}", I18N.T("hero_job_3"), DataMgr.Instance.UserData.Alliance_Conri);
                        Transform unlockBtn = getElement<Transform>(reload, "TopPanle/Btn_Unlock");
                        UIEventListener.Get(unlockBtn.gameObject).onClick = (GameObject o) =>
                        {
                            // Checked again on press against the amount at that moment; with too
                            // little nothing happens and the popup stays open.
                            if (DataMgr.Instance.UserData.Alliance_Conri < int.Parse(ConfigMgr.Instance.getValue(jobIndex, "require", "hero_job")))
                            {
                                return;
                            }
                            // Only sends the request; the card changes when the unlock event
                            // arrives and UnlockJob runs.
                            JobDataMgr.Instance.UnlockJobRequest(jobIndex);
                            reload.gameObject.SetActive(false);
                        };
                    };
                }
            }
        }
    }

    /// <summary>
    /// Fills the header and description for the centered job; unlike CardInfo it looks up the hero
    /// without checking the state, and it ends by rebuilding the attribute rows.
    /// </summary>
    void JobInof(int jobIndex)
    {
        HeroInfo hero = null;
        if (jobInfos.ContainsKey(jobIndex))
        {
            hero = HeroMgr.Instance.heroGroup.Find(x => x.heroID == jobInfos[jobIndex].heroID);
        }
		// Cleared first so a job without a hero does not keep the previous job's name.
		heroName.text = string.Empty;
        UISprite heroIcon= getElement<UISprite>(jobTransforms[jobIndex], "heroIcon");
        if (hero != null)
        {
            heroName.text = hero.heroName;
            heroIcon.spriteName = HeroMgr.Instance.ShowHeroIcon(hero.heroFace, 2);
            hasJob = true;
        }
        Dictionary<string, string> data = ConfigMgr.Instance.getLine(jobIndex, "hero_job");
        // Jobs 1 to 3 insert a castle name into the job text; jobs 2 and 3 fall back to a fixed
        // text when the player has fewer castles, while job 1 reads CastlesInfo[0] directly.
        switch (jobIndex)
        {
            case 1:
                jobName.text = string.Format(I18N.T(data["job"]), DataMgr.Instance.CastlesInfo[0].Name);
                break;
            case 2:
                jobName.text = string.Format(I18N.T(data["job"]), DataMgr.Instance.CastlesInfo.Count > 1 ? DataMgr.Instance.CastlesInfo[1].Name : I18N.T("city_info_15"));
                break;
            case 3:
                jobName.text = string.Format(I18N.T(data["job"]), DataMgr.Instance.CastlesInfo.Count > 2 ? DataMgr.Instance.CastlesInfo[2].Name : I18N.T("city_info_16"));
                break;
            default:
                jobName.text = I18N.T(data["job"]);
                break;
        }
        jobDes.text = string.Format("{0}{1}", jobName.text, I18N.T("player_info_5"));
        jobDesInfo.text = I18N.T(data["comment"]);
        CreateJobDes(jobIndex);
    }

    /// <summary>
    /// Sets currentJob and clears the grid; when a hero holds the job it adds one row per
    /// attribute_cz entry and then per attribute entry, and otherwise only the unlock tip shows.
    /// </summary>
    void CreateJobDes(int jobIndex)
    {
        currentJob = jobIndex;
        HeroInfo hero = null;
        if (jobInfos.ContainsKey(jobIndex))
        {
                hero = HeroMgr.Instance.heroGroup.Find(x => x.heroID == jobInfos[jobIndex].heroID);
        }
        // Removed at once rather than at the end of the frame, so Reposition below sees only the
        // new rows.
        jobDesGrid.transform.RemoveAllChildImmediate();
        unlockJobTips.gameObject.SetActive(hero == null ? true : false);
        if (hero != null)
        {
			
			currentHero = hero.heroID;
            CreateJobDes(hero.heroID, ConfigMgr.Instance.getValue(jobIndex, "attribute_cz", "hero_job"));
            CreateJobDes(hero.heroID, ConfigMgr.Instance.getValue(jobIndex, "attribute", "hero_job"));
        }
        jobDesGrid.Reposition();
    }

    /// <summary>
    /// Expects jobLine to be attribute keys separated by '|', each present both in the I18N table
    /// and in hero_attribute.
    /// </summary>
    void CreateJobDes(uint heroId, string jobLine)
    {
        if (string.IsNullOrEmpty(jobLine))
        {
            return;
        }
        string[] attribute = jobLine.Split('|');
        for (int j = 0, J = attribute.Length; j < J; j++)
        {
            int currentPre = HaveCurrentPre(heroId, attribute[j]);

            GameObject jobAttribute = Instantiate(info.gameObject) as GameObject;
            if (!jobAttribute)
            {
                return;
            }
            // false keeps the clone's local position and scale relative to the grid instead of its
            // world placement.
            jobAttribute.transform.SetParent(jobDesGrid.transform, false);
            UILabel jobAttributeType = getElement<UILabel>(jobAttribute.transform, "name");
            // The localized text is split at ASCII or full-width colons: the part before labels
            // the row and the part after is the value's format string, so every such text needs a
            // colon.
            jobAttributeType.text = I18N.T(attribute[j]).Split(':', '：')[0]+"：";
            jobAttributeType = getElement<UILabel>(jobAttribute.transform, "value");

			// Stored values are hundredths: 1500 becomes 15 before formatting.
			jobAttributeType.text = string.Format(I18N.T(attribute[j]).Split(':', '：')[1], currentPre*0.01f);
        }
    }

    /// <summary>
    /// Reads a hero's stored value for one attribute key: hero_attribute gives the key's type,
    /// which selects the inner dictionary; a missing type or key yields 0.
    /// </summary>
    int HaveCurrentPre(uint heroId, string somePre)
    {
        Dictionary<int, Dictionary<string, int>> Properties = HeroMgr.Instance.HeroProperty[heroId];
        int typeValue = int.Parse(ConfigMgr.Instance.getTable("hero_attribute")[somePre]["type"]);
        if (Properties.ContainsKey(typeValue))
        {
            if (Properties[typeValue].ContainsKey(somePre))
            {
                return Properties[typeValue][somePre];
            }
        }
        return 0;
    }

    /// <summary>
    /// 拖拽事件
    /// </summary>
    /// <param name="go"></param>
    /// <param name="delta"></param>
    void DragCard(GameObject go, Vector2 delta)
    {
        // Only the sign of the horizontal delta counts: positive rotates right, while zero or
        // negative rotates left.
        if (!canDrag)
        {
            return;
        }
        float click = delta.x / Width;
        if (click > 0f)
        {
            RightClick();
        }
        else
        {
            LeftClick();
        }
    }

    void StrDragViewPanel(GameObject go)
    {
        // Saved at drag start for EndDragViewPanel to compare against.
        PushPos = Input.mousePosition;
    }

    /// <summary>
    /// Compares the release x with the press x: a move left calls LeftClick, a move right calls
    /// RightClick, and no change does nothing; swipes are dropped while a guide runs or a move is
    /// animating.
    /// </summary>
    void EndDragViewPanel(GameObject go)
    {
        if (!canDrag || GuideMgr.Instance.IsGuideing)
            return;
        ReleasePos = Input.mousePosition;
        if (ReleasePos.x < PushPos.x)
        { LeftClick(); }
        else if (ReleasePos.x > PushPos.x)
        { RightClick(); }
    }

    void DragCardBind(GameObject card)
    {
        UIEventListener.Get(card).onDragStart = StrDragViewPanel;
        UIEventListener.Get(card).onDragEnd = EndDragViewPanel;
    }
    /// <summary>
    /// 设置层级，缩放，位置, jobIndex职业
    /// </summary>
    void SetDepthAndPosition(Transform role, int dir, int index, int jobIndex)
    {
        // Blocks swipes until this card's move tween finishes.
        canDrag = false;
        int indexDepth = 0;
        int indexJob = jobIndex;
        // For a rotation, index is the card's old slot plus dir and becomes the new slot, and the
        // job is recomputed from the center job by slot distance.
        if (dir != 0)
        {
            // Moving past the center (index 4 going left, -4 going right) lands one step beyond it
            // on the other side: -dir * (_half - 1), so 4 becomes -2.
            if (index * dir > _half)
            { indexDepth = -dir * (_half - 1); }
            else
            {
                // Index 0 means the outermost card has left the row, so it wraps to the far slot
                // on the other side. Example: in LeftClick from the start the card named -1 gets
                // 0, becomes slot 1, and with center job 2 shows 2 + (3 - 1) = 4.
                if (index > -1 && index < 1)
                { indexDepth = _roleList.Count % 2 == 1 ? dir : dir * 2; }
                else
                { indexDepth = index; }
            }
            // The center keeps the given job; every other card adds or subtracts its distance from
            // the center. Example: slot 2 with center job 2 gives 2 + (3 - 2) = 3.
            if (Math.Abs(indexDepth) != _half)
            {
                indexJob = indexDepth <= 0 ? indexJob - (_half + indexDepth) : indexJob + (_half - indexDepth);
               
            }
            // Wraps the job into 1 to 10: 0 becomes 10 and 11 becomes 1.
            indexJob = indexJob >= 1 ? indexJob: 10 + indexJob;
			indexJob = indexJob <=10 ? indexJob : indexJob -10;
            role.name = indexDepth.ToString();
        }
        else
        {
            indexDepth = int.Parse(role.name);
        }
        // Slot n >= 0 sits (3 - n) * 83 to the right and slot n < 0 sits (3 + n) * 83 to the left:
        // 3 at 0, 2 at 83, 1 at 166, -2 at -83, -1 at -166.
        int movX = indexDepth >= 0 ? (_half - indexDepth) * _movX : -(_half + indexDepth) * _movX;
        indexDepth = Math.Abs(indexDepth);
        UIWidget[] widgets = cardWidgets[role];
        for (int i = 0; i < widgets.Length; i++)
        {
            // Depth is 10 * |slot| plus the widget's order, so the center card (30 and up) draws
            // above outer cards (10 and up).
            widgets[i].depth = 10 * indexDepth + i;
        }
        // Scale follows slot rank: 1.0 for the center, 0.9 next to it and 0.8 at the edges.
        Vector3 sizeV = new Vector3(1.0f + 0.1f * (indexDepth - 3), 1.0f + 0.1f * (indexDepth - 3), 1.0f + 0.1f * (indexDepth - 3));
        role.DOScale(sizeV, 0.2f);
        // Updates the card's hero or lock state immediately, before the move finishes.
        CardInfo(indexJob, role);
        // Runs once per card, and the first tween to finish re-enables swiping. Widget 6 is shown
        // on every card except the center, where it is hidden and the detail area is refreshed for
        // that job, so each card needs at least seven widgets.
        role.DOLocalMoveX(movX, 0.2f).SetEase(Ease.OutQuint).OnComplete(() =>
        {
            canDrag = true;
            widgets[6].gameObject.SetActive(true);
            if (indexDepth == _half)
            {
                widgets[6].gameObject.SetActive(false);
                JobInof(indexJob);
            }
        });
    }
    /// <summary>
    /// Advances the center job and shifts every card one slot left, with the leftmost card wrapping
    /// to the far right; SetDepthAndPosition recomputes slots and jobs from the card names.
    /// </summary>
    public void LeftClick()
    {
        // Increments, then wraps, so 10 goes to 1.
        job = (job = job + 1) <= 10 ? job : 1;
        for (int i = 0, m = _roleList.Count; i < m; i++)
        {
            Transform role = _roleList[i];
            int index = int.Parse(role.name);
            index = index + 1;
            SetDepthAndPosition(role, 1, index, job);
            
        }

    }

    /// <summary>
    /// Mirror of LeftClick: steps the center job back, with 1 wrapping to 10, and shifts every card
    /// one slot right, the rightmost wrapping to the far left.
    /// </summary>
    public void RightClick()
    {
        job = (job = job - 1) >= 1 ? job : 10;
        for (int i = 0, m = _roleList.Count; i < m; i++)
        {
            Transform role = _roleList[i];
            int index = int.Parse(role.name);
            index = index - 1;
            SetDepthAndPosition(role, -1, index, job);
        }

    }
    #endregion

    /// <summary>
    /// Rebuilds the attribute rows when the shown hero's attributes change; events for other heroes
    /// are ignored.
    /// </summary>
    void UpDataJobAttri(CoreEvent<uint> e)
    {
		if(currentHero == e.Data)
		{
			CreateJobDes(currentJob);
		}
    }
}
