/*
 * Converts march routes between grid cells into travel time, charging the part of a route inside a
 * fixed rectangular forest at SnowValue times the normal rate. Init must run first, because it
 * turns the grid bounds LBX..RUY into the grid and real-coordinate corners that the forest tests
 * read. Get_March_Speed_Time takes a per-distance rate from troop data or the hero default. It
 * divides that rate by the summed percentage bonuses from city, hero and VIP data, then passes it
 * to GetForestEffectDate, which splits the straight route where it crosses the forest edges.
 * Judge_March_Limit checks the resulting time against a level-based cap and stores the cap in
 * March_Time_Max for Show_March_limit_Tips.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 从数据中获取行军相关信息
/// </summary>
public static class March_Time_Compute
{
    /// <summary>
    /// Written only by Judge_March_Limit when it rejects a time, and read by Show_March_limit_Tips,
    /// so the tip shows an old or zero value unless a false result from Judge_March_Limit comes
    /// first.
    /// </summary>
    public static int March_Time_Max;        //最大行军时间（分钟）

    #region 森林相关的判断和计算
    /// <summary>
    /// Grid bounds of the forest: LBX/LBY is the lower-left cell and RUX/RUY the upper-right;
    /// changing them has no effect until Init runs again.
    /// </summary>
    public static int LBX = 400;
    public static int LBY = 400;
    public static int RUX = 800;
    public static int RUY = 800;
    /// <summary>
    /// Multiplier for distance travelled inside the forest; 2.0 doubles that part of the time.
    /// </summary>
    public static float SnowValue = 2.0f;

    /// <summary>
    /// Grid-coordinate corners read by IsPointInBlackForest; set only by Init.
    /// </summary>
    private static CellOrd LeftBottomPoint;
    private static CellOrd RightBottomPoint;
    private static CellOrd LeftUpPoint;
    private static CellOrd RightUpPoint;

    /// <summary>
    /// The same corners in real coordinates, used as the four edge segments in
    /// GetPointCrossBlackForest.
    /// </summary>
    private static CellReal ForestLeftBottom;
    private static CellReal ForestRightBottom;
    private static CellReal ForestLeftUp;
    private static CellReal ForestRightUp;
    public static void Init()
    {
        // The corners are built from the public bounds and converted once here, so all later tests
        // share these cached values.
        LeftBottomPoint = new CellOrd(LBX, LBY);
        RightBottomPoint = new CellOrd(RUX, LBY);
        LeftUpPoint = new CellOrd(LBX, RUY);
        RightUpPoint = new CellOrd(RUX, RUY);

        ForestLeftBottom = LeftBottomPoint.GetReal();
        ForestRightBottom = RightBottomPoint.GetReal();
        ForestLeftUp = LeftUpPoint.GetReal();
        ForestRightUp = RightUpPoint.GetReal();
    }

    #region 判断两点是否相交
    //判断两线段是否相交
    //1.相斥实验，快速识别出不相交的线段
    private static float Distance(int x1, int y1, int x2, int y2)
    {
        // Both cells are converted to real coordinates before measuring, the same space the forest
        // edges use.
        CellOrd ord1 = new CellOrd(x1, y1);
        CellOrd ord2 = new CellOrd(x2, y2);
        CellReal real1 = ord1.GetReal();
        CellReal real2 = ord2.GetReal();
        float l2L = real1.Distance(real2);
        return l2L;
    }

    private static float min(float x, float y)
    {
        return x < y ? x : y;
    }

    private static float max(float x, float y)
    {
        return x > y ? x : y;
    }

    /// <summary>
    /// Bounding-box rejection: true when the boxes of the two segments overlap on both axes, with
    /// touching edges counted as overlap, so it can pass segments that do not cross and leaves the
    /// exact answer to IsLineSegmentCross.
    /// </summary>
    private static bool IsRectCross(CellReal p1, CellReal p2, CellReal q1, CellReal q2)
    {
        //经纬度[-180,180]&[-90,90]，不需要判断 %360 后的大小
        bool ret = min(p1.x, p2.x) <= max(q1.x, q2.x)
            && min(q1.x, q2.x) <= max(p1.x, p2.x)
            && min(p1.y, p2.y) <= max(q1.y, q2.y)
            && min(q1.y, q2.y) <= max(p1.y, p2.y);

        return ret;
    }

    //2.跨立试验
    private static bool IsLineSegmentCross(CellReal P1, CellReal P2, CellReal Q1, CellReal Q2)
    {
        // Each value is the cross product of (Q1 - point) and (Q1 - Q2), whose sign tells which
        // side of the line through Q the point lies on; P1 and P2 must be strictly on opposite
        // sides, so a P endpoint lying on that line (product zero) counts as no crossing.
        float fLabmda = (Q1.x - P1.x) * (Q1.y - Q2.y) - (Q1.y - P1.y) * (Q1.x - Q2.x);
        float fDelta = (Q1.x - P2.x) * (Q1.y - Q2.y) - (Q1.y - P2.y) * (Q1.x - Q2.x);
        if (fLabmda * fDelta >= 0)
            return false;

        // Same test with the roles swapped. Both checks must pass, so a P that crosses the line
        // through Q without reaching segment Q is rejected.
        fLabmda = (P1.x - Q1.x) * (P1.y - P2.y) - (P1.y - Q1.y) * (P1.x - P2.x);
        fDelta = (P1.x - Q2.x) * (P1.y - P2.y) - (P1.y - Q2.y) * (P1.x - P2.x);
        // Strictly below zero again, so a Q endpoint lying on P, such as a forest corner on the
        // route, is not reported as a crossing.
        if (fLabmda * fDelta < 0)
            return true;

        return false;
    }

    //获取两线段交点
    private static bool GetCrossPoint(CellReal p1, CellReal p2, CellReal q1, CellReal q2, ref float x, ref float y)
    {
        //判断是否相交
        if (IsRectCross(p1, p2, q1, q2) && IsLineSegmentCross(p1, p2, q1, q2))
        {
            // Reached only after both strict straddle tests pass, which rules out parallel
            // segments and so zero denominators. Example: p (0,0)-(2,2), q (0,2)-(2,0): fLabmda =
            // 2*(-2) - 2*2 = -8 and fDelta = (-2)*2*2 = -8, so x = 1; the y pair below gives 8 and
            // 8, so y = 1.
            float fLabmda = (q2.x - q1.x) * (p1.y - p2.y) - (p2.x - p1.x) * (q1.y - q2.y);
            float fDelta = (p1.y - q1.y) * (p2.x - p1.x) * (q2.x - q1.x) + q1.x * (q2.y - q1.y) * (p2.x - p1.x) - p1.x * (p2.y - p1.y) * (q2.x - q1.x);

            x = fDelta / fLabmda;

            fLabmda = (p1.x - p2.x) * (q2.y - q1.y) - (p2.y - p1.y) * (q1.x - q2.x);
            fDelta = p2.y * (p1.x - p2.x) * (q2.y - q1.y) + (q2.x - p2.x) * (q2.y - q1.y) * (p1.y - p2.y) - q2.y * (q1.x - q2.x) * (p2.y - p1.y);

            y = fDelta / fLabmda;

            return true;
        }

        // On no crossing, x and y keep whatever values they had.
        return false;
    }

    //判断线段是否与森林相交
    private static bool GetPointCrossBlackForest(CellReal pA, CellReal pB, List<CellReal> pointVec)
    {
        // Edges are tested in the order bottom, left, right, top, so the points added to pointVec
        // are not sorted along the route. x and y are shared by the four calls, but each hit is
        // copied into a new CellReal before the next call can overwrite them; the caller's list is
        // appended to, not cleared.
        bool isIntersect = false;
        float x = 0;
        float y = 0;
        if (GetCrossPoint(pA, pB, ForestLeftBottom, ForestRightBottom, ref x, ref y))
        {
            isIntersect = true;
            pointVec.Add(new CellReal(x, y));
        }

        if (GetCrossPoint(pA, pB, ForestLeftBottom, ForestLeftUp, ref x, ref y))
        {
            isIntersect = true;
            pointVec.Add(new CellReal(x, y));
        }
        if (GetCrossPoint(pA, pB, ForestRightBottom, ForestRightUp, ref x, ref y))
        {
            isIntersect = true;
            pointVec.Add(new CellReal(x, y));
        }
        if (GetCrossPoint(pA, pB, ForestLeftUp, ForestRightUp, ref x, ref y))
        {
            isIntersect = true;
            pointVec.Add(new CellReal(x, y));
        }

        return isIntersect;
    }

    //点是否在区域内
    private static bool IsPointInBlackForest(int x, int y)
    {
        // Inclusive bounds in grid coordinates: with the defaults, (400,800) is inside and
        // (801,500) is not.
        if (x >= LeftBottomPoint.x && x <= RightUpPoint.x && y >= LeftBottomPoint.y && y <= RightUpPoint.y)
            return true;

        return false;
    }
    #endregion

    #region 测试森林效果

    // 测试直线穿过黑森林
    private static bool TestBlackForest(CellReal pA, CellReal pB, List<CellReal> vec)
    {
        // Callers ignore the returned flag and use only the points added to vec.
        if (GetPointCrossBlackForest(pA, pB, vec))
        {
            return true;
        }
        return false;
    }
    #endregion


    /// <summary>
    /// 进出森林双倍积雪时间
    /// </summary>
    /// <param name="startX"></param>
    /// <param name="startY"></param>
    /// <param name="endX"></param>
    /// <param name="endY"></param>
    /// <param name="realSpeed"></param>
    /// <returns></returns>
    public static int GetForestEffectDate(int startX, int startY, int endX, int endY, float realSpeed)
    {
        // realSpeed acts as a time per unit of real distance: each leg costs CeilToInt(realSpeed *
        // distance * factor), with factor SnowValue inside the forest and 1 outside. Each leg is
        // rounded up separately, so a split route can cost a unit or two more than the same
        // distance unsplit.
        int time = 0;

        List<CellReal> vec = new List<CellReal>();
        // Forest membership uses grid coordinates, while the legs are measured in real coordinates
        // from the converted points below.
        bool IsStarIn = IsPointInBlackForest(startX, startY);
        bool IsEndIn = IsPointInBlackForest(endX, endY);

        var startOrd = new CellOrd(startX, startY);
        var endOrd = new CellOrd(endX, endY);

        var startReal = startOrd.GetReal();
        var endReal = endOrd.GetReal();

        //起点和终点同在森林里
        if (IsStarIn && IsEndIn)
        {
            // Example: realSpeed 1.5, distance 10 and SnowValue 2 give CeilToInt(30) = 30.
            float distance = startReal.Distance(endReal);
            int effectTime = Mathf.CeilToInt(realSpeed * distance * SnowValue);
            time += effectTime;
            return time;
        }

        //仅起点在森林里
        else if (IsStarIn && !IsEndIn)
        {
            TestBlackForest(startReal, endReal, vec);
            // A crossing within 1.0 in x and 0.866 in y of the start or the end is treated as that
            // endpoint and skipped. Every crossing that survives both checks adds its own pair of
            // legs to time.
            for (int i = 0; i < vec.Count; i++)
            {
                //折线经过森林单个圆点顶点
                if (Mathf.Abs(vec[i].x - startReal.x) < 1.0f
                    && Mathf.Abs(vec[i].y - startReal.y) < 0.866f)
                    continue;
                if (Mathf.Abs(vec[i].x - endReal.x) < 1.0f
                    && Mathf.Abs(vec[i].y - endReal.y) < 0.866f)
                    continue;
                // The leg from the start to the crossing is inside the forest and doubled; the
                // rest to the end is charged at normal speed. If every crossing is skipped, the
                // whole route is charged below, doubled if its middle is in the forest.
                float distance = startReal.Distance(vec[i]);
                int effectTime = Mathf.CeilToInt(realSpeed * distance * SnowValue);
                time += effectTime;

                distance = endReal.Distance(vec[i]);
                effectTime = Mathf.CeilToInt(realSpeed * distance);
                time += effectTime;
            }
            // time is still zero here when every crossing was skipped or realSpeed is 0. The
            // midpoint uses integer division of grid coordinates: start (390,500) and end
            // (405,500) give (397,500), which is outside, so the factor is 1.
            if (time == 0)
                time = Mathf.CeilToInt(realSpeed * startReal.Distance(endReal) * (IsPointInBlackForest((startX + endX) / 2, (startY + endY) / 2) ? SnowValue : 1));
            return time;
        }

        //仅终点在森林里
        else if (!IsStarIn && IsEndIn)
        {
            TestBlackForest(startReal, endReal, vec);
            // Mirror of the start-only branch: the leg from the start to the crossing is charged
            // at the normal rate, and the leg from the crossing to the end inside the forest at
            // SnowValue. The same endpoint skips and zero-time fallback apply.
            for (int i = 0; i < vec.Count; i++)
            {
                //折线经过森林单个圆点顶点
                if (Mathf.Abs(vec[i].x - startReal.x) < 1.0f
                    && Mathf.Abs(vec[i].y - startReal.y) < 0.866f)
                    continue;
                if (Mathf.Abs(vec[i].x - endReal.x) < 1.0f
                    && Mathf.Abs(vec[i].y - endReal.y) < 0.866f)
                    continue;

                float distance = startReal.Distance(vec[i]);
                int effectTime = Mathf.CeilToInt(realSpeed * distance);
                time += effectTime;

                distance = endReal.Distance(vec[i]);
                effectTime = Mathf.CeilToInt(realSpeed * distance * SnowValue);
                time += effectTime;
            }
            if (time == 0)
                time = Mathf.CeilToInt(realSpeed * startReal.Distance(endReal) * (IsPointInBlackForest((startX + endX) / 2, (startY + endY) / 2) ? SnowValue : 1));
            return time;
        }

        //起终点都不在森林里
        else if (!IsStarIn && !IsEndIn)
        {
            TestBlackForest(startReal, endReal, vec);
            // With fewer than two crossings the route is charged as if it missed the forest,
            // including when only one edge crossing was found.
            if (vec.Count < 2)
            {
                //和森林之经过少于两个交点
                float distance = startReal.Distance(endReal);
                int effectTime = Mathf.CeilToInt(realSpeed * distance);
                time += effectTime;
            }
            else
            {
                // Only the first two points are used; ordering them by distance from the start
                // makes A the entry and B the exit. Example: realSpeed 1 with legs 3, 4 and 5
                // gives 3 + 8 + 5 = 16.
                float distanceA = startReal.Distance(vec[0]);
                float distanceB = startReal.Distance(vec[1]);

                CellReal pointA;
                CellReal pointB;
                if (distanceA <= distanceB)
                {
                    pointA = vec[0];
                    pointB = vec[1];
                }
                else
                {
                    pointA = vec[1];
                    pointB = vec[0];
                }

                float curr_distance = startReal.Distance(pointA);
                int startPass = Mathf.CeilToInt(realSpeed * curr_distance);
                time += startPass;

                curr_distance = pointA.Distance(pointB);
                int indexPass = Mathf.CeilToInt(realSpeed * curr_distance * SnowValue);
                time += indexPass;

                curr_distance = endReal.Distance(pointB);
                int endPass = Mathf.CeilToInt(realSpeed * curr_distance);
                time += endPass;
            }
        }
        // Only the both-outside branch reaches this return; the other three return inside their
        // own blocks.
        return time;
    }
    #endregion

    /// <summary>
    /// 获取队伍行军基础速度
    /// </summary>
    /// <param name="Hero_id"></param>
    /// <param name="army_list"></param>
    /// <returns></returns>
    public static float Get_Army_Base_Speed(UInt32 Hero_id, List<UInt32> army_list, march_Type _type)
    {
        // Outward hero marches use the default hero rate whatever the troop list holds.
        if (_type == march_Type.hero_go)
        {
            return DataMgr.Instance.InitHeroSpeed;
        }

        // Returns the largest "speed" table value among the troops; since GetForestEffectDate
        // multiplies it by distance, the largest value is the one giving the longest time. A value
        // that is not a number makes float.Parse throw, and if no value is above 0 the result is
        // 0.
        if (null != army_list && army_list.Count > 0)
        {
            float _speed = 0;
            float _curr = 0;
            for (int i = 0; i < army_list.Count; i++)
            {
                _curr = float.Parse(FGetTableValue.Get_Fight_Arms_Info(army_list[i], "speed"));
                if (_curr > _speed)
                {
                    _speed = _curr;
                }
            }
            return _speed;
        }
        else
        {
            // With no troops, a hero still marches at the default rate; with neither, 0 is
            // returned and every route then costs 0.
            if (Hero_id != 0)
            {
                return DataMgr.Instance.InitHeroSpeed;
            }
            else
            {
                return 0;
            }
        }
    }

    /// <summary>
    /// 行军速度增益
    /// </summary>
    /// <returns></returns>
    public static int Get_March_Speed_Gain(UInt32 Hero_id, march_Type _type)
    {
        // Gains are integers on a scale where 10000 means +100%, matching the divisor in
        // Get_March_Speed_Time. Hero marches in both directions add the monster and general
        // bonuses plus the hero's "explore_speed" under key 3. Trade, transport and donation
        // marches take only the trade bonus, and every other type adds the hero's
        // "hero_march_speed" under key 2 plus the general bonus; the VIP bonus is added for all
        // types.
        int _speed = 0;

        UserCastleInfo _info = DataMgr.Instance.GetCurCastleInfo();
        if (_type == march_Type.hero_go || _type == march_Type.hero_back)
        {
            //额外英雄行军速度增益
            _speed += _info.Monster_March_Speed_Increase;
            //从英雄身上获取英雄行军速度
            if (null != HeroMgr.Instance.HeroProperty
                && HeroMgr.Instance.HeroProperty.ContainsKey(Hero_id)
                && HeroMgr.Instance.HeroProperty[Hero_id].ContainsKey(3)
                && HeroMgr.Instance.HeroProperty[Hero_id][3].ContainsKey("explore_speed"))
            {
                // Every step of the lookup is guarded, so a hero without this entry adds nothing
                // rather than throwing.
                _speed += HeroMgr.Instance.HeroProperty[Hero_id][3]["explore_speed"];
            }
            //行军速度增益
            _speed += _info.March_Speed_Increase;
        }
        else if (_type == march_Type.trade_go
            || _type == march_Type.trade_back
            || _type == march_Type.transport_res_go
            || _type == march_Type.transport_res_back
            || _type == march_Type.league_donation_go
            || _type == march_Type.league_donation_back)
        {
            //贸易队伍速度
            _speed += _info.Trade_March_Speed_Increase;
        }
        else
        {
            //从英雄身上获取英雄行军速度
            if (null != HeroMgr.Instance.HeroProperty
                && HeroMgr.Instance.HeroProperty.ContainsKey(Hero_id)
                && HeroMgr.Instance.HeroProperty[Hero_id].ContainsKey(2)
                && HeroMgr.Instance.HeroProperty[Hero_id][2].ContainsKey("hero_march_speed"))
            {
                _speed += HeroMgr.Instance.HeroProperty[Hero_id][2]["hero_march_speed"];
            }
            //行军速度增益
            _speed += _info.March_Speed_Increase;
        }
        _speed += Get_Vip_March_Speed_Gain(_type);

        return _speed;
    }

    //vip行军速度加成
    private static int Get_Vip_March_Speed_Gain(march_Type _type)
    {
        // A VIP bonus applies only while VIPTime is above 0. Config values are multiplied by 100
        // onto the 10000 scale: march_speed 5 plus monster_march_speed 3 on a hero march gives
        // 800, or +8%.
        int _vip_gain = 0;
        if (DataMgr.Instance.UserData.VIPTime > 0)
        {
            Dictionary<string, string> cur_dic = GetCurrentVipAttribute(DataMgr.Instance.UserData.VIPLv);
            if (cur_dic.ContainsKey("march_speed"))
            {
                _vip_gain = int.Parse(cur_dic["march_speed"]);
            }
            if (_type == march_Type.hero_go || _type == march_Type.hero_back)
            {
                if (cur_dic.ContainsKey("monster_march_speed"))
                {
                    _vip_gain += int.Parse(cur_dic["monster_march_speed"]);
                }
            }
        }
        return _vip_gain * 100;
    }

    //获取当前vip等级可获取的的所有属性
    private static Dictionary<string, string> GetCurrentVipAttribute(int vipLv)
    {
        // Takes the ConfigMgr row for "vip_<level>" and pairs names split on ';' with values split
        // on '|' by position. Example: names "march_speed;monster_march_speed" and values "5|3"
        // give march_speed=5 and monster_march_speed=3. Empty names, as after a trailing ';', are
        // skipped but still use up their value position. The value list needs at least as many
        // entries as the name list or indexing throws, and a repeated name keeps its last value.
        Dictionary<string, string> data = ConfigMgr.Instance.getLine(string.Format("vip_{0}", vipLv), "attribute_id");
        string[] cur_name = data["efffect_name"].Split(new char[] { ';' });
        string[] cur_value = data["value"].Split(new char[] { '|' });

        Dictionary<string, string> cur_dic = new Dictionary<string, string>();
        for (int i = 0, len = cur_name.Length; i < len; i++)
        {
            if (string.IsNullOrEmpty(cur_name[i]))
            {
                continue;
            }
            cur_dic[cur_name[i]] = cur_value[i];
        }

        return cur_dic;
    }

    /// <summary>
    /// 获取最终行军时间
    /// </summary>
    /// <param name="Hero_id"></param>
    /// <param name="list_Army"></param>
    /// <param name="_Type"></param>
    /// <param name="_Startx"></param>
    /// <param name="_Satrty"></param>
    /// <param name="_Tagertx"></param>
    /// <param name="_Tagerty"></param>
    /// <returns></returns>
    public static int Get_March_Speed_Time(
                                    UInt32 Hero_id,
                                    System.Collections.Generic.List<UInt32> list_Army,
                                    march_Type _Type,
                                    int _Startx,
                                    int _Satrty,
                                    int _Tagertx,
                                    int _Tagerty)
    {
        // The rate is divided by (gain / 10000 + 1): a base of 30 with gain 5000 is divided by
        // 1.5, giving 20, so the march takes a third less time. A gain of 0 leaves the rate
        // unchanged.
        float _base_speed = Get_Army_Base_Speed(Hero_id, list_Army, _Type);

        //增益系数
        int _gain = Get_March_Speed_Gain(Hero_id, _Type);


        _base_speed = _base_speed / ((_gain * 1.0f) / 10000.0f + 1f);
        return March_Time_Compute.GetForestEffectDate(_Startx, _Satrty, _Tagertx, _Tagerty, _base_speed);
    }

    //manual speed up
    public static int Get_March_Speed_Time(int Gain_Count, 
                                                UInt32 Hero_id,
                                                System.Collections.Generic.List<UInt32> list_Army,
                                                march_Type _Type,
                                                int _Startx,
                                                int _Satrty,
                                                int _Tagertx,
                                                int _Tagerty)
    {
        // Same as the overload above, except the caller's gain, on the same 10000 scale, replaces
        // the city, hero and VIP bonuses.
        float _base_speed = Get_Army_Base_Speed(Hero_id, list_Army, _Type);
        _base_speed = _base_speed / ((Gain_Count * 1.0f) / 10000.0f + 1f);
        return March_Time_Compute.GetForestEffectDate(_Startx, _Satrty, _Tagertx, _Tagerty, _base_speed);
    }

    /// <summary>
    /// Uses the given per-distance rate as it is, with no troop lookup and no bonuses.
    /// </summary>
    public static int Get_March_Speed_Time(float speed,
                                            int _Startx,
                                            int _Satrty,
                                            int _Tagertx,
                                            int _Tagerty)
    {
        return March_Time_Compute.GetForestEffectDate(_Startx, _Satrty, _Tagertx, _Tagerty, speed);

    }
    /// <summary>
    /// 低等级玩家不可以行军超过某个时间
    /// </summary>
    /// <param name="_time"></param>
    /// <returns></returns>
    public static bool Judge_March_Limit(int _time)
    {
        // Caps are minutes * 60, so _time is compared in seconds. Levels up to 3 allow 600, levels
        // 4–5 allow 1200, levels 6–8 allow 1800 and levels 9–10 allow 3600, while above 10 there
        // is no cap. A time equal to the cap passes. Example: level 5 with 1300 returns false and
        // sets March_Time_Max to 20.
        bool ret = true;

        int play_level = DataMgr.Instance.UserData.Level;

        if (play_level <= 3)
        {
            if (_time > 10 * 60)
            {
                March_Time_Max = 10;
                return false;
            }
        }
        else if (play_level <= 5)
        {
            if (_time > 20 * 60)
            {
                March_Time_Max = 20;
                return false;
            }
        }
        else if (play_level <= 8)
        {
            if (_time > 30 * 60)
            {
                March_Time_Max = 30;
                return false;
            }
        }
        else if (play_level <= 10)
        {
            if (_time > 60 * 60)
            {
                March_Time_Max = 60;
                return false;
            }
        }

        return ret;
    }

    /// <summary>
    /// 提示不可远行
    /// </summary>
    public static void Show_March_limit_Tips()
    {
        // The dialog text is a localized format string filled with March_Time_Max in minutes, so
        // this is only meaningful after Judge_March_Limit has returned false.
        UIMgr.Instance.PopupDialog(null, I18N.T("prompt_info_43"), I18N.T("magic_btn_4"), string.Format(I18N.T("prompt_info_83"), March_Time_Max));
    }
}
