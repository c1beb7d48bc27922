/*
 * Switches the game between the city, kingdom and alliance scenes. Change_Scene records the
 * previous scene and closes the guide unless a guide drama is running. It then leaves the previous
 * scene's manager and enters the new one. The notice opens only for the city.
 */
using UnityEngine;

public class SceneMgr : MonoBehaviour
{

    static SceneMgr m_Instance;
    /// <summary>
    /// Set in Start, so it is null until Start has run.
    /// </summary>
    public static SceneMgr Instance
    {
        get
        {
            return m_Instance;
        }
    }

    public Scene_Type Cur_Scene = Scene_Type.Scene_City;
    public Scene_Type Pre_Scene;
    public bool Scene_Changing = false;
    void Start()
    {
        m_Instance = this;
    }

    public void Change_Scene(Scene_Type _type)
    {
        // Defaults the kingdom target to tile (500,500).
        Change_Scene(_type, new Vctor2(500,500));
    }

    public void Change_Scene(Scene_Type _type, Vctor2 target)
    {
        Scene_Changing = true;
        Pre_Scene = Cur_Scene;
        if (GuideDramaAmendMgr.Is_GuideDAing == false)
        {
            EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>((uint)ECoreEventType.EID_CLOSE_GUIDE, true));
        }
        // Leaving comes before entering; if _type equals the current scene, that scene is left and
        // entered again.
        switch (Pre_Scene)
        {
            case Scene_Type.Scene_City:
                CitySceneMgr.Instance.Leave_City();
                break;
            case Scene_Type.Scene_KingDom:

                KindomSceneMgr.Instance.Leave_KingDom();
                break;
            case Scene_Type.Scene_Alliance:
                AllianceSceneMgr.Instance.Leave_AllianceScene();
                break;
        }

        Cur_Scene = _type;

        switch (Cur_Scene)
        {
            case Scene_Type.Scene_City:
                EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>((uint)ECoreEventType.EID_OPEN_NOTICE, true));
                CitySceneMgr.Instance.Goto_City();
                break;
            case Scene_Type.Scene_KingDom:
                EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>((uint)ECoreEventType.EID_OPEN_NOTICE, false));
                KindomSceneMgr.Instance.Goto_KingDom(target);
                KindomSceneMgr.Instance.m_CameraDrag.Last_Change_Scene = true;
                break;
            case Scene_Type.Scene_Alliance:
                EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>((uint)ECoreEventType.EID_OPEN_NOTICE, false));
                AllianceSceneMgr.Instance.GoTo_AllianceScene();
                break;
        }
    }
}
