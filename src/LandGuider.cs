/*
 * Drives a city-tile tutorial step: it moves the city camera to the tile named by the current
 * guide's config row, frames it with a four-sided mask and waits for a touch on that tile.
 * StartGuide subscribes TouchfloorFunc to EventSysteam.Touchfloor and calls FocusLandByID, which
 * records the awaited tile in CurGuidefloorBoxID and sizes the mask only once the camera-move
 * event fires. A matching touch either keeps the mask locked while a building event is pending or
 * calls CompleteGuide, which unhooks the touch handler, hides the mask, reopens camera movement
 * and saves the step. Clicks on mask pieces are forwarded to the tile's SelectLand component, and
 * one lazily built instance is shared across steps.
 */
using System;
using UnityEngine;

public class LandGuider : BaseGuider
{
    #region 地格引导，蒙版枚举

    private enum maskType
    {
        small = 1,
        middle = 2,
        large = 3
    }
    #endregion

    #region 字段
    /// <summary>
    /// Tile size read from the land_info table by FocusLandByID: 1 is small, and 2 or 3 are larger.
    /// Zero makes OnMoveCameraComplete skip sizing the mask.
    /// </summary>
    private int CreatMaskSize;
    /// <summary>
    /// Guide step id this instance acts on. It is set at construction and overwritten from
    /// GuideMgr.CurrentGuideID on every Instance access, so it follows the current step.
    /// </summary>
    private int _guiderId;
    public GameObject LargeMask;
    public GameObject SmallMask;
    private GameObject MaskLeft_part;
    private GameObject MaskRight_part;
    private GameObject MaskTob_part;
    private GameObject MaskBottom_part;
    private GameObject Center_part;
    
    #endregion

    private static LandGuider _ins;
    /// <summary>
    /// Finds the mask pieces by child name under GuideMgr.GuideCityMask, so that object must
    /// already exist with children named largemask, smallmask, left, right, top, bottom and center.
    /// Each lookup is dereferenced immediately, so a missing child makes construction fail.
    /// </summary>
    private LandGuider()
    {
        _guiderId = GuideMgr.Instance.CurrentGuideID;

        this.LargeMask = GuideMgr.Instance.GuideCityMask.transform.FindChild("largemask").gameObject;
        this.SmallMask = GuideMgr.Instance.GuideCityMask.transform.FindChild("smallmask").gameObject;
        MaskLeft_part = GuideMgr.Instance.GuideCityMask.transform.FindChild("left").gameObject;
        MaskRight_part = GuideMgr.Instance.GuideCityMask.transform.FindChild("right").gameObject;
        MaskTob_part = GuideMgr.Instance.GuideCityMask.transform.FindChild("top").gameObject;
        MaskBottom_part = GuideMgr.Instance.GuideCityMask.transform.FindChild("bottom").gameObject;
        Center_part = GuideMgr.Instance.GuideCityMask.transform.FindChild("center").gameObject;

        // The center piece starts visible, and UnLock or ChangerGuideCityMaskView(false) hides it
        // later.
        Center_part.gameObject.SetActive(true);

        // A new listener component is added on every construction, and each construction adds one
        // more onClick handler. Dispose removes the old instance's handlers before Instance builds a new one.
        MaskLeft_part.AddComponent<UIEventListener>();
        MaskRight_part.AddComponent<UIEventListener>();
        MaskTob_part.AddComponent<UIEventListener>();
        MaskBottom_part.AddComponent<UIEventListener>();
        Center_part.AddComponent<UIEventListener>();

        UIEventListener.Get(MaskLeft_part).onClick += OnGuideCityMaskEvent;
        UIEventListener.Get(MaskRight_part).onClick += OnGuideCityMaskEvent;
        UIEventListener.Get(MaskTob_part).onClick += OnGuideCityMaskEvent;
        UIEventListener.Get(MaskBottom_part).onClick += OnGuideCityMaskEvent;
        UIEventListener.Get(Center_part).onClick += OnGuideCityMaskEvent;
    }

