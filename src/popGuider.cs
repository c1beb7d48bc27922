/*
 * Holds four guide steps built on UIGuider, each kept as one lazily created object in a static
 * field that Dispose clears; an existing object's rx is reset to GuideMgr's current guide id when
 * fetched. PopGuider waits for a configured widget, lifts it under GuideRoot and highlights it.
 * CastlePopGuider travels to UIMgr's stored position, opens the touch panel there and asks it to
 * show its guide. DragGuider listens for drag ends and animates a side arrow, and TaskGuider
 * redirects hooks to a task entry. PopGuider and CastlePopGuider coordinate through GuideMgr's
 * IsCanToGet and IsCastleGuide flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PopGuider : UIGuider
{
    private static PopGuider _ins;
    private PopGuider()
    {
        rx = GuideMgr.Instance.CurrentGuideID;
    }
    public static void Dispose()
    {
        _ins = null;
    }
    public static PopGuider Instance
    {
        get
        {
            if (_ins != null)
            {
                _ins.rx = GuideMgr.Instance.CurrentGuideID;
                return _ins;
            }
            _ins = new PopGuider();
            return _ins;
        }
    }
    #region Handler
    /// <summary>
    /// Stores the region and box size in the base fields, then starts the wait as a coroutine run
    /// by GuideMgr.
    /// </summary>
    void StartPOPGuide(string click_region, int m_HighBoxWidth, int m_HighBoxHeight)
    {
        m_click_region = click_region;
        HighBoxWidth = m_HighBoxWidth;
        HighBoxHeight = m_HighBoxHeight;
        GuideMgr.Instance.StartCoroutine(POPUIwidgetTryGet());
    }
    /// <summary>
    /// Polls GetWidget once a frame until GuideMgr.Temp_CurrentUIwidget is found, then waits until
    /// IsCanToGet is set or a castle guide is running. Both flags are cleared so the next wait
    /// starts fresh. The coroutine ends quietly if guidance was switched off or GuideMgr stopped
    /// guiding meanwhile.
    /// </summary>
    IEnumerator POPUIwidgetTryGet()
    {
        // A widget already left in Temp_CurrentUIwidget skips the polling entirely.
        while (GuideMgr.Instance.Temp_CurrentUIwidget == null)
        {          
            yield return 0;
            GuideMgr.Instance.Temp_CurrentUIwidget = GetWidget(m_click_region);
        }

        while ( (!GuideMgr.Instance.IsCanToGet) && ( !GuideMgr.Instance.IsCastleGuide))
        {
            yield return 0;
        }
        GuideMgr.Instance.IsCanToGet = false;
        if (GuideMgr.Instance.IsCastleGuide)
        {
            GuideMgr.Instance.IsCastleGuide = false;
        }

        if (!GuideMgr.ISOpenGuide)
        {
            yield break;
        }
        
        if (! GuideMgr.Instance.IsGuideing)
        {
            yield break;
        }

        GuideMgr.Instance.CurrentUIwidget = GuideMgr.Instance.Temp_CurrentUIwidget;


        // The widget's collider is switched on so the click hook added below has something to
        // receive input.
        GuideMgr.Instance.CurrentUIwidget.transform.collider.enabled = true;
        
        // The old parent is kept in CurrentUIwidgetParent, and the world position saved here is
        // restored after the move under GuideRoot so the widget does not jump.
        GuideMgr.Instance.CurrentUIwidgetParent = GuideMgr.Instance.CurrentUIwidget.transform.parent;
        Vector3 pos = GuideMgr.Instance.CurrentUIwidget.position;

        GuideMgr.Instance.CurrentUIwidget.transform.parent = GuideMgr.Instance.GuideRoot;//Copy以后，（特有需求）需要把节点插入到层级里
        GuideMgr.Instance.CurrentUIwidget.position = pos;
        GuideMgr.Instance.CurrentUIwidget.gameObject.SetLayer(9);
        UIMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
        AddCurrentUIEvent(GuideMgr.Instance.CurrentUIwidget.gameObject);
        // 将panel 的depth 切到 最上层
        UpdateCurrentUIwidgetShow();

        // The mask and then the highlight box come last, sized from the stored width and height.
        IsShowSprite_mask(true);

        SetHighBox(true, HighBoxWidth, HighBoxHeight);
    }
    #endregion Handler
    /// <summary>
    /// highlight_size is split by SplitStr into width then height, e.g. parts "200" and "80" give a
    /// 200 by 80 box. Fewer than two parts or non-numeric text throw.
    /// </summary>
    public override void StartGuide()
    {
        Log.G("OpenGuide 引导类型为：特殊POP弹窗处理：{0}", rx);

        string click_region = ConfigMgr.Instance.getTable("player_guide")[rx.ToString()]["click_region"];
        string highlight_size = ConfigMgr.Instance.getTable("player_guide")[rx.ToString()]["highlight_size"];
        string[] size = SplitStr(highlight_size);
        int wid = int.Parse(size[0]);
        int hei = int.Parse(size[1]);
        StartPOPGuide(click_region, wid, hei);
    }
}
// 点击城堡 可触发的引导
public class CastlePopGuider : UIGuider
{
    private int posX;
    private int posY;
    private static CastlePopGuider _ins;
    private CastlePopGuider()
    {
        rx = GuideMgr.Instance.CurrentGuideID;
    }
    public static void Dispose()
    {
        _ins = null;
    }
    /// <summary>
    /// Each fetch also copies UIMgr.KindgomGuidePos rounded to whole numbers, e.g. (100.6, 50.4)
    /// becomes posX 101 and posY 50. That position must be set before the instance is fetched.
    /// </summary>
    public static CastlePopGuider Instance
    {
        get
        {
            Log.W("CastlePopGuider Instance Pos:{0}", UIMgr.Instance.KindgomGuidePos);
            Log.G("CastlePopGuider Instance Pos:{0}", UIMgr.Instance.KindgomGuidePos);
            if (_ins != null)
            {
                _ins.rx = GuideMgr.Instance.CurrentGuideID;

                _ins.posX = Mathf.RoundToInt(UIMgr.Instance.KindgomGuidePos.x);
                _ins.posY = Mathf.RoundToInt(UIMgr.Instance.KindgomGuidePos.y);
                return _ins;
            }
            _ins = new CastlePopGuider();

            _ins.posX = Mathf.RoundToInt(UIMgr.Instance.KindgomGuidePos.x);
            _ins.posY = Mathf.RoundToInt(UIMgr.Instance.KindgomGuidePos.y);
            return _ins;
        }
    }
    #region Handler

    /// <summary>
    /// Travels to (posX, posY) with land dragging locked, then waits 0.5 s in the kingdom scene or
    /// 2.5 s elsewhere before reactivating the guide root. With pType 1 the touch panel gets a bare
    /// point at that grid. Otherwise the coroutine waits frame by frame until LandBuildingInfo
    /// holds that cell, copies its data, and ends early if no land node with that name exists.
    /// After pType is reset and the panel reopened, it waits for IsCanToGet plus 0.2 s, then asks
    /// the panel to show m_click_region, or stops the guide if the panel is closed.
    /// </summary>
    IEnumerator GotoMyCastle()
    {
        //如果在野地中，禁止拖动
        LandGuider.Instance.Lock();

        //城堡前往 将根据类型来决定回调顺序
        EventSysteam.OnGetCastleBtn -= OnGetCastleBtn;
        // Removing first keeps a single OnGetCastleBtn subscription across repeated starts.
        EventSysteam.OnGetCastleBtn += OnGetCastleBtn;

        //查詢城堡座標
        UserCastleInfo castle = DataMgr.Instance.GetCurCastleInfo();

        //城堡前往
        float delayTime = 0.5f;
        if (SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_KingDom)
        {
            delayTime = 2.5f;
        }
        int px = posX;
        int py = posY;
        Log.G("GotoMyCastle 前往:{0},{1}",px,py);
        Log.W("GotoMyCastle 前往:{0},{1}",px,py);
        UnityEngineExtends.Click_Btn_GotoTar(DataMgr.CKingID, px, py, false);

        yield return new WaitForSeconds(delayTime);

        GuideMgr.Instance.IsGuideing = true;
        UIMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
        GuideMgr.Instance.GuideRoot.gameObject.SetActive(true);

        //直接打开行动界面
        string land_name = string.Format("land{0}_{1}",px,py);
        // Land nodes are named land{x}_{y}, e.g. land101_50 for posX 101 and posY 50.
        Transform _land = KindomSceneMgr.Instance.areaRoot.transform.FindChild(land_name);

        Vctor2 p = new Vctor2(px / 32, py / 32);
        PointInfo LandInfo = new PointInfo();
        int type = UIMgr.Instance.pType;
        if(type == 1)
        {
            LandInfo.kingid = DataMgr.CKingID;
            LandInfo.GridX = px;
            LandInfo.GridY = py;
            LandInfo.Ptype = PointType.type_none;
            if (_land) LandInfo.obj = _land.gameObject;
        }
        else
        {
            p = new Vctor2(px, py);
            while (!DataMgr.Instance.LandBuildingInfo.ContainsKey(p))
            {
                yield return 0;
            }
            if (!_land)
            {
                yield break;
            }
            if (DataMgr.Instance.LandBuildingInfo.ContainsKey(p))
            {
                KindomSceneMgr.Instance.MoveLandLightToPos(_land.localPosition);

                LandInfo.Copy_Info(DataMgr.Instance.LandBuildingInfo[p]);
                LandInfo.kingid = DataMgr.CKingID;
                LandInfo.GridX = px;
                LandInfo.GridY = py;
                LandInfo.obj = _land.gameObject;
            }
        }



        UIMgr.Instance.pType = 0;
        UIMgr.Instance.Close(EUIPage.UI_TouchPanel);
        UIMgr.Instance.Open(EUIPage.UI_TouchPanel, LandInfo);
        
        while (!GuideMgr.Instance.IsCanToGet)
        {
            yield return 0;
        }
        GuideMgr.Instance.IsCanToGet = false;
        yield return new WaitForSeconds(0.2f);
        if (UIMgr.Instance.isTouchPanelOpen)
        {
            EventMgr.Instance.DispatchEvent<string>(new CoreEvent<string>(ECoreEventType.EID_TouchPanel_Show_Guide, m_click_region));
        }
        else
        {
            Log.W("GotoMyCastle 弹窗未打开");
            GuideMgr.Instance.StopGuilde(false);
        }

        
    }
    /// <summary>
    /// One-shot handler that unsubscribes itself. Only while guiding, and only when the current id
    /// has a follow-up in GuideComplete_typeGroup, does it arm ReadyGuideID, lock land dragging and
    /// raise the wait-event completion with 1.
    /// </summary>
    void OnGetCastleBtn(Transform trans)
    {
        EventSysteam.OnGetCastleBtn -= OnGetCastleBtn;
        if (! GuideMgr.Instance.IsGuideing)
        {
            return;
        }

        if (GuideMgr.Instance.GuideComplete_typeGroup.ContainsKey(GuideMgr.Instance.CurrentGuideID))
        {
            GuideMgr.Instance.ReadyGuideID = GuideMgr.Instance.GuideComplete_typeGroup[GuideMgr.Instance.CurrentGuideID];
            GuideMgr.Instance.IsGuideing = true;
            UIMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
            GuideMgr.Instance.GuideRoot.gameObject.SetActive(true);

            //如果在野地中，先阻止拖动
            LandGuider.Instance.Lock();

            EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, 1);//自动抛出点击前往城堡按枅
        } 
    }
    #endregion Handler
    public override void StartGuide()
    {
        // Setting IsCastleGuide lets a pending PopGuider wait pass without IsCanToGet, and that
        // wait clears the flag again.
        GuideMgr.Instance.IsCastleGuide = true;
        m_click_region = ConfigMgr.Instance.getTable("player_guide")[rx.ToString()]["click_region"];
        string highlight_size = ConfigMgr.Instance.getTable("player_guide")[rx.ToString()]["highlight_size"];
        string[] size = SplitStr(highlight_size);
        HighBoxWidth = int.Parse(size[0]);
        HighBoxHeight = int.Parse(size[1]);
        GuideMgr.Instance.StartCoroutine(GotoMyCastle());
    }
}
// UI拖拽操作引导
public class DragGuider : UIGuider
{
    private static DragGuider _ins;

    public DragGuider()
    {
    }

    public static DragGuider Instance
    {
        get
        {
            if (_ins != null)
            {
                _ins.rx = GuideMgr.Instance.CurrentGuideID;
                return _ins;
            }
            _ins = new DragGuider();
            return _ins;
        }
    }

    public static void Dispose()
    {
        _ins = null;
    }

    /// <summary>
    /// Resets the Sprite2 arrow on the highlight copy to (-50, 0, 0), enables its tween and hides
    /// it. When arrow_direction is 0 the arrow is mirrored by negating its x scale and the tween's
    /// from and to x, e.g. from (10,0,0) to (40,0,0) becomes (-10,0,0) to (-40,0,0).
    /// </summary>
    protected override void SetArrowDirect()
    {
        //高亮框智能摆动方向 先寻找一个方向 ，有一点余量，可以使用
        //寻找节点后

        Transform critiTransform = GuideMgr.Instance.HighBoxCopy.transform.FindChild("Sprite2");

        critiTransform.localPosition = new Vector3(-50, 0, 0);

        TweenPosition criTween = critiTransform.GetComponent<TweenPosition>();
        criTween.enabled = true;
        critiTransform.gameObject.SetActive(false);

        int dirct = int.Parse(ConfigMgr.Instance.getTable("player_guide")[rx.ToString()]["arrow_direction"]);
        if (dirct == 0)
        {
            ////箭头翻转 
            Vector3 localscali = critiTransform.transform.localScale;
            localscali.x = localscali.x * -1;
            critiTransform.transform.localScale = localscali;

            Vector3 localfrom = critiTransform.GetComponent<TweenPosition>().from;
            localfrom.x = localfrom.x * -1;
            critiTransform.GetComponent<TweenPosition>().from = localfrom;

            Vector3 localto = critiTransform.GetComponent<TweenPosition>().to;
            localto.x = localto.x * -1;
            critiTransform.GetComponent<TweenPosition>().to = localto;
        }
        UIMgr.Instance.StartCoroutine(OpenTp(criTween));
    }

    /// <summary>
    /// Acts only while the tween object is active. It waits one second, then checks again because
    /// the object may have been hidden or destroyed meanwhile, and enables the tween.
    /// </summary>
    IEnumerator OpenTp(TweenPosition tp)
    {
        if (tp != null && tp.gameObject.activeSelf)
        {   
            yield return new WaitForSeconds(1f);
            if (tp != null && tp.gameObject.activeSelf)
                tp.enabled = true;
        }
    }

    /// <summary>
    /// Replaces the base click hook with a drag-end hook and does not call the base version, so
    /// this step listens for drags rather than clicks.
    /// </summary>
    protected override void AddCurrentUIEvent(GameObject CurrentClic)
    {
        UIEventListener.Get(CurrentClic).onDragEnd -= this.CurrentClicDragEnd;
        UIEventListener.Get(CurrentClic).onDragEnd += this.CurrentClicDragEnd;
    }

    /// <summary>
    /// After each drag the arrow snaps back to its start position.
    /// </summary>
    void CurrentClicDragEnd(GameObject go)
    {
        Transform critiTransform = GuideMgr.Instance.HighBoxCopy.transform.FindChild("Sprite2");
        critiTransform.localPosition = new Vector3(-50, 0, 0);
    }

    protected override void DisposeCurrentUIEvent(GameObject CurrentClic)
    {
        UIEventListener.Get(CurrentClic).onDragEnd -= this.CurrentClicDragEnd;
    }
}

// 任务面板 进行引导
public class TaskGuider : UIGuider
{
    private static TaskGuider _ins;
    private string path;

    public TaskGuider()
    {
    }

    public static TaskGuider Instance
    {
        get
        {
            if (_ins != null)
            {
                _ins.rx = GuideMgr.Instance.CurrentGuideID;
                return _ins;
            }
            _ins = new TaskGuider();
            return _ins;
        }
    }

    public static void Dispose()
    {
        _ins = null;
    }

    /// <summary>
    /// With useBase false, path "-1" means the first child of the Task node is the target, and any
    /// other path must exist under Task or null is returned. In both cases the path is remembered
    /// and the Task node itself is returned, so the hook methods below can find the real child.
    /// </summary>
    protected override Transform GetWidget(string path, bool useBase = true)
    {
        if (useBase)
        {
            return base.GetWidget(path);
        }
        else
        {
            if (path != "-1")
            {
                if (GuideMgr.Instance.Root.FindChild("UIMainMenu/Top/HidePartail/Task/" + path) == null)
                    return null;
            }
            // 记录当前路径
            this.path = path;

            return GuideMgr.Instance.Root.FindChild("UIMainMenu/Top/HidePartail/Task");
        }
    }

    /// <summary>
    /// Hooks the child remembered by GetWidget, or the first child for "-1", and switches off the
    /// parent's collider while the step runs. DisposeCurrentUIEvent undoes both.
    /// </summary>
    protected override void AddCurrentUIEvent(GameObject CurrentClic)
    {       
        if (path != "-1")
        {
            base.AddCurrentUIEvent(CurrentClic.transform.FindChild(path).gameObject);
        }
        else
        {
            base.AddCurrentUIEvent(CurrentClic.transform.GetChild(0).gameObject);
        }
        
        Transform temp = CurrentClic.transform.parent;
        if (temp != null && temp.collider != null)
        {
            // 任务奖励特殊处理 此类无需碰撞区域 拖拽等操作
            temp.collider.enabled = false;
        }        
    }

    protected override void DisposeCurrentUIEvent(GameObject CurrentClic)
    {       
        if (path != "-1")
        {
            base.DisposeCurrentUIEvent(CurrentClic.transform.FindChild(path).gameObject);
        }
        else
        {
            base.DisposeCurrentUIEvent(CurrentClic.transform.GetChild(0).gameObject);
        }

        Transform temp = CurrentClic.transform.parent;
        if (temp != null && temp.collider != null)
        {
            temp.collider.enabled = true;
        }
    }

    /// <summary>
    /// The highlight sprite stays visible only when rx equals 2102, and every other task step hides
    /// it.
    /// </summary>
    protected override void SetArrowDirect()
    {
        base.SetArrowDirect();

        // 任务弹窗不需要特殊表现
        if (rx != 2102)
        {
            GuideMgr.Instance.HighBoxCopy.GetComponent<UISprite>().enabled = false;
        }
        else
        {
            GuideMgr.Instance.HighBoxCopy.GetComponent<UISprite>().enabled = true;
        }
    }
}
