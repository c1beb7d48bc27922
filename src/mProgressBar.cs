using UnityEngine;

/// <summary>
/// 时间条. Progress bar widget over a BarInfo (time queue bars of the main menu and the pages) or
/// over a Buffinfo or plain numbers. Bar_Block is stretched to the part done, Bar_MainText shows the
/// time left (or "cur/max"), Bar_SubText what runs. A running time bar moves Bar_Value.PassSeds on;
/// a main-menu bar that ends raises ECoreEventType.EID_UIAddBarFinished, and the main menu then calls
/// BarFinished, which takes the bar out of DataMgr (the main menu closes it).
/// </summary>
public class mProgressBar : MonoBehaviour
{
    public BarInfo Bar_Value;
    public UISprite Bar_Block;
    public UILabel Bar_MainText;
    public UILabel Bar_SubText;
    public UISprite Bar_TypePic;
    public UIButton Bar_Btn;
    /// <summary>
    /// Speed-up effect on the button, shown while the bar can be finished for free.
    /// </summary>
    public Transform _effect;
    public TimeQueueType m_type;
    /// <summary>
    /// Number bars: current and maximum.
    /// </summary>
    public int InfoCurNum;
    public int InfoMaxNum;

    private float mLength;
    private bool mIsMain;
    private bool mRunning;
    private float mStartTime;
    private float mStartPass;
    private float mTotal;
    private Buffinfo mBuff;
    private int mFlowBase;
    private float mFlowSpeed;
    private bool mFlowNum;
    private float mNextTick;

    #region 创建
    /// <summary>
    /// Bar of the main menu's bar list (registered as the BarInfo's BarObj).
    /// </summary>
    public void CreatMainUITimeBar(float length, BarInfo info)
    {
        mIsMain = true;
        CreatFlowTimeBar(length, info, true);
    }

    public void CreatFlowTimeBar(float length, BarInfo info)
    {
        CreatFlowTimeBar(length, info, false);
    }

    /// <summary>
    /// Bar that runs with the time of the BarInfo. isMain marks the main menu's own bar.
    /// </summary>
    public void CreatFlowTimeBar(float length, BarInfo info, bool isMain)
    {
        mLength = length;
        mIsMain = mIsMain || isMain;
        mFlowNum = false;
        mBuff = null;
        Bar_Value = info;
        if (info == null)
        {
            return;
        }
        m_type = info.Type;
        if (Bar_SubText != null && mIsMain)
        {
            Bar_SubText.text = GetBarTitle(info);
        }
        if (info.Type == TimeQueueType.Population)
        {
            UpdataPopuBar();
            return;
        }
        if (info.Type == TimeQueueType.Recover_Popu)
        {
            // Time until the population is full.
            info.Seconds = DataMgr.Instance.GetCastleInfoByGuid(info.CGuID).Res_popu.ToFullNeedSeconds();
            info.PassSeds = 0;
        }
        RefreshMove(true);
    }

    /// <summary>
    /// Buff or magic bar (time from the Buffinfo).
    /// </summary>
    public void CreatEffectBar(TimeBarMode mode, int length, Buffinfo buff, bool isMain = false)
    {
        mLength = length;
        mIsMain = isMain;
        mBuff = buff;
        Bar_Value = null;
        if (buff == null)
        {
            return;
        }
        mTotal = buff.total_time;
        mStartPass = buff.total_time - buff.left_time + (buff.gameRunTime > 0 ? Time.time - buff.gameRunTime : 0f);
        mStartTime = Time.time;
        mRunning = mTotal > 0;
        Refresh();
    }

    /// <summary>
    /// Still bar showing cur of max.
    /// </summary>
    public void CreatNumBar(float length, int max, int cur)
    {
        mLength = length;
        mRunning = false;
        InfoMaxNum = max;
        InfoCurNum = cur;
        TimeBarMove(max > 0 ? (float)cur / max : 0f, 0);
        SetMainText(string.Format("{0}/{1}", cur, max));
    }