    /// <summary>
    /// Removes this instance's click handler from each mask piece that still exists, and the Unity
    /// null check skips destroyed pieces. Without this step, the old handler would stay on the
    /// listeners and fire alongside the next instance's handler.
    /// </summary>
    public static void  Dispose()
    {
        if (_ins != null)
        {
            if (_ins.MaskLeft_part) UIEventListener.Get(_ins.MaskLeft_part).onClick -= _ins.OnGuideCityMaskEvent;
            if (_ins.MaskRight_part) UIEventListener.Get(_ins.MaskRight_part).onClick -= _ins.OnGuideCityMaskEvent;
            if (_ins.MaskTob_part) UIEventListener.Get(_ins.MaskTob_part).onClick -= _ins.OnGuideCityMaskEvent;
            if (_ins.MaskBottom_part) UIEventListener.Get(_ins.MaskBottom_part).onClick -= _ins.OnGuideCityMaskEvent;
            if (_ins.Center_part) UIEventListener.Get(_ins.Center_part).onClick -= _ins.OnGuideCityMaskEvent;
        }
        _ins = null;
    }

    /// <summary>
    /// Tile id the current step waits for, where -1 means no tile is awaited. FocusLandByID sets
    /// it, and a matching touch resets it.
    /// </summary>
    internal int CurGuidefloorBoxID=-1;

    /// <summary>
    /// Shows the mask root and the four edge pieces, all moved to the local origin, and leaves the
    /// center piece and size masks as they are. SetMaskPartPos later spreads the edges apart around
    /// the tile.
    /// </summary>
    internal void Lock()
    {
        GuideMgr.Instance.GuideCityMask.SetActive(true);
        MaskLeft_part.transform.localPosition=new Vector3(0, 0, 0);
        MaskRight_part.transform.localPosition = new Vector3(0, 0, 0);
        MaskTob_part.transform.localPosition = new Vector3(0, 0, 0);
        MaskBottom_part.transform.localPosition = new Vector3(0, 0, 0);
        if (MaskLeft_part)
        {
            MaskLeft_part.SetActive(true);
        }

        if (MaskRight_part)
        {
            MaskRight_part.SetActive(true);
        }

        if (MaskTob_part)
        {
            MaskTob_part.SetActive(true);
        }

        if (MaskBottom_part)
        {
            MaskBottom_part.SetActive(true);
        }
    }

    /// <summary>
    /// Hides the mask root and all five pieces, including the center piece, which Lock never
    /// touches.
    /// </summary>
    internal void UnLock()
    {
        GuideMgr.Instance.GuideCityMask.SetActive(false);
        if (MaskLeft_part)
        {
            MaskLeft_part.SetActive(false);
        }

        if (MaskRight_part)
        {
            MaskRight_part.SetActive(false);
        }

        if (MaskTob_part)
        {
            MaskTob_part.SetActive(false);
        }

        if (MaskBottom_part)
        {
            MaskBottom_part.SetActive(false);
        }

        if (Center_part)
        {
            Center_part.SetActive(false);
        }
    }

