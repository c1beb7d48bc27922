/*
 * Stages a scripted attack on the kingdom map for the guide. InitWildMapEnemy marks four castle
 * tiles and works out a target tile and start tiles around each. It then spawns ten army models
 * aimed at those targets, raises the march event and starts the camera sweep and an attack sound.
 * When EventSysteam raises RemoveALL, everything in ArmyGroup and FireEffGroup is destroyed, and
 * the scene changes to the kingdom view at the player's current castle.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuideDramaAmendMgr : MonoBehaviour
{
    /// <summary>
    /// Static flag that startGuideDrama clears; nothing in this class sets it to true.
    /// </summary>
    public static bool Is_GuideDAing = false;
    /// <summary>
    /// Main target tile. Awake copies it from vec_tiaozhuan_pot (256, 49), CreatTargetPos reads it
    /// for ATarget and the A start tiles, and startGuideDrama overwrites it with the player's
    /// castle tile.
    /// </summary>
    public Vctor2 vec_tiaozhuan;
    /// <summary>
    /// The three other attacked tiles, set in Awake to (258, 44), (253, 43) and (257, 55);
    /// CreatTargetPos gives each its own target and start tiles.
    /// </summary>
    public Vctor2 other_POS_a;
    public Vctor2 other_POS_b;
    public Vctor2 other_POS_c;

    private static GuideDramaAmendMgr Inst;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null before Awake and after destruction;
    /// GuideDACamove reaches CloseMask through it.
    /// </summary>
    public static GuideDramaAmendMgr Instance
    {
        get
        {
            return Inst;
        }
    }
    public static Vctor2 vec_tiaozhuan_pot = new Vctor2(256, 49);

    string ResPath = "march/";

    string TemplargeModelGroup = "TemplargeModelGroup";
    
    public marchinfo minfo = new marchinfo();

    public List<Army_Info> marchMgrAlist = new List<Army_Info>();


    /// <summary>
    /// Every model spawned by Creat_BigArmy; RemoveALLFuncl destroys and clears them.
    /// </summary>
    public List<GameObject> ArmyGroup = new List<GameObject>();

    public Dictionary<Vector3, GameObject> FireEffGroup = new Dictionary<Vector3, GameObject>();

    /// <summary>
    /// World positions of the start tiles around each target, filled by CreatTargetPos: _a is one
    /// tile lower in y, _b one lower in x and one higher in y, _c one higher in both.
    /// </summary>
    private Vector3 AstartPos_a;
    private Vector3 AstartPos_b;
    private Vector3 AstartPos_c;

    private Vector3 BstartPos_a;
    private Vector3 BstartPos_b;
    private Vector3 BstartPos_c;

    private Vector3 CstartPos_a;
    private Vector3 CstartPos_b;
    private Vector3 CstartPos_c;

    private Vector3 DstartPos_a;
    private Vector3 DstartPos_b;
    private Vector3 DstartPos_c;


    private Vector3 ATarget;
    private Vector3 BTarget;
    private Vector3 CTarget;
    private Vector3 DTarget;

    /// <summary>
    /// For each city, the left, right and button anchors are moved to a start tile, and their
    /// moveRoot children hold the spawned model; Awake fills all of them by scene path.
    /// </summary>
    public Transform city_a_Left;
    public Transform city_a_right;
    public Transform city_a_button;

    public Transform city_a_Left_moveRoot;
    public Transform city_a_right_moveRoot;
    public Transform city_a_Button_moveRoot;


    public Transform city_b_Left;
    public Transform city_b_right;
    public Transform city_b_button;

    public Transform city_b_Left_moveRoot;
    public Transform city_b_right_moveRoot;
    public Transform city_b_Button_moveRoot;


    public Transform city_c_Left;
    public Transform city_c_right;
    public Transform city_c_button;

    public Transform city_c_Left_moveRoot;
    public Transform city_c_right_moveRoot;
    public Transform city_c_Button_moveRoot;


    public Transform city_d_Left;
    public Transform city_d_right;
    public Transform city_d_button;

    public Transform city_d_Left_moveRoot;
    public Transform city_d_right_moveRoot;
    public Transform city_d_Button_moveRoot;

    public bool DADesEFF;

    /// <summary>
    /// Tile of the first castle InitWildMapEnemy marks, and the GridX/GridY written into every
    /// marked castle's PointInfo.
    /// </summary>
    public int targetPositionx;

    public int targetPositiony;

    /// <summary>
    /// Static, so the delegate is built on the first run and reused by every later run and
    /// instance.
    /// </summary>
    static TimerUtil.TimeoutDelegate ry;

    private void Awake()
    {
        Inst = this;
        vec_tiaozhuan = vec_tiaozhuan_pot;
        other_POS_a = new Vctor2(258, 44);
        other_POS_b = new Vctor2(253, 43);
        other_POS_c = new Vctor2(257, 55);



        // GameObject.Find returns null for a missing or inactive object, so each lookup here
        // throws unless its path is present and active in the scene.
        city_a_Left = GameObject.Find("RoadRoot_GuideDrama/AmentCity_a/left").transform;
        city_a_right = GameObject.Find("RoadRoot_GuideDrama/AmentCity_a/right").transform;
        city_a_button = GameObject.Find("RoadRoot_GuideDrama/AmentCity_a/button").transform;

        city_a_Left_moveRoot = GameObject.Find("RoadRoot_GuideDrama/AmentCity_a/left/Left_moveRoot").transform;
        city_a_right_moveRoot = GameObject.Find("RoadRoot_GuideDrama/AmentCity_a/right/right_moveRoot").transform;
        city_a_Button_moveRoot = GameObject.Find("RoadRoot_GuideDrama/AmentCity_a/button/Button_moveRoot").transform;



        city_b_Left = GameObject.Find("RoadRoot_GuideDrama/AmentCity_b/left").transform;
        city_b_right = GameObject.Find("RoadRoot_GuideDrama/AmentCity_b/right").transform;
        city_b_button = GameObject.Find("RoadRoot_GuideDrama/AmentCity_b/button").transform;

   
        city_b_Left_moveRoot = GameObject.Find("RoadRoot_GuideDrama/AmentCity_b/left/Left_moveRoot").transform;
        city_b_right_moveRoot = GameObject.Find("RoadRoot_GuideDrama/AmentCity_b/right/right_moveRoot").transform;
        city_b_Button_moveRoot = GameObject.Find("RoadRoot_GuideDrama/AmentCity_b/button/Button_moveRoot").transform;


        city_c_Left = GameObject.Find("RoadRoot_GuideDrama/AmentCity_c/left").transform;
        city_c_right = GameObject.Find("RoadRoot_GuideDrama/AmentCity_c/right").transform;
        city_c_button = GameObject.Find("RoadRoot_GuideDrama/AmentCity_c/button").transform;

  
        city_c_Left_moveRoot = GameObject.Find("RoadRoot_GuideDrama/AmentCity_c/left/Left_moveRoot").transform;
        city_c_right_moveRoot = GameObject.Find("RoadRoot_GuideDrama/AmentCity_c/right/right_moveRoot").transform;
        city_c_Button_moveRoot = GameObject.Find("RoadRoot_GuideDrama/AmentCity_c/button/Button_moveRoot").transform;


        city_d_Left = GameObject.Find("RoadRoot_GuideDrama/AmentCity_d/left").transform;
        city_d_right = GameObject.Find("RoadRoot_GuideDrama/AmentCity_d/right").transform;
        city_d_button = GameObject.Find("RoadRoot_GuideDrama/AmentCity_d/button").transform;

      
        city_d_Left_moveRoot = GameObject.Find("RoadRoot_GuideDrama/AmentCity_d/left/Left_moveRoot").transform;
        city_d_right_moveRoot = GameObject.Find("RoadRoot_GuideDrama/AmentCity_d/right/right_moveRoot").transform;
        city_d_Button_moveRoot = GameObject.Find("RoadRoot_GuideDrama/AmentCity_d/button/Button_moveRoot").transform;

        // Removed again in OnDestroy, so a destroyed instance is not called when RemoveALL is
        // raised.
        EventSysteam.RemoveALL += RemoveALLFuncl;
    }

    public void OnDestroy()
    {
        Inst = null;
        EventSysteam.RemoveALL -= RemoveALLFuncl;
    }

    void RemoveALLFuncl()
    {
       DADesEFF = true;
        for (int i = 0; i < ArmyGroup.Count; i++)
        {
            Destroy(ArmyGroup[i]);
        }

        // Both collections are cleared only after these loops, because changing a Dictionary while
        // enumerating it throws.
        foreach (var item in FireEffGroup)
        {
            Destroy(item.Value);
        }

        ArmyGroup.Clear();
        FireEffGroup.Clear();

        startGuideDrama();
    }


    void startGuideDrama()
    {
        // Stops the attack sound that InitWildMapEnemy started under the same name.
        GameMgr.Instance.mAudioMgr.StopEffectSound("attackm");
        Is_GuideDAing = false;

        UserCastleInfo temp1 = DataMgr.Instance.GetCurCastleInfo();

        // With no current castle info, the sound still stops and the flag still clears, but the
        // scene does not change and vec_tiaozhuan keeps its old tile.
        if (temp1 != null)
        {
            vec_tiaozhuan = new Vctor2(temp1.PosX, temp1.PosY);
            SceneMgr.Instance.Change_Scene(Scene_Type.Scene_KingDom, vec_tiaozhuan);
        }
    }

    public void InitWildMapEnemy()
    {

        #region mark

        UIMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);

        UIMgr.Instance.Offset(EUIPage.UI_MainMenu);
        UIMgr.Instance.Close(EUIPage.UI_Kingdom);


        //========================  the city is attacked  ========================//
        InitEnemy(targetPositionx, targetPositiony);
        InitEnemy(other_POS_a.x, other_POS_a.y);
        InitEnemy(other_POS_b.x, other_POS_b.y);
        InitEnemy(other_POS_c.x, other_POS_c.y);


        // Must run before Start_CreatAll, which reads the targets and start positions filled here.
        CreatTargetPos();


        CreatMUInfo();
        Start_CreatAll();

        Log.W("velnetro InitWildMapEnemy");


        EventSysteam.RaiseMarchStartAttack(minfo);

        //<cameraMove>
        KindomSceneMgr.Instance.m_CameraDrag.gameObject.GetComponent<GuideDACamove>().Inst();
        GameMgr.Instance.mAudioMgr.PlayEffectSound("attackm", true, 0.2f);
        //</cameraMove>
        
        float countdown = 1.2f;
        if (ry == null)
        { ry = delegate () { KindomSceneMgr.Instance.m_CameraDrag.Set_Guide_distance_DA_far(); }; }
        // After 1.2 seconds the timer calls the cached delegate, which switches the kingdom camera
        // to its far guide distance.
        TimerUtil.SetCountdown(countdown, ry);

        #endregion

    }

    /// <summary>
    /// Builds a level-20 player-castle PointInfo whose GridX and GridY always come from
    /// targetPositionx and targetPositiony, whichever tile it is then placed on.
    /// </summary>
    void InitEnemy(int cityPosX, int cityPosY)
    {
        Vctor2 temp_xy = new Vctor2(cityPosX, cityPosY);

        PointInfo temp = new PointInfo();
        temp.Ptype = PointType.type_playercastle;
        temp.grid_name = string.Empty;
        temp.GridX = targetPositionx;
        temp.GridY = targetPositiony;
        temp.grid_level = 20;

        Set_Kingdom_Castle(cityPosX, cityPosY, temp);
    }

    private void Set_Kingdom_Castle(int _landx, int _landy, PointInfo _info)
    {
        Vctor2 _vec = new Vctor2(_landx, _landy);
        // A tile missing from the loaded land dictionary is skipped, with no sprite and no error.
        if (KindomSceneMgr.Instance.LandMgr_Dic_ContainKey(_vec) == true)
        {
            Set_Build_Pic(KindomSceneMgr.Instance.m_Kland_Dic[_vec], _info, _info.grid_level, string.Empty, 0);
        }
    }

    private void Set_Build_Pic(KLandMgr _kLand, PointInfo _info, int _Newlevel, string _tag_SpriteName, uint _Army_id)
    {
        // The head position comes from the PointInfo grid fields, so for all four marked castles
        // it is the targetPosition tile.
        Vctor2 _vec_head = new Vctor2(_info.GridX, _info.GridY);
        string _spriteName = "City_3";
        UIKingdomSpriteMgr _KUIManagerTemp = new UIKingdomSpriteMgr(_kLand.gameObject, _spriteName, _tag_SpriteName, _vec_head, _Army_id, _info);

        if (_KUIManagerTemp != null)
        {
            UIMgr.Instance.Set_build_sprite(_KUIManagerTemp);
        }
    }

    /// <summary>
    /// Places POS at startPos with its height fixed at 151 and resets the move root to zero. It
    /// then parents a fresh model under that root at zero offset and unit scale, and gives it
    /// Target to attack.
    /// </summary>
    public void Creat_BigArmy(Vector3 startPos, Transform POS, Transform m_Parent, int direction, Vector3 Target)
    {
        GameObject temGameObject = null;

        // If the prefab is missing, Resources.Load returns null and Instantiate throws.
        temGameObject = Instantiate(Resources.Load(ResPath + TemplargeModelGroup)) as GameObject;

        POS.localPosition = new Vector3(startPos.x, 151, startPos.z);
        m_Parent.localPosition = Vector3.zero;

        temGameObject.transform.parent = m_Parent;
        temGameObject.transform.localPosition = Vector3.zero;
        temGameObject.transform.localScale = Vector3.one;
        temGameObject.transform.localRotation = new Quaternion();
        temGameObject.GetComponent<TemplargeModelGroup>().AttackTarget = Target;

        ArmyGroup.Add(temGameObject);

    }

    void CreatTargetPos()
    {

        ATarget = KindomSceneMgr.Instance.GetLandPositionByXY(vec_tiaozhuan.x, vec_tiaozhuan.y);
        BTarget = KindomSceneMgr.Instance.GetLandPositionByXY(other_POS_a.x, other_POS_a.y);
        CTarget = KindomSceneMgr.Instance.GetLandPositionByXY(other_POS_b.x, other_POS_b.y);
        DTarget = KindomSceneMgr.Instance.GetLandPositionByXY(other_POS_c.x, other_POS_c.y);


        // With vec_tiaozhuan at (256, 49), the start tiles are (256, 48), (255, 50) and (257, 50).
        AstartPos_a = KindomSceneMgr.Instance.GetLandPositionByXY(vec_tiaozhuan.x, vec_tiaozhuan.y - 1);
        AstartPos_b = KindomSceneMgr.Instance.GetLandPositionByXY(vec_tiaozhuan.x - 1, vec_tiaozhuan.y + 1);
        AstartPos_c = KindomSceneMgr.Instance.GetLandPositionByXY(vec_tiaozhuan.x + 1, vec_tiaozhuan.y + 1);

        BstartPos_a = KindomSceneMgr.Instance.GetLandPositionByXY(other_POS_a.x, other_POS_a.y - 1);
        BstartPos_b = KindomSceneMgr.Instance.GetLandPositionByXY(other_POS_a.x -1 , other_POS_a.y + 1);
        BstartPos_c = KindomSceneMgr.Instance.GetLandPositionByXY(other_POS_a.x + 1, other_POS_a.y + 1);

        CstartPos_a = KindomSceneMgr.Instance.GetLandPositionByXY(other_POS_b.x, other_POS_b.y - 1);
        CstartPos_b = KindomSceneMgr.Instance.GetLandPositionByXY(other_POS_b.x - 1, other_POS_b.y + 1);
        CstartPos_c = KindomSceneMgr.Instance.GetLandPositionByXY(other_POS_b.x + 1, other_POS_b.y + 1);

        DstartPos_a = KindomSceneMgr.Instance.GetLandPositionByXY(other_POS_c.x, other_POS_c.y - 1);
        DstartPos_b = KindomSceneMgr.Instance.GetLandPositionByXY(other_POS_c.x - 1, other_POS_c.y + 1);
        DstartPos_c = KindomSceneMgr.Instance.GetLandPositionByXY(other_POS_c.x + 1, other_POS_c.y + 1);
    }

    /// <summary>
    /// Cities A and D get left, right and button armies, B and C only right and button, ten in all.
    /// Left starts from _b, right from _c and button from _a, and each army aims at its own city's
    /// target.
    /// </summary>
    void Start_CreatAll()
    {
        Creat_BigArmy(AstartPos_b, city_a_Left, city_a_Left_moveRoot, 1, ATarget);
        Creat_BigArmy(AstartPos_c, city_a_right, city_a_right_moveRoot, 2, ATarget);
        Creat_BigArmy(AstartPos_a, city_a_button, city_a_Button_moveRoot, 3, ATarget);

        Creat_BigArmy(BstartPos_c, city_b_right, city_b_right_moveRoot, 2, BTarget);
        Creat_BigArmy(BstartPos_a, city_b_button, city_b_Button_moveRoot, 3, BTarget);

        Creat_BigArmy(CstartPos_c, city_c_right, city_c_right_moveRoot, 2, CTarget);
        Creat_BigArmy(CstartPos_a, city_c_button, city_c_Button_moveRoot, 3, CTarget);

        Creat_BigArmy(DstartPos_b, city_d_Left, city_d_Left_moveRoot, 1, DTarget);
        Creat_BigArmy(DstartPos_c, city_d_right, city_d_right_moveRoot, 2, DTarget);
        Creat_BigArmy(DstartPos_a, city_d_button, city_d_Button_moveRoot, 3, DTarget);

    }

    void CreatMUInfo()
    {
        // Cleared first so a repeated run does not add a second pair of entries.
        marchMgrAlist.Clear();
        Army_Info a1 = new Army_Info();
        a1.AID = 1011;
        a1.ACount = 1;
        Army_Info a2 = new Army_Info();
        a2.AID = 1041;
        a2.ACount = 1;
        marchMgrAlist.Add(a1);
        marchMgrAlist.Add(a2);
    }

    #region mark

    public void OpenMask()
    {
        GuideMgr.Instance.GuideRoot.gameObject.SetActive(true);
        GuideMgr.Instance.GuiideMask.SetActive(true);
    }

    /// <summary>
    /// Like OpenMask, but first switches off the TweenPosition on the mask's bg1 and bg2 children;
    /// if either child is missing, FindChild gives null and GetComponent throws.
    /// </summary>
    public void ShowMask()
    {
        Transform ope_bg1 = GuideMgr.Instance.GuiideMask.transform.FindChild("bg1");
        Transform ope_bg2 = GuideMgr.Instance.GuiideMask.transform.FindChild("bg2");
        TweenPosition twp1 = ope_bg1.GetComponent<TweenPosition>();
        TweenPosition twp2 = ope_bg2.GetComponent<TweenPosition>();
        twp1.SetSafeEnable(false);
        twp2.SetSafeEnable(false);
        GuideMgr.Instance.GuideRoot.gameObject.SetActive(true);
        GuideMgr.Instance.GuiideMask.SetActive(true);
    }
    /// <summary>
    /// Switches both background tweens back on and rewinds them, then hides the mask while
    /// GuideRoot stays active; GuideDACamove calls this two seconds after its sweep stops.
    /// </summary>
    public void CloseMask()
    {
        Transform ope_bg1 = GuideMgr.Instance.GuiideMask.transform.FindChild("bg1");
        Transform ope_bg2 = GuideMgr.Instance.GuiideMask.transform.FindChild("bg2");
        TweenPosition twp1 = ope_bg1.GetComponent<TweenPosition>();
        TweenPosition twp2 = ope_bg2.GetComponent<TweenPosition>();
        twp1.SetSafeEnable(true);
        twp2.SetSafeEnable(true);
        twp1.ResetToBeginning();
        twp2.ResetToBeginning();
        GuideMgr.Instance.GuiideMask.SetActive(false);
    }

    /// <summary>
    /// Acts only while GuideDramaMgr reports a drama running: it closes the mask, the guide UI and
    /// the guide root, then clears that flag.
    /// </summary>
    public void restart()
    {
        if (GuideDramaMgr.IsGuideDramaing)
        {
            CloseMask();
            GuideMgr.Instance.CloseGuideUI();
            GuideMgr.Instance.GuideRoot.gameObject.SetActive(false);
            GuideDramaMgr.ChangeIsGuideDramaing(false);
        }
    }
    #endregion
}