    /// <summary>
    /// Number that grows with the time of the BarInfo (resources a march gathers): speed per hour
    /// up to max.
    /// </summary>
    public void CreatFlowNumBar(int length, BarInfo info, int max, float speed)
    {
        mLength = length;
        Bar_Value = info;
        mFlowNum = true;
        InfoMaxNum = max;
        mFlowSpeed = speed;
        mFlowBase = info != null && info.MarchBarInfo != null ? info.MarchBarInfo.Res_TotalNum - info.MarchBarInfo.Res_LeftNum : 0;
        mStartTime = Time.time;
        mRunning = true;
        Refresh();
    }
    #endregion

    #region 控制
    /// <summary>
    /// Fill ratio 0..1 of Bar_Block.
    /// </summary>
    public void TimeBarMove(float ratio, int mode)
    {
        if (Bar_Block != null)
        {
            Bar_Block.width = Mathf.Max(0, (int)(mLength * Mathf.Clamp01(ratio)));
        }
    }

    /// <summary>
    /// Starts the clock again from Bar_Value.PassSeds (after a time change).
    /// </summary>
    public void RefreshMove(bool run)
    {
        if (Bar_Value == null)
        {
            return;
        }
        mTotal = Bar_Value.Seconds;
        mStartPass = Bar_Value.PassSeds;
        mStartTime = Time.time;
        mRunning = run && mTotal > 0;
        Bar_Value.BarDone = false;
        Refresh();
    }

    public void StopMoveBar()
    {
        mRunning = false;
    }

    public void StopCalculateTime()
    {
        mRunning = false;
        mBuff = null;
    }

    /// <summary>
    /// Jumps to the end; the bar counts as done.
    /// </summary>
    public void FinishMoveImmediately()
    {
        mRunning = false;
        TimeBarMove(1f, 0);
        SetMainText(UIUsefulTool.FormatTimeStr(0));
        if (Bar_Value != null)
        {
            Bar_Value.PassSeds = Bar_Value.Seconds;
            Bar_Value.BarDone = true;
        }
    }

    /// <summary>
    /// End of a finished bar: it leaves its queue.
    /// </summary>
    public void BarFinished()
    {
        mRunning = false;
        if (Bar_Value != null)
        {
            Bar_Value.BarDone = true;
            // Only this bar leaves: a march's next phase (same id) may already stand in its place.
            if (mIsMain && DataMgr.Instance.GetCityTimeBarInfo(Bar_Value.CGuID, Bar_Value.Type, Bar_Value.BarID) == Bar_Value)
            {
                DataMgr.Instance.RemoveTimeQueue(Bar_Value.CGuID, Bar_Value.Type, Bar_Value.BarID);
            }
        }
    }

    public void Dispose()
    {
        mRunning = false;
        if (Bar_Value != null && Bar_Value.BarObj == this)
        {
            Bar_Value.BarObj = null;
        }
        if (gameObject != null)
        {
            // Taken out of the grid at once, so the panel can be laid out again this frame.
            transform.SetParent(null, false);
            Destroy(gameObject);
        }
    }
    #endregion

    #region 主界面按钮
    /// <summary>
    /// Population bar: current population of the castle against its capacity.
    /// </summary>
    public void UpdataPopuBar()
    {
        UserCastleInfo c = Bar_Value != null ? DataMgr.Instance.GetCastleInfoByGuid(Bar_Value.CGuID) : null;
        if (c == null)
        {
            return;
        }
        mRunning = false;
        CreatNumBar(mLength, (int)c.Res_popu.StoreNum, (int)c.Res_popu.CurrentNum);
    }

    public void BtnChangeToLeagueHelp()
    {
        SetBtn("btn_help", I18N.T("union_help"));
    }

    public void BtnChangeToSpeedup()
    {
        SetBtn("btn_speedup", I18N.T("speed_up"));
    }

