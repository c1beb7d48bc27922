using System.Collections.Generic;
using UnityEngine;
using proto.new_message;

/// <summary>
/// City-scene component for newly trained troops: the walkers (Armywalk) follow TargetPosGroup
/// from one of the PosStart points; each of up to three cities parks its army models under its own
/// parent (AllCityParentGroup, filled by UITraining). When a walk ends, the next army refresh is
/// reported as army creation (p_TrainIngIscomplete) once.
/// </summary>
public class armygather : MonoBehaviour
{
    public static armygather Instance;

    /// <summary>City guid to the parent of that city's army models; only the current city's shows.</summary>
    public Dictionary<uint, Transform> AllCityParentGroup = new Dictionary<uint, Transform>();
    public Transform modleParent_one;
    public Transform modleParent_se;
    public Transform modleParent_th;

    /// <summary>Waypoints every walker follows in order.</summary>
    public List<Transform> TargetPosGroup = new List<Transform>();
    /// <summary>Start points, one per walker; the last one's walker reports the end of the walk.</summary>
    public List<Transform> PosStart = new List<Transform>();

    /// <summary>The gathering flag and where it stands.</summary>
    public GameObject FlagPrefab;
    public Transform FlagRoot;
    GameObject m_Flag;

    /// <summary>Set by the training page so the army refresh it asks for raises no update event.</summary>
    public bool p_DontUptateMatrix;
    /// <summary>True from the end of a training walk until the army refresh that reports it.</summary>
    public bool p_TrainIngIscomplete;

    void Awake()
    {
        Instance = this;
        EventSysteam.ArmywalkComplate += OnArmywalkComplate;
        EventSysteam.ArmyInfo_Response += OnArmyInfoResponse;
    }

    void OnDestroy()
    {
        EventSysteam.ArmywalkComplate -= OnArmywalkComplate;
        EventSysteam.ArmyInfo_Response -= OnArmyInfoResponse;
        if (Instance == this) Instance = null;
    }

    /// <summary>(Re)places the gathering flag of the current city and shows only that city's models.</summary>
    public void CreatFlag()
    {
        if (m_Flag != null) Destroy(m_Flag);
        if (FlagPrefab != null)
        {
            m_Flag = Instantiate(FlagPrefab) as GameObject;
            m_Flag.SetGridChild(FlagRoot != null ? FlagRoot : transform, true);
        }
        foreach (KeyValuePair<uint, Transform> pair in AllCityParentGroup)
        {
            if (pair.Value != null) pair.Value.gameObject.SetActive(pair.Key == DataMgr.CCastleGuid);
        }
    }

    void OnArmywalkComplate(int seq, int armyType)
    {
        p_TrainIngIscomplete = true;
        reserveServiceMgr.Instance.c2s_get_AllCity_army_trap_data_request();
    }

    void OnArmyInfoResponse(internal_operate_type type)
    {
        if (type == internal_operate_type.internal_operate_type_create_army) p_TrainIngIscomplete = false;
    }
}
