/*
 * Stores a march's data and start time, and when the scene tracks that march, hides its road and
 * puts its army on layer 0.
 */
using UnityEngine;

public class ArmyAttack :MonoBehaviour {
    float ts;
    marchinfo minfo;
    public void Init(marchinfo info)
    {
        ts = Time.time;

        minfo = info;

        if (KindomSceneMgr.Instance.RoadArmyInfo_GO.ContainsKey(info.marchID))
        {
            walkInfo walk = KindomSceneMgr.Instance.RoadArmyInfo_GO[info.marchID];
            walk.walkroad.SetActive(false);
            walk.armyWalk.SetGameObjectLayer(0);
        }
    }
}
