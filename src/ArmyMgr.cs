/*
 * Moves one march's marker along its route, using the shared march record in
 * DataMgr.Instance.marchingInfoDictionary. Init or UpdateInfo works out the elapsed time and the
 * time of the segments already done. DoStartMove then starts a StartMove coroutine for the current
 * segment, which interpolates the position each frame and writes the remaining time back to the
 * record. When a segment ends, the coroutine chains to the next one. When the march's event
 * arrives, execute_Task shows the result by march type and schedules ShowMarch 8 s later for
 * attack-like events.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ArmyMgr :MonoBehaviour {
    public bool isGotoTarget = false;              //是否为进攻目标
    uint marchid;                                   //行军ID
    /// <summary>
    /// ts and passed stay fixed while segments chain, so Time.time - ts + passed is the total
    /// seconds marched; only Init and UpdateInfo reset them.
    /// </summary>
    float ts;                                       //行军开始时间
    int passed;                                     //已经过行军时间
    int total_pre;                                  //行军开始到当前为止总过行军时间
    int totaltime;                                  //总共行军时间
    bool isBreakCoroutine = false;                  //是否强制结束行军协程
    bool isArrived_Tar = false;
    Vector3 cPos = new Vector3();                   //当前位置
    Vector2 cur_start = new Vector2();              //当前起始位置
    Vector2 cur_end = new Vector2();                //当前结束位置
    int cur_lefttime;                               //当前阶段剩余行军时间
    /// <summary>
    /// Bound on the x coordinate; outside ±ZZ, GetCurmarchPos returns the segment end instead.
    /// </summary>
    float ZZ = 40000;
    float speed_times = 1f;
    public void Init(uint id,bool isGo)
    {
        marchid = id;
        totaltime = DataMgr.Instance.marchingInfoDictionary[marchid].total_time;
        // Seconds already marched, e.g. total_time 30 and left_time 12 give passed 18.
        passed = totaltime - (int)DataMgr.Instance.marchingInfoDictionary[marchid].left_time ;
        isGotoTarget = isGo;
        cPos.y = 150.5f;
        ts = Time.time;
        total_pre = 0;
        
        // Sums the durations of the segments before index cur_Speedlist_count, e.g. segments 10
        // and 20 at index 1 give total_pre 10.
        for (int i = 0;i< DataMgr.Instance.marchingInfoDictionary[marchid].cur_Speedlist_count;i++)
        {
            total_pre += DataMgr.Instance.marchingInfoDictionary[marchid].Speedlist[i].marh_time;
        }
        
        DoStartMove(DataMgr.Instance.marchingInfoDictionary[marchid].cur_Speedlist_count);
    }
    void DoStartMove(int num)
    {
        // An index past the last segment starts nothing, so the marker stays where it was.
        if (num < DataMgr.Instance.marchingInfoDictionary[marchid].Speedlist.Count)
        {
            KindomSceneMgr.Instance.change_road_speed(marchid, DataMgr.Instance.marchingInfoDictionary[marchid].Speedlist[num].march_speed*3, isGotoTarget);
            // Seconds left in this segment, counted from ts: the segment's end on the whole-march
            // timeline minus passed; with segments 10 and 20, index 1 and passed 18, this is 20 +
            // 10 - 18 = 12.
            cur_lefttime = DataMgr.Instance.marchingInfoDictionary[marchid].Speedlist[num].marh_time + total_pre - passed;

            StartCoroutine(StartMove(num));
        }
            
    }
    public void UpdateInfo()
    {
        // Halts the running StartMove, then rebuilds the same timing as Init from the current
        // record and restarts from ts = now, so a changed left_time or segment index takes effect
        // at once.
        isBreakCoroutine = true;
        StopAllCoroutines();
        totaltime = DataMgr.Instance.marchingInfoDictionary[marchid].total_time;
        total_pre = 0;
        for (int i = 0; i < DataMgr.Instance.marchingInfoDictionary[marchid].cur_Speedlist_count; i++)
        {
            total_pre += DataMgr.Instance.marchingInfoDictionary[marchid].Speedlist[i].marh_time;
        }
        passed = totaltime - (int)DataMgr.Instance.marchingInfoDictionary[marchid].left_time;

        ts = Time.time;

        isBreakCoroutine = false;

        DoStartMove(DataMgr.Instance.marchingInfoDictionary[marchid].cur_Speedlist_count);
    }
    IEnumerator StartMove(int cur_count_)
    {
        // A segment needs a start and an end point, so there must be at least cur_count_ + 2
        // positions; otherwise an error is logged and the marker is not moved.
        if (DataMgr.Instance.marchingInfoDictionary[marchid].Positionlist == null || DataMgr.Instance.marchingInfoDictionary[marchid].Positionlist.Count < cur_count_ || DataMgr.Instance.marchingInfoDictionary[marchid].Positionlist.Count <= cur_count_ + 1)
        {
            Log.E("行军坐标不正确");
            yield break;
        }

        cur_start = new Vector2(DataMgr.Instance.marchingInfoDictionary[marchid].Positionlist[cur_count_].x, DataMgr.Instance.marchingInfoDictionary[marchid].Positionlist[cur_count_].y);
        cur_end = new Vector2(DataMgr.Instance.marchingInfoDictionary[marchid].Positionlist[cur_count_ + 1].x, DataMgr.Instance.marchingInfoDictionary[marchid].Positionlist[cur_count_ + 1].y);

        // Runs until this segment's time is used up, the record is removed, or a restart is
        // flagged; Time.time - ts keeps growing across segments because ts is not reset when
        // chaining.
        while (cur_lefttime - (Time.time - ts) > 0 && (DataMgr.Instance.marchingInfoDictionary.ContainsKey(marchid) && !isBreakCoroutine) )
        {
            transform.position = GetCurmarchPos(cur_count_, (cur_lefttime - (Time.time - ts)));
            // Writes the whole seconds remaining back into the shared record; that value later
            // decides between finishing and chaining.
            DataMgr.Instance.marchingInfoDictionary[marchid].left_time = totaltime - (int)Mathf.FloorToInt(Time.time - ts + passed);
            yield return null;
        }

        if (!isBreakCoroutine && DataMgr.Instance.marchingInfoDictionary.ContainsKey(marchid) )
        {
            // With at most one second left the march counts as finished: a march to a target is
            // left in place, and any other march has its road army removed.
            if (DataMgr.Instance.marchingInfoDictionary[marchid].left_time <= 1)
            {
                if (isGotoTarget)
                {
                }
                else
                {
                    KindomSceneMgr.Instance.Delete_RoadArmy(marchid, false);
                }
            }
            else
            {
                // Otherwise moves the shared segment index forward and adds the finished segment
                // to total_pre, so the next cur_lefttime lines up with the same ts and passed.
                DataMgr.Instance.marchingInfoDictionary[marchid].cur_Speedlist_count++;
                total_pre += DataMgr.Instance.marchingInfoDictionary[marchid].Speedlist[cur_count_].marh_time;

                DoStartMove(DataMgr.Instance.marchingInfoDictionary[marchid].cur_Speedlist_count);
            }
            
        }


        yield return null;
    }

    public Vector3 GetCurmarchPos(int cur_count,float leftTime_)
    {
        // Fraction done is 1 minus the time left over the segment's duration, e.g. 5 s left of 20
        // gives 0.75; Mathf.Lerp clamps it to 0..1, and map y becomes world z.
        cPos.x = Mathf.Lerp(cur_start.x, cur_end.x, 1 - (leftTime_ / DataMgr.Instance.marchingInfoDictionary[marchid].Speedlist[cur_count].marh_time));
        cPos.z = Mathf.Lerp(cur_start.y, cur_end.y, 1 - (leftTime_ / DataMgr.Instance.marchingInfoDictionary[marchid].Speedlist[cur_count].marh_time));
        cPos.y = 150.5f;
        if (cPos.x >= -ZZ && cPos.x <= ZZ)
            return cPos;
        else
            return new Vector3(cur_end.x, 150.5f, cur_end.y);
    }

    public void execute_Task()
    {
        // Attack, allDie and Monster_die take the attack path: the start-attack event is raised, a
        // hero_back march makes the monster at the target play its attack, and the road line is
        // removed.
        if (DataMgr.Instance.marchingInfoDictionary[marchid].march_event == March_EventType.attack ||
            DataMgr.Instance.marchingInfoDictionary[marchid].march_event == March_EventType.allDie ||
            DataMgr.Instance.marchingInfoDictionary[marchid].march_event == March_EventType.Monster_die)
        {
            EventSysteam.RaiseMarchStartAttack(DataMgr.Instance.marchingInfoDictionary[marchid]);

            if (DataMgr.Instance.marchingInfoDictionary[marchid].MType == march_Type.hero_back)
            {
                KindomSceneMgr.Instance.Update_Monster_State(DataMgr.Instance.marchingInfoDictionary[marchid].SourceX, DataMgr.Instance.marchingInfoDictionary[marchid].SourceY, DataMgr.Instance.marchingInfoDictionary[marchid].TargetX, DataMgr.Instance.marchingInfoDictionary[marchid].TargetY, "Attack");
            }

            execute_by_type(true);
            KindomSceneMgr.Instance.Delete_WalkRoad(marchid);
        }
        else
        {
            execute_by_type(false);
        }
    }

    void execute_by_type(bool isAttack)
    {
        if (isAttack)
        {
            // The attack path returns early if the record is gone; otherwise the army stays for 8
            // s and ShowMarch removes it after the attack has played.
            if (!DataMgr.Instance.marchingInfoDictionary.ContainsKey(marchid))
                return;

            Invoke("ShowMarch", 8);
        }
        else
        {
            KindomSceneMgr.Instance.Delete_RoadArmy(marchid,true);
        }

        // Marks the arrival at the target tile by march type: a camp for station_stay, a resource
        // tag for resource_stay, or a relic icon when the tile's building data and UI object
        // exist; other non-attack marches only deactivate the road army.
        if (DataMgr.Instance.marchingInfoDictionary[marchid].MType == march_Type.station_stay)
        {
            KindomSceneMgr.Instance.Set_marching_Camp(DataMgr.Instance.marchingInfoDictionary[marchid].TargetX, DataMgr.Instance.marchingInfoDictionary[marchid].TargetY, DataMgr.Instance.marchingInfoDictionary[marchid].marchID, false);
        }
        else if (DataMgr.Instance.marchingInfoDictionary[marchid].MType == march_Type.resource_stay)
        {
            KindomSceneMgr.Instance.Set_Resource_Tag(DataMgr.Instance.marchingInfoDictionary[marchid].TargetX, DataMgr.Instance.marchingInfoDictionary[marchid].TargetY, DataMgr.Instance.marchingInfoDictionary[marchid].UserID, DataMgr.Instance.marchingInfoDictionary[marchid].league_id,marchid);
        }
        else if(DataMgr.Instance.marchingInfoDictionary[marchid].MType == march_Type.excavate_relic_stay)
        {
            Vctor2 pos = new Vctor2(DataMgr.Instance.marchingInfoDictionary[marchid].TargetX, DataMgr.Instance.marchingInfoDictionary[marchid].TargetY);
            if (!DataMgr.Instance.LandBuildingInfo.ContainsKey(pos))
                return;

            if (KindomSceneMgr.Instance.LandMgr_Dic_ContainKey(pos) && KindomSceneMgr.Instance.m_Kland_Dic[pos].m_UI_GO != null)
            {
                KindomSceneMgr.Instance.Set_Relic_Icon(pos, KindomSceneMgr.Instance.m_Kland_Dic[pos].m_UI_GO,DataMgr.Instance.marchingInfoDictionary[marchid]);
            }
        }else if (!isAttack)
            KindomSceneMgr.Instance.Active_RoadArmy(marchid, false);
    }

    /// <summary>
    /// Called by Invoke from execute_by_type, so its name must match that string; turns a killed
    /// monster to its dead state before removing the army.
    /// </summary>
    public void ShowMarch()
    {
        if (DataMgr.Instance.marchingInfoDictionary.ContainsKey(marchid) && DataMgr.Instance.marchingInfoDictionary[marchid].march_event == March_EventType.Monster_die)
        {
            KindomSceneMgr.Instance.Update_Monster_State(DataMgr.Instance.marchingInfoDictionary[marchid].SourceX, DataMgr.Instance.marchingInfoDictionary[marchid].SourceY, DataMgr.Instance.marchingInfoDictionary[marchid].TargetX, DataMgr.Instance.marchingInfoDictionary[marchid].TargetY, "Dead");
        }
            

        KindomSceneMgr.Instance.Delete_RoadArmy(marchid,true);
        KindomSceneMgr.Instance.Active_RoadArmy(marchid, false);
    }
}
