/*
 * Runs a once-per-second resource tick for the castle returned by
 * DataMgr.Instance.GetCurCastleInfo. StartCalCurCastleRes captures that castle, resets most tick
 * counters and sends an immediate main-menu refresh. It then starts two loops: ResOutput every
 * second through InvokeRepeating, and a TimerMgr timer that posts another refresh every ten
 * seconds. ResOutput passes each ResourceData its own counter by ref, counts the calls that report
 * a change, and sends one UI event per resource group.
 */
using UnityEngine;

public class TimeMgr : MonoBehaviour
{
    /// <summary>
    /// Each counter is passed by ref to the matching ResCalcuate call, so its value carries over
    /// between ticks. StartCalCurCastleRes resets the food through magic counters and the hero
    /// counter to 1, and leaves the others as they are.
    /// </summary>
    private int sedCount_Food;
    private int sedCount_Wood;
    private int sedCount_Stone;
    private int sedCount_Sliver;
    private int sedCount_Iron;
    private int sedCount_Magic;
    private int sedCount_Popu;
    private int sedCount_Culture;
    private int sedCount_Hero;

    /// <summary>
    /// Counts the ResCalcuate calls in the current group that returned true; each group clears it
    /// after its check.
    /// </summary>
    private int needRefresh;
    private int sedCount_OutputGold;
    private int sedCount_OutputPopulation;
    /// <summary>
    /// Id of the ten-second refresh timer, or -1 while there is none. TimerMgr ids start at 2 and 0
    /// means no timer was made, hence the &gt; 0 test.
    /// </summary>
    private int outTimer = -1;

    private UserCastleInfo calculate_city
    {
        get;
        set;
    }

    void Awake()
    {
        m_Instance = this;
    }

    static TimeMgr m_Instance;
    public static TimeMgr Instance
    {
        get { return m_Instance; }
    }

    /// <summary>
    /// Cancels any earlier ResOutput loop and timer first, so a second call restarts the loops
    /// instead of doubling them. If there is no current castle, nothing is scheduled.
    /// </summary>
    public void StartCalCurCastleRes()
    {
        CancelInvoke("ResOutput");

        if (outTimer > 0)
        {
            TimerMgr.Instance.RemoveTimer(outTimer);
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_MainMenuRefresh, 3));

        calculate_city = DataMgr.Instance.GetCurCastleInfo();

        if (calculate_city != null)
        {
            sedCount_Food = sedCount_Wood = sedCount_Stone = sedCount_Sliver = sedCount_Iron = sedCount_Magic = sedCount_Hero = 1;

            // First fires after 10 s, repeats every 10 s and never ends (duration 0). Once
            // calculate_city is null, the lambda returns false and TimerMgr drops the timer.
            outTimer = TimerMgr.Instance.AddTimer(() =>
            {

                if (calculate_city == null) return false;

                EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_MainMenuRefresh, 4));

                return true;
            }, 10f, 10f, 0f);

            InvokeRepeating("ResOutput", 0f, 1f);
        }
    }

    void ResOutput()
    {
        if (calculate_city == null) return;
        #region 资源产出

        needRefresh += !calculate_city.Res_food.ResCalcuate(ref sedCount_Food) ? 0 : 1;
        // Order matters here. A resource is ticked first, then CalculationOutputNum sets the next
        // resource's ExpendNum before that one ticks. The chain runs food, wood, stone, iron,
        // sliver, and food's ExpendNum is the step at every link.
        CalculationOutputNum(ref calculate_city.Res_food, ref calculate_city.Res_wood, calculate_city.Res_food.ExpendNum);

        needRefresh += !calculate_city.Res_wood.ResCalcuate(ref sedCount_Wood) ? 0 : 1;
        CalculationOutputNum(ref calculate_city.Res_wood, ref calculate_city.Res_stone, calculate_city.Res_food.ExpendNum);
        needRefresh += !calculate_city.Res_stone.ResCalcuate(ref sedCount_Stone) ? 0 : 1;
        CalculationOutputNum(ref calculate_city.Res_stone, ref calculate_city.Res_iron, calculate_city.Res_food.ExpendNum);
        needRefresh += !calculate_city.Res_iron.ResCalcuate(ref sedCount_Iron) ? 0 : 1;
        CalculationOutputNum(ref calculate_city.Res_iron, ref calculate_city.Res_sliver, calculate_city.Res_food.ExpendNum);
        needRefresh += !calculate_city.Res_sliver.ResCalcuate(ref sedCount_Sliver) ? 0 : 1;

        // A single MainMenuRefresh(3) covers the whole group, whether one resource changed or all
        // five.
        if (needRefresh > 0)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_MainMenuRefresh, 3));
            needRefresh = 0;
        }
        #endregion

        #region 符文之晶产出
        needRefresh += !calculate_city.Res_magic.ResCalcuate_Magic(ref sedCount_Magic) ? 0 : 1;

        if (needRefresh > 0)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_InitMagicView, 0));
            needRefresh = 0;
        }
        #endregion

        #region 人口产出
        needRefresh += !calculate_city.Res_popu.ResCalcuate(ref sedCount_Popu) ? 0 : 1;

        if (needRefresh > 0)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_UpdatePopuBar, 1));
            needRefresh = 0;
        }
        #endregion
        #region 文化产出
        needRefresh += !calculate_city.Res_culture.ResCalcuate(ref sedCount_Culture) ? 0 : 1;

        if (needRefresh > 0)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_UpdateCultureBar, 1));
            needRefresh = 0;
        }

        #endregion

        #region 国库金币上限
        // The gold and population caps are ticked but raise no event; their count is only cleared.
        needRefresh += !calculate_city.Res_OutputGold.ResCalcuate(ref sedCount_OutputGold) ? 0 : 1;

        if (needRefresh > 0)
        {
            needRefresh = 0;
        }

        #endregion

        #region 国库人口上限
        needRefresh += !calculate_city.Res_OutputPopulation.ResCalcuate(ref sedCount_OutputPopulation) ? 0 : 1;

        if (needRefresh > 0)
        {
            needRefresh = 0;
        }

        #endregion
        DataMgr.Instance.UserData.HeroPoint.ResCalcuate(ref sedCount_Hero);
    }

    /// <summary>
    /// 计算粮食负收益/人口恢复量 
    /// </summary>
    /// <param name="resFoodoutNum"></param>
    void CalculationOutputNum(ref ResourceData preResourceData , ref ResourceData CurResourceData,int resFoodoutNum)
    {
        // If the previous resource is at or below its ProtectNum while this one is above its own,
        // ExpendNum rises by resFoodoutNum, unless it is already that far above InitExpendNum.
        // Otherwise it falls back to InitExpendNum. Example: Init 10, step 5 gives 15, stays 15 on
        // later ticks, and returns to 10 once the condition fails.
        if (preResourceData.ProtectNum >= preResourceData.CurrentNum && CurResourceData.CurrentNum > CurResourceData.ProtectNum)
        {
            if (CurResourceData.ExpendNum - CurResourceData.InitExpendNum < resFoodoutNum)
            {
                CurResourceData.ExpendNum += resFoodoutNum;
            }
        }
        else
        {
            CurResourceData.ExpendNum = CurResourceData.InitExpendNum;
        }
    }

    public void StopCalCastleRes()
    {
        CancelInvoke("ResOutput");
    }
}