    /// <summary>
    /// The league was asked for help: the button goes back to speed-up.
    /// </summary>
    public void LeagueHelpScuess()
    {
        if (Bar_Value != null)
        {
            Bar_Value.isHelpApplyed = true;
        }
        BtnChangeToSpeedup();
    }

    /// <summary>
    /// Policy the player follows (Bar_Value.BarID) in the main menu bar.
    /// </summary>
    public void SetMainUI_FollowSystem()
    {
        if (Bar_Value != null && Bar_SubText != null)
        {
            Bar_SubText.text = I18N.T(ConfigMgr.Instance.getValue((int)Bar_Value.BarID, "key_1", "policies"));
        }
    }

    private void SetBtn(string sprite, string text)
    {
        if (Bar_Btn == null)
        {
            return;
        }
        Bar_Btn.normalSprite = sprite;
        UILabel label = Bar_Btn.GetComponentInChildren<UILabel>();
        if (label != null)
        {
            label.text = text;
        }
    }
    #endregion

    private void Update()
    {
        if (!mRunning || Time.time < mNextTick)
        {
            return;
        }
        mNextTick = Time.time + 0.2f;
        Refresh();
    }

    private void Refresh()
    {
        if (mFlowNum)
        {
            int num = mFlowBase + (int)(mFlowSpeed / 3600f * (Time.time - mStartTime));
            num = InfoMaxNum > 0 ? Mathf.Min(num, InfoMaxNum) : num;
            InfoCurNum = num;
            TimeBarMove(InfoMaxNum > 0 ? (float)num / InfoMaxNum : 0f, 0);
            SetMainText(string.Format("{0}/{1}", num, InfoMaxNum));
            return;
        }
        if (mTotal <= 0)
        {
            return;
        }
        float pass = Mathf.Min(mTotal, mStartPass + (mRunning ? Time.time - mStartTime : 0f));
        if (Bar_Value != null)
        {
            Bar_Value.PassSeds = (int)pass;
        }
        TimeBarMove(pass / mTotal, 0);
        long left = (long)Mathf.Ceil(mTotal - pass);
        SetMainText(UIUsefulTool.FormatTimeStr(left));
        if (_effect != null && Bar_Value != null)
        {
            _effect.gameObject.SetActive(left <= DataMgr.Instance.AdvanceFinishTime);
        }
        if (pass >= mTotal && mRunning)
        {
            mRunning = false;
            if (mIsMain && Bar_Value != null)
            {
                EventMgr.Instance.DispatchEvent(new CoreEvent<mProgressBar>(ECoreEventType.EID_UIAddBarFinished, this));
            }
            else if (Bar_Value != null)
            {
                Bar_Value.BarDone = true;
            }
        }
    }

    private void SetMainText(string text)
    {
        if (Bar_MainText != null)
        {
            Bar_MainText.text = text;
        }
    }

    /// <summary>
    /// What the bar runs, for the main menu list and its end notice.
    /// </summary>
    private static string GetBarTitle(BarInfo info)
    {
        switch (info.Type)
        {
            case TimeQueueType.Building:
            case TimeQueueType.Delete_Build:
                return string.Format("{0} Lv{1}", I18N.T(ConfigMgr.Instance.getValue((int)info.BarID, "key_name", "city_building")),
                    ConfigMgr.Instance.getValue((int)info.BarID, "level", "city_building"));
            case TimeQueueType.Develop:
                return I18N.T(ConfigMgr.Instance.getValue((int)info.BarID, "key_1", "Research"));
            case TimeQueueType.Troop:
            case TimeQueueType.Trap:
            case TimeQueueType.Recover_Troop:
            case TimeQueueType.Recover_Trap:
                return string.Format("{0} x{1}", I18N.T(FGetTableValue.Get_Fght_Armstring((int)info.BarID, "key_name")), info.BarCount);
            case TimeQueueType.Follow_System:
                return I18N.T(ConfigMgr.Instance.getValue((int)info.BarID, "key_1", "policies"));
        }
        return string.Empty;
    }
}
