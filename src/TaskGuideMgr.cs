/*
 * Shows and hides task-guide pointers: a small hand, a large hand with a circle, and pools of
 * highlight circles over city lands, kingdom points and UI pages. The instance registers itself
 * and caches its child templates in Start, so every other member relies on Start having run. The
 * show methods set is_Showing and dispatch the main-menu guide event with false, and Hide_Hand
 * resets everything. Two coroutines lead the player to a task target: one finds and clicks a city
 * building, and the other opens land info at kingdom_Targert_Pos. Get_Targert_Point sends the
 * network request for that kingdom target.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class TaskGuideMgr : MonoBehaviour
{
    /// <summary>
    /// Assigned only in Start, so Instance returns null until this component has started.
    /// </summary>
    static TaskGuideMgr m_Instance;
    public static TaskGuideMgr Instance
    {
        get
        {
            return m_Instance;
        }
    }

    public bool is_Showing = false;
    public bool is_UI_Showing = false;
    /// <summary>
    /// Show_Large_Hand_UI clears this flag, and Judge_IF_Targert_Btn_Clicked reads it 0.1 s later;
    /// if nothing sets it to true in that window, the guide is hidden.
    /// </summary>
    public bool Targert_Btn_Clicked = false;
    /// <summary>
    /// Every Show_Hand(int, ...) and Show_Circle call appends a name, and nothing in this class
    /// clears the list, so names accumulate across guides, including repeats.
    /// </summary>
    public List<string> list_land_Name = new List<string>();

    public uint cur_Task_id = 0;
    /// <summary>
    /// Turned into a child name by I_Task_Guide_Monster; for example (12, 34) gives "land12_34".
    /// </summary>
    public Vctor2 kingdom_Targert_Pos;

    GameObject m_Guide_Hand_Small;
    UISprite m_Spr_HandH_S;

    public bool Find_Task_Building_Running = false;

    GameObject m_Guide_Hand_Large;
    UISprite m_Spr_HandC_L;
    UISprite m_Spr_HandH_L;
    TweenPosition m_TP_HandH_L;

    /// <summary>
    /// These defaults are applied by Show_Hand with type 2: a 120x115 circle, a hand mirrored
    /// horizontally by the -1 x scale, and a tween running between (-56, 35) and (-46, 30).
    /// </summary>
    Vctor2 L_Circle_Size = new Vctor2(120, 115);
    Vector3 L_Hand_Scale = new Vector3(-1f, 1f, 1f);
    Vctor2 L_Hand_Size = new Vctor2(112, 78);
    Vector3 L_Hand_Pos0 = new Vector3(-56f, 35f, 0f);
    Vector3 L_Hand_Pos1 = new Vector3(-46f, 30f, 0f);

    GameObject m_Guide_Circle_Small;
    GameObject m_Guide_Circle_Large;
    /// <summary>
    /// Pools of circle copies, created on first use and indexed by the slot number passed to
    /// Show_Circle.
    /// </summary>
    List<GameObject> list_Circle_Small;
    List<GameObject> list_Circle_Large;

    /// <summary>
    /// Copies of the large hand placed under UI pages. The null check in Hide_Hand covers copies
    /// destroyed along with their page.
    /// </summary>
    List<GameObject> list_UI_Page_Copy = new List<GameObject>();

    public bool Task_Guid_Waited = false;
    public string Task_BtnName = string.Empty;


    void Start()
    {
        m_Instance = this;

        Instance_Hand();
    }

    void Instance_Hand()
    {
        // The lookups need children named Small_Hand, Large_Hand, Small_Circle and Large_Circle;
        // if any is missing, .gameObject throws a NullReferenceException in Start.
        m_Guide_Hand_Small = transform.FindChild("Small_Hand").gameObject;
        m_Spr_HandH_S = m_Guide_Hand_Small.transform.FindChild("Sprite").GetComponent<UISprite>();

        m_Guide_Hand_Large = transform.FindChild("Large_Hand").gameObject;
        m_Spr_HandC_L = m_Guide_Hand_Large.transform.GetComponent<UISprite>();
        m_Spr_HandH_L = m_Guide_Hand_Large.transform.FindChild("Sprite").GetComponent<UISprite>();
        m_TP_HandH_L = m_Spr_HandH_L.transform.GetComponent<TweenPosition>();

        m_Guide_Circle_Small = transform.FindChild("Small_Circle").gameObject;
        m_Guide_Circle_Large = transform.FindChild("Large_Circle").gameObject;
    }

    /// <summary>
    /// With _type 1 the small hand goes to _Vec's x and y with z forced to 0. With 2 the large hand
    /// gets the default layout. Any other value still records the name, sets is_Showing and sends
    /// the event, but shows nothing.
    /// </summary>
    public void Show_Hand(int _type, string _TargertName, Vector3 _Vec)
    {
        list_land_Name.Add(_TargertName);

        is_Showing = true;
        EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_Update_Task_Guide_MianMenu, false));

        if (_type == 1)
        {
            m_Guide_Hand_Small.transform.localPosition = new Vector3(_Vec.x, _Vec.y, 0);
            m_Guide_Hand_Small.SetActive(true);
        }
        else if (_type == 2)
        {
            // Depth 1 puts the circle at depth 2 and the hand at depth 3.
            Set_Show_State_L(L_Circle_Size, L_Hand_Scale, L_Hand_Size, L_Hand_Pos0, L_Hand_Pos1, 1);
            m_Guide_Hand_Large.SetActive(true);
            m_Guide_Hand_Large.transform.localPosition = new Vector3(_Vec.x, _Vec.y, 0);
        }
    }

    /// <summary>
    /// Unlike the other overload, this one records no land name, sets no flag and sends no event.
    /// </summary>
    public void Show_Hand(Vector3 _Vec)
    {
        m_Guide_Hand_Small.transform.localPosition = new Vector3(_Vec.x, _Vec.y, 0);
        m_Guide_Hand_Small.SetActive(true);
    }

    /// <summary>
    /// A slot is reused only when the pool already has more than _Num entries; otherwise a copy is
    /// appended. For example, with 2 pooled circles, _Num 1 reuses index 1, but _Num 5 appends at
    /// index 2, so slot numbers and list indexes can drift apart.
    /// </summary>
    public void Show_Circle(int _type, Vector3 _Vec, int _Num, string _landName)
    {
        list_land_Name.Add(_landName);

        is_Showing = true;
        EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_Update_Task_Guide_MianMenu, false));

        if (_type == 1)
        {
            if (list_Circle_Small == null) { list_Circle_Small = new List<GameObject>(); }

            if (list_Circle_Small.Count > _Num)
            {
                list_Circle_Small[_Num].transform.localPosition = new Vector3(_Vec.x, _Vec.y, 0);
                list_Circle_Small[_Num].SetActive(true);
            }
            else {
                GameObject obj = Instantiate(m_Guide_Circle_Small) as GameObject;
                UIUsefulTool.SetGridChild(obj, transform, 1, new Vector3(_Vec.x, _Vec.y, 0), true);
                list_Circle_Small.Add(obj);
            }
        }
        else if (_type == 2)
        {
            if (list_Circle_Large == null) { list_Circle_Large = new List<GameObject>(); }

            if (list_Circle_Large.Count > _Num)
            {
                list_Circle_Large[_Num].transform.localPosition = new Vector3(_Vec.x, _Vec.y, 0);
                list_Circle_Large[_Num].SetActive(true);
            }
            else
            {
                GameObject obj = Instantiate(m_Guide_Circle_Large) as GameObject;
                UIUsefulTool.SetGridChild(obj, transform, 1, new Vector3(_Vec.x, _Vec.y, 0), true);
                list_Circle_Large.Add(obj);
            }
        }
    }


    /// <summary>
    /// The shared template is configured first so that Instantiate copies those sprite and tween
    /// settings. The next call reconfigures that same template.
    /// </summary>
    public void Show_Large_Hand_UI(Vctor2 _Circle_Size, Vector3 _Hand_Scale, Vctor2 _Hand_Size, Vector3 _Hand_Pos0, Vector3 _Hand_Pos1, int _depth, Transform _Parent)
    {
        Targert_Btn_Clicked = false;

        is_Showing = true;
        is_UI_Showing = true;
        EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_Update_Task_Guide_MianMenu, false));

        Set_Show_State_L(_Circle_Size, _Hand_Scale, _Hand_Size, _Hand_Pos0, _Hand_Pos1, _depth);

        GameObject obj = Instantiate(m_Guide_Hand_Large) as GameObject;
        UIUsefulTool.SetGridChild(obj, _Parent, true);

        list_UI_Page_Copy.Add(obj);
    }

    /// <summary>
    /// Same as the overload above, but the copy is placed at _pos under _Parent.
    /// </summary>
    public void Show_Large_Hand_UI(Vctor2 _Circle_Size, Vector3 _Hand_Scale, Vctor2 _Hand_Size, Vector3 _Hand_Pos0, Vector3 _Hand_Pos1, int _depth, Transform _Parent, Vector3 _pos)
    {
        Targert_Btn_Clicked = false;

        is_Showing = true;
        is_UI_Showing = true;
        EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_Update_Task_Guide_MianMenu, false));

        Set_Show_State_L(_Circle_Size, _Hand_Scale, _Hand_Size, _Hand_Pos0, _Hand_Pos1, _depth);

        GameObject obj = Instantiate(m_Guide_Hand_Large) as GameObject;
        UIUsefulTool.SetGridChild(obj, _Parent, 1, _pos, true);

        list_UI_Page_Copy.Add(obj);
    }

    /// <summary>
    /// The main menu guide is re-enabled only at user level 30 or above; below that it stays off
    /// after hiding.
    /// </summary>
    public void Hide_Hand()
    {
        if (DataMgr.Instance.UserData.Level >= 30)
        {
            EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_Update_Task_Guide_MianMenu, true));
        }

        is_Showing = false;
        is_UI_Showing = false;

        m_Guide_Hand_Small.SetActive(false);
        m_Guide_Hand_Large.SetActive(false);

        // Pooled circles are only deactivated and kept for reuse by Show_Circle.
        if (list_Circle_Small != null)
        {
            for (int i = 0; i < list_Circle_Small.Count; i++)
            {
                list_Circle_Small[i].SetActive(false);
            }
        }

        if (list_Circle_Large != null)
        {
            for (int i = 0; i < list_Circle_Large.Count; i++)
            {
                list_Circle_Large[i].SetActive(false);
            }
        }

        if (list_UI_Page_Copy.Count > 0)
        {
            for (int i = 0; i < list_UI_Page_Copy.Count; i++)
            {
                if (list_UI_Page_Copy[i] != null)
                    list_UI_Page_Copy[i].SetActive(false);
            }
        }
        // UI copies are deactivated and then dropped from tracking, not destroyed.
        list_UI_Page_Copy.Clear();
    }

    /// <summary>
    /// Hides only the small hand; flags, circles and the menu event are left unchanged.
    /// </summary>
    public void Hide_Land_Hand()
    {
        m_Guide_Hand_Small.SetActive(false);
    }

    /// <summary>
    /// The depths are offset from _depth so the hand draws above the circle; for example, _depth 5
    /// gives the circle 6 and the hand 7. _Circle_Size sets the circle sprite's width and height.
    /// </summary>
    void Set_Show_State_L(Vctor2 _Circle_Size, Vector3 _Hand_Scale, Vctor2 _Hand_Size, Vector3 _Hand_Pos0, Vector3 _Hand_Pos1, int _depth)
    {
        m_Spr_HandC_L.depth = _depth + 1;
        m_Spr_HandC_L.width = _Circle_Size.x;
        m_Spr_HandC_L.height = _Circle_Size.y;

        m_Spr_HandH_L.depth = _depth + 2;
        m_Spr_HandH_L.transform.localScale = _Hand_Scale;

        m_TP_HandH_L.from = _Hand_Pos0;
        m_TP_HandH_L.to = _Hand_Pos1;
    }

    public void Fun_Task_Guide_Traning()
    {
        StartCoroutine(I_Task_Guide_Traning());
    }

    IEnumerator I_Task_Guide_Traning()
    {
        if (SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_City)
        {
            // Outside the city, the main bottom button with index Cur_Scene - 1 is pressed, and
            // the 2.5 s wait leaves time for the city scene to load.
            EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(ECoreEventType.EID_PressMainBtmBtn, ((int)SceneMgr.Instance.Cur_Scene - 1)));
            yield return new WaitForSeconds(2.5f);
        }

        // A cur_Task_id of 0 means there is no task, so the coroutine ends without guiding.
        if (Instance.cur_Task_id != 0)
        {
            // int.Parse throws if condition0 is not a number, which ends the coroutine.
            int _targert_id = int.Parse(FGetTableValue.Get_Empire_Taskstring(Instance.cur_Task_id, "condition0"));

            // Set before the search starts; the loop below polls it every 0.1 s and waits for as
            // long as it stays true.
            Find_Task_Building_Running = true;
            CitySceneMgr.Instance.Fun_Task_Guid(0, "Find_Task_Building", Scene_Type.Scene_City, _targert_id);

            string btn_name = FGetTableValue.Get_Empire_Taskstring(Instance.cur_Task_id, "condition1");
            // "NA" means the task has no button step, so only the building search runs.
            if (btn_name != "NA")
            {
                while (Find_Task_Building_Running)
                {
                    yield return new WaitForSeconds(0.1f);
                }

                CitySceneMgr.Instance.Click_Land(_targert_id);
                // A frame passes between clicking the land and hiding the guide, and another
                // before checking isTouchPanelOpen, so the touch panel can open first.
                yield return null;
                Instance.Hide_Hand();

                yield return null;

                if (UIMgr.Instance.isTouchPanelOpen)
                {
                    btn_name = FGetTableValue.Get_Empire_Taskstring(Instance.cur_Task_id, "condition1");
                    EventMgr.Instance.DispatchEvent<string>(new CoreEvent<string>(ECoreEventType.EID_TouchPanel_Show_Guide, btn_name));
                }
            }
        }
    }

    /// <summary>
    /// Does anything only when Get_Targert_Point returns true. Both branches mark the guide as
    /// pending, and Task_Guide_Monster clears that mark.
    /// </summary>
    public void Fun_Task_Guide_Monster(string _BtnName ,uint _taskid)
    {
        if (Get_Targert_Point(_taskid))
        {
            Task_BtnName = _BtnName;
            if (SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_KingDom)
            {
                Task_Guid_Waited = true;
            }
            else
            {
                // In the kingdom scene the target point reply (UIMsgTask) starts the guide once
                // it has set kingdom_Targert_Pos.
                Task_Guid_Waited = true;
            }
        }
    }

    public void Task_Guide_Monster()
    {
        Task_Guid_Waited = false;
        StartCoroutine(I_Task_Guide_Monster());
    }


    IEnumerator I_Task_Guide_Monster()
    {
        string land_name = "land" + kingdom_Targert_Pos.x + "_" + kingdom_Targert_Pos.y;
        // If the land object is not present under areaRoot, the coroutine ends silently.
        Transform _land = KindomSceneMgr.Instance.areaRoot.transform.FindChild(land_name);

        if (_land != null)
        {
            KLandMgr _Land_Mgr = _land.GetComponent<KLandMgr>();
            // Waits 1 s before requesting land info and another 0.2 s before checking whether the
            // touch panel opened.
            yield return new WaitForSeconds(1.0f);

            _Land_Mgr.OnGetLandInfo();

            yield return new WaitForSeconds(0.2f);

            if (UIMgr.Instance.isTouchPanelOpen)
            {
                EventMgr.Instance.DispatchEvent<string>(new CoreEvent<string>(ECoreEventType.EID_TouchPanel_Show_Guide, Task_BtnName));
            }
        }
    }

    /// <summary>
    /// A nonzero numeric "makething" sends a type_none request with the task id and returns false.
    /// Otherwise the type and id come from cur_Task_id, not _taskid: "(1005:3)" becomes "1005:3",
    /// and the text before the first colon gives 1005.
    /// </summary>
    public bool Get_Targert_Point(uint _taskid)
    {
        string targert_type = FGetTableValue.Get_Empire_Taskstring(_taskid, "makething");

        int _makething_id = 0;
        int.TryParse(targert_type, out _makething_id);
        
        if (_makething_id != 0)
        {
            NetMgr.Instance.UINetMsgTask.Get_Targert_Point_Request(PointType.type_none, (int)_taskid);
            
            return false;
        }

        targert_type = FGetTableValue.Get_Empire_Taskstring(Instance.cur_Task_id, "condition_type");
        string _id = FGetTableValue.Get_Empire_Taskstring(Instance.cur_Task_id, "completion_condition");
        
        _id = _id.Replace("(", string.Empty);
        _id = _id.Replace(")", string.Empty);

        string[] sArray = _id.Split(new char[] { ':' });
        // int.Parse throws if the text before the first colon is not a number.
        int i_id = int.Parse(sArray[0]);

        // The point type is chosen by substring. If no case matches, no request is sent, but the
        // method still returns true.
        if (targert_type.Contains("monster"))
        {
            NetMgr.Instance.UINetMsgTask.Get_Targert_Point_Request(PointType.type_monster, i_id);
        }
        else if (targert_type.Contains("barbarian"))
        {
            NetMgr.Instance.UINetMsgTask.Get_Targert_Point_Request(PointType.type_tribecastle, i_id);
        }
        else if (targert_type.Contains("res_gather"))
        {
            NetMgr.Instance.UINetMsgTask.Get_Targert_Point_Request(PointType.type_resourcepoint, i_id);
        }

        return true;
    }

    public void Func_Judge_UI_Guide()
    {
        // The check is deferred 0.1 s so that a target button's click handler can set
        // Targert_Btn_Clicked first.
        Invoke("Judge_IF_Targert_Btn_Clicked", 0.1f);
    }

    void Judge_IF_Targert_Btn_Clicked()
    {
        if (!Targert_Btn_Clicked)
        {
            Hide_Hand();
        }
        else {
            // The click is consumed so the next check starts from false.
            Targert_Btn_Clicked = false;
        }
    }

    
}
