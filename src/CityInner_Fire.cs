/*
 * Shows fire effects on the player's castle while it is burning and removes them on a timer or on
 * the CityInner_Fire event. InstInfo derives the remaining burn time from the castle's stored
 * last-defence time, and Related_MarchInfo_Notify reacts to an attack marching on the player's own
 * coordinates. Both gather the lands that hold a building, create effects through CreatInnerFire
 * and schedule DestroyEff. DestroyEff also cancels pending invokes, so each new schedule replaces
 * the previous one.
 */
using System.Collections.Generic;
using proto.new_message;
using UnityEngine;

public class CityInner_Fire : MonoBehaviour
{
    /// <summary>
    /// 内部火焰的显示
    /// </summary>


    private string EffectPath = "Effect/";
    private string FX_City_Wall = "FX_City_Wall";
    private string FX_CityInner_Fire = "CityInner_Fire";

    /// <summary>
    /// Set in Awake, so Instance returns the most recently awakened component.
    /// </summary>
    private static CityInner_Fire Inst = null;

    private List<CityLandInfo> NeedFireLands = new List<CityLandInfo>();

    /// <summary>
    /// Effects are recorded here only when they were attached to a land object, and DestroyEff
    /// destroys exactly these.
    /// </summary>
    private List<GameObject> InnerfireGroup = new List<GameObject>();

    GameObject landobj = null;

    GameObject buildFire = null;

    string path;
    public static CityInner_Fire Instance
    {
        get { return CityInner_Fire.Inst; }
    }

    void Awake()
    {
        Inst = this;

        EventSysteam.CityInner_Fire += CityInner_FireFunc;
    }

    void OnDestroy()
    {
        EventSysteam.CityInner_Fire -= CityInner_FireFunc;
    }

    void CityInner_FireFunc()
    {
        DestroyEff();
    }

    void DestroyEff()
    {

        for (int i = 0; i < InnerfireGroup.Count; i++)
        {
            GameObject.Destroy(InnerfireGroup[i]);
        }
        InnerfireGroup.Clear();

        // Cancels a pending DestroyEff so an older timer cannot remove freshly created effects.
        CancelInvoke();
    }
    //未被点燃时用此判断是否需要显示   目前做法是打开界面就进行代开判断
    public void InstInfo()
    {

        DestroyEff();

        UserCastleInfo userInfo = DataMgr.Instance.GetCurCastleInfo();
        string extra_Info = userInfo.reserve;
        LitJson.JsonData temp = LitJson.JsonMapper.ToObject(extra_Info);
        // The reserve string must be JSON with a last_defence value that parses as a long.
        long lastDefencTime = (long.Parse(temp["last_defence"].ToString()));
        int ReinTime = KindomSceneMgr.Instance.Judge_Castle_OnFire(lastDefencTime);
        if (ReinTime > 0)
        {
            NeedFireLands.Clear();
            foreach (var item in userInfo.CityLands)
            {
                if (item.Value.Build != null)
                {
                    NeedFireLands.Add(item.Value);
                }
            }
            CreatInnerFire();
        }
        // ReinTime is the delay in seconds, so a positive value keeps the effects for exactly that
        // long.
        Invoke("DestroyEff", ReinTime);
    }

    void CreatInnerFire()
    {
        if (NeedFireLands.Count > 0)
        {
            for (int i = 0; i < NeedFireLands.Count; i++)
            {
                // Only the land with ID 30 receives an effect, using the FX_City_Wall prefab; the
                // other collected lands are skipped.
                if (NeedFireLands[i].LandID == 30)
                {
                    path = EffectPath + FX_City_Wall;
                    buildFire = GameObject.Instantiate(Resources.Load(path)) as GameObject;
                    landobj = GetCityLandGameObj(NeedFireLands[i].LandID);
                    if (landobj != null)
                    {
                        buildFire.transform.parent = landobj.transform;
                        buildFire.transform.localPosition = Vector3.zero;
                        buildFire.transform.localScale = Vector3.one;
                        buildFire.transform.localRotation = new Quaternion();
                        buildFire.name = "InnerFire";
                        InnerfireGroup.Add(buildFire);
                    }
                }
            }
        }
    }

    private GameObject GetCityLandGameObj(int landID)
    {
        GameObject landobj = null;
        landobj = CitySceneMgr.Instance.GetCityLandObj(landID);
        return landobj;
    }
    #region Other

    void Start()
    {
    }

    void Update()
    {

    }
    #endregion
    //接收battle信息
    public void Related_MarchInfo_Notify(byte[] msg)
    {
        s2c_marchinging_related_event_notify arg = Serialize.Gamelogic_Deserialize<s2c_marchinging_related_event_notify>(msg);
        UserCastleInfo user = DataMgr.Instance.GetCurCastleInfo();
        if (user == null)
        {
            return;
        }
        int selfPosX = user.PosX;
        int selfPosY = user.PosY;


        //march_event==1 添加部队 到达时间
        if (arg.marching_info.targert_userID == DataMgr.Instance.UserData.UserID && arg.march_event == 1 && arg.marching_info.Mtype == 8)//士兵攻击
        {

            int posX = arg.marching_info.TargetX;
            int posY = arg.marching_info.TargetY;

            //playern被攻击的是自己城堡中的某位置坐标
            if (posX == selfPosX && posY == selfPosY)
            {

                NeedFireLands.Clear();
                foreach (var item in user.CityLands)
                {
                    if (item.Value.Build != null)
                    {
                        NeedFireLands.Add(item.Value);
                    }
                }
                // Clearing first and then creating resets the effects and timer from an earlier
                // attack, so a repeated attack restarts the hour.
                DestroyEff();
                CreatInnerFire();
                //1小时后销毁
                Invoke("DestroyEff", 60 * 60);
            }
        }
    }

}