    /// <summary>
    /// 响应点击地格事件
    /// </summary>
    /// <param name="landID"></param>
    private void TouchfloorFunc(int landID)
    {
        // Touches are ignored entirely while guides are switched off.
        if (!GuideMgr.ISOpenGuide)
            return;

        Log.W(string.Format("TouchfloorFunc()   CurrentGuideID============================={0}", _guiderId));
        Log.W("TouchfloorFunc()   landID:{0}, CurGuidefloorBoxID:{1}", landID, CurGuidefloorBoxID);
        Log.G("TouchfloorFunc 引导地格响应事件landID:{0}, CurGuidefloorBoxID:{1}", landID, CurGuidefloorBoxID);
        // Only a touch on the awaited tile advances the step. Resetting CurGuidefloorBoxID to -1
        // makes a second touch on the same tile do nothing.
        if (landID == CurGuidefloorBoxID)
        {
            Log.W(string.Format("TouchfloorFunc()   landID============================={0}", landID));
            GuideMgr.Instance.IsCanToGet = false;
            CurGuidefloorBoxID = -1;
            GuideMgr.Instance.CurrentGuideTime = System.DateTime.Now.Ticks;
			Log.G("TouchfloorFunc CurrentGuideTime={0}", GuideMgr.Instance.CurrentGuideTime);
            // The step's group id comes from GuideComplete_typeGroup, and that group's event_id in
            // player_guide decides the next move. A value of "0" or an empty value means there is
            // no event to wait for.
            int groupID = GuideMgr.Instance.GuideComplete_typeGroup[GuideMgr.Instance.CurrentGuideID];//点击当前页面
            string event_Id = ConfigMgr.Instance.getTable("player_guide")[groupID.ToString()]["event_id"];
            //引导组里等待建筑事件触发
            if (event_Id!="0"&&!string.IsNullOrEmpty(event_Id))
            {
                // While an event is pending, guiding stays active, input goes through the front UI
                // camera, and the guide root and locked mask stay up, which blocks other input
                // while the step waits for that event.
                Log.G("TouchfloorFunc 下一步是触发式的，等待建筑完成消息");
                GuideMgr.Instance.IsGuideing = true; //引导过程中渲染新手引导中断
                UIMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
                GuideMgr.Instance.GuideRoot.gameObject.SetActive(true);

                Instance.Lock();
            }
            else
            {
                // Otherwise the step ends here, and this guide id is passed with the GuideComplete
                // condition to GuideMgr.OpenRechange.
                CompleteGuide();
                Log.G("TouchfloorFunc 开启下一步引导");
                GuideMgr.Instance.OpenRechange(_guiderId, GuideMgr.condition_type.GuideComplete);
            }
        }
    }

    /// <summary>
    /// A click on any mask piece becomes a tile selection only when the step's click_type is 1. The
    /// clicked object itself is ignored, so every piece behaves the same, and ProclandId runs only
    /// if the tile object and its SelectLand component both exist.
    /// </summary>
    private void OnGuideCityMaskEvent(GameObject ob)
    {
        int type = int.Parse(ConfigMgr.Instance.getTable("player_guide")[_guiderId.ToString()]["click_type"]);
        if (type==1)
        {
            string ClickRegionID = ConfigMgr.Instance.getTable("player_guide")[_guiderId.ToString()]["click_region"];

            int LandID = int.Parse(ClickRegionID);
            SelectLand cl;
            // Region ids above 10000 name a city_building row rather than a tile, so the tile is
            // taken from the player's highest-level building of that type. If the player has no
            // such building, the region id itself is used as the tile id.
            if (LandID>10000)//点击的是高级建筑
            {
                int buildingType = int.Parse(ConfigMgr.Instance.getTable("city_building")[ClickRegionID]["buildingtype"]);
                CityBuildInfo cityBuild = DataMgr.Instance.GetHighestLvBuild((BuildingType)buildingType);
                if (cityBuild!=null)
                {
                    LandID = cityBuild.LandID;
                }
            }

            GameObject ModelGo = CitySceneMgr.Instance.GetCityLandObj(LandID);
            if (ModelGo)
            {
                cl = ModelGo.GetComponent<SelectLand>();
                if (cl)
                {
                    cl.ProclandId(LandID);
                }
            }
        }
    }

    /// <summary>
    /// Builds the instance on first access and returns the same object afterwards, refreshing
    /// _guiderId each time so callers get the current step without a rebuild.
    /// </summary>
    public static LandGuider Instance
    {
        get
        {
            if (_ins != null)
            {
                _ins._guiderId = GuideMgr.Instance.CurrentGuideID;
                return _ins;
            }
            else
            {
                _ins = new LandGuider();
                return _ins;
            }
        }
    }

    #region 引导具体操作

    /// <summary>
    /// Spreads the four edge pieces outward so the gap between them frames the tile. Left and right
    /// sit at ±350, ±370 or ±390 for small, middle and large, and top and bottom move further out
    /// for larger types. Any other value leaves the positions unchanged.
    /// </summary>
    private void SetMaskPartPos(maskType type)
    {

        if (type == maskType.small)
        {
            MaskLeft_part.transform.localPosition = new Vector3(-350, 0, 0);
            MaskRight_part.transform.localPosition = new Vector3(350, 0, 0);
            MaskTob_part.transform.localPosition = new Vector3(0, 645, 0);
            MaskBottom_part.transform.localPosition = new Vector3(0, -555, 0);
            return;
        }
        if (type == maskType.middle)
        {
            MaskLeft_part.transform.localPosition = new Vector3(-370, 0, 0);
            MaskRight_part.transform.localPosition = new Vector3(370, 0, 0);
            MaskTob_part.transform.localPosition = new Vector3(0, 645, 0);
            MaskBottom_part.transform.localPosition = new Vector3(0, -595, 0);
            return;
        }
        if (type == maskType.large)
        {
            MaskLeft_part.transform.localPosition = new Vector3(-390, 0, 0);
            MaskRight_part.transform.localPosition = new Vector3(390, 0, 0);
            MaskTob_part.transform.localPosition = new Vector3(0, 685, 0);
            MaskBottom_part.transform.localPosition = new Vector3(0, -595, 0);
            return;
        }


    }

    /// <summary>
    /// Hides both size masks, then shows one of them. Size 1 uses the small mask with small
    /// spacing, and sizes 2 and 3 use the large mask with middle spacing. Any other size leaves
    /// both masks hidden and the edges where they were.
    /// </summary>
    private void SetMaskSize(int size)
    {
        LargeMask.SetActive(false);
        SmallMask.SetActive(false);
        if (size == 1)         //小号地格
        {
            SmallMask.SetActive(true);
            SetMaskPartPos(maskType.small);
        }
        else if (size == 2)
        {
            LargeMask.SetActive(true);
            SetMaskPartPos(maskType.middle);
        }
        else if (size == 3)
        {
            LargeMask.SetActive(true);
            SetMaskPartPos(maskType.middle);
        }

    }

    /// <summary>
    /// 移动镜头到指定的格子，显示蒙版，并激活格子响应事件
    /// </summary>
    /// <param name="GuideID"></param>
    private void FocusLandByID(int GuideID)
    {
        Log.W(string.Format("FocusLandByID()   GuideID============================={0}", GuideID));
        GuideMgr.Instance.GuideCityMask.SetActive(true);
        ChangerGuideCityMaskView(true);

        string ClickRegionID = ConfigMgr.Instance.getTable("player_guide")[GuideID.ToString()]["click_region"];

        int regionID = int.Parse(ClickRegionID);
        int LandID = -1;
        // Uses the same region-to-tile mapping as OnGuideCityMaskEvent, but here a missing
        // building leaves LandID at -1 and CreatMaskSize holding its previous value.
        if (regionID > 10000)//点击的是高级建筑
        {
            int buildingType = int.Parse(ConfigMgr.Instance.getTable("city_building")[ClickRegionID]["buildingtype"]);
            CityBuildInfo cityBuild = DataMgr.Instance.GetHighestLvBuild((BuildingType)buildingType);
            if (cityBuild != null)
            {
                LandID = cityBuild.LandID;
                CreatMaskSize = int.Parse(ConfigMgr.Instance.getTable("land_info")[LandID.ToString()]["size"]);
            }
        }
        else
        {
            LandID = regionID;
            CreatMaskSize = int.Parse(ConfigMgr.Instance.getTable("land_info")[LandID.ToString()]["size"]);
        }
        
        // Both size masks stay hidden until the camera arrives, and then OnMoveCameraComplete
        // shows the matching one.
        LargeMask.gameObject.SetActive(false);
        SmallMask.gameObject.SetActive(false);
       
        Lock();
        
        // With no tile, the mask stays locked, but no camera move starts and CurGuidefloorBoxID is
        // left as it was.
        if (LandID != -1)
        {
            // The handler is subscribed before MainCamMoveToLand so that a completion raised by
            // that call is not missed, and OnMoveCameraComplete removes it again.
            EventSysteam.MoveCamerMsg += new EventSysteam.MoveCamer(OnMoveCameraComplete);
            Log.W(string.Format("FocusLandByID()   LandID============================={0}", LandID));
            CitySceneMgr.Instance.MainCamMoveToLand(LandID, 4);

            CurGuidefloorBoxID = LandID;
            GameObject model = CitySceneMgr.Instance.mCityLandRoot.FindChild("land" + LandID).gameObject;
           
        }
        else
        {
            Log.W(string.Format("FocusLandByID()   LandID == -1============================={0}", LandID));
        }

    }

    private void OnMoveCameraComplete()
    {
        // Unsubscribing first makes this handler run once, so later camera moves do not resize the
        // mask. Removing a new delegate works because delegates compare equal by target and
        // method.
        EventSysteam.MoveCamerMsg -= new EventSysteam.MoveCamer(OnMoveCameraComplete);
        // Passing false clears IsMaskCenter and routes UI input through the main UI camera instead
        // of the front one.
        ChangerGuideCityCollider(false);
        
        //容错
        if(CreatMaskSize!=0)
        {
            SetMaskSize(CreatMaskSize);
        }

    }

    private void ChangerGuideCityCollider(bool isCollider)
    {
        GuideMgr.Instance.IsMaskCenter = isCollider;
        if (isCollider)
        {
            UIMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
            Log.W("ChangerGuideCityCollider EventCamera.MostFrontUICamera true");
        }
        else
        {
            UIMgr.Instance.SetUIEventSystem(EventCamera.MainUICamera);
            Log.W("ChangerGuideCityCollider EventCamera.MainUICamera true");
        }
    }

    /// <summary>
    /// Sets all five pieces to isOpen. The size masks are changed only when closing, because on
    /// opening SetMaskSize chooses which one to show.
    /// </summary>
    private void ChangerGuideCityMaskView(bool isOpen)
    {
        if (!isOpen)
        {
            if (LargeMask)
            {
                LargeMask.SetActive(isOpen);
            }
            if (SmallMask)
            {
                SmallMask.SetActive(isOpen);
            }
        }
        if (MaskLeft_part)
        {
            MaskLeft_part.SetActive(isOpen);
        }

        if (MaskRight_part)
        {
            MaskRight_part.SetActive(isOpen);
        }

        if (MaskTob_part)
        {
            MaskTob_part.SetActive(isOpen);
        }

        if (MaskBottom_part)
        {
            MaskBottom_part.SetActive(isOpen);
        }
        if (Center_part)
        {
            Center_part.SetActive(isOpen);
        }
    }
    #endregion

    public override void StartGuide()
    {
        // Removing the handler before adding it keeps a single TouchfloorFunc subscription even if
        // StartGuide runs more than once on the same instance.
        EventSysteam.Touchfloor -= TouchfloorFunc;
        EventSysteam.Touchfloor += TouchfloorFunc;
        Log.G("OpenGuide 引导类型为：地格：{0}", _guiderId);
        FocusLandByID(_guiderId);
    }

    public override void CompleteGuide()
    {
        EventSysteam.Touchfloor -= TouchfloorFunc;

        Log.G("CompleteRechange 点击类型为:地格");
        // Input returns to the front UI camera with IsMaskCenter set, the mask is hidden and city
        // camera movement reopens, and only after that is the step saved under _guiderId.
        ChangerGuideCityCollider(true);
        GuideMgr.Instance.GuideCityMask.SetActive(false);
        ChangerGuideCityMaskView(false);
        CitySceneMgr.Instance.OpenMainCameraMove();

        GuideMgr.Instance.Send_SaveGuideStep_Request(_guiderId);
    }

    
}
