/*
 * Shows a popup for hiring one alliance troop type and sending it as a march to the alliance
 * castle. Open loads the asset, then fillContent takes the BarracksData passed as m_Data, binds
 * widgets in OnInit and fills troop data in CreateArmsData. The slider and input box each turn the
 * player's choice into a count that GetMinArmy or GetMinArmyAndSetColor caps by march size,
 * remaining hire quota and affordable exploit. HireAmrs sends selectNum with the travel time
 * cached in March_Time, records the hire in AllianceBarracksData and closes.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 联盟招募弹窗
/// </summary>
public class UIAllianceHirePop : UIBase
{
    // 行军时间
    private Int32 March_Time;

    #region UI绑定

    /// <summary>
    /// 头像
    /// </summary>
    private UISprite headIcon;

    /// <summary>
    /// 兵种名称
    /// </summary>
    private UILabel armsName;

    /// <summary>
    /// 兵种个数
    /// </summary>
    private UILabel armsNum;

    /// <summary>
    /// 单价
    /// </summary>
    private UILabel armsPrice;

    /// <summary>
    /// 需要贡献值
    /// </summary>
    private UILabel armsNeedPrie;

    /// <summary>
    /// 滑动条
    /// </summary>
    private UISlider armSlider;

    /// <summary>
    /// 输入框
    /// </summary>
    private UIInput armsInput;

    /// <summary>
    /// 输入框值
    /// </summary>
    private UILabel armsInputLabel;

    /// <summary>
    /// 确认招募
    /// </summary>
    private UIButton sureHire;

    /// <summary>
    /// 已招募兵种
    /// </summary>
    private UILabel alreadyHireArms;

    /// <summary>
    /// 选中的值
    /// </summary>
    private long selectNum;

    #endregion

    #region PrivateFileds

    /// <summary>
    /// 黑色半透明背景
    /// </summary>
    private GameObject black;

    /// <summary>
    /// 行军计时器
    /// </summary>
    private UILabel marchTimer;

    /// <summary>
    /// 额外行军队列
    /// </summary>
    private UILabel marchNum;

    /// <summary>
    /// 主基地
    /// </summary>
    private UserCastleInfo castle;

    /// <summary>
    /// 价格
    /// </summary>
    private long price;

    /// <summary>
    /// 联盟当前贡献值
    /// </summary>
    private long curPrice;

    /// <summary>
    /// 兵种数据
    /// </summary>
    private AllianceBarracksData.BarracksData barracksData;

    private readonly string UIAssetName = "Employing_unitsPOP";

    #endregion

    #region 构造函数

    /// <summary>
    /// 构造函数
    /// </summary>
    public UIAllianceHirePop()
    {
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // The loaded asset comes back through the onLoadRes callback; widgets are looked up only
        // later, in fillContent.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {

    }

    protected override void fillContent()
    {
        // m_Data must be a BarracksData: another type makes the cast throw InvalidCastException,
        // and null leaves barracksData null so CreateArmsData fails on armsId.
        barracksData = (AllianceBarracksData.BarracksData)m_Data;
        // OnInit must run before CreateArmsData because it binds the labels and loads castle,
        // which the clamping helpers read.
        OnInit();
        CreateArmsData();
    }

    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
    }

    protected override void afterFillContent()
    {
    }

    public override void Dispose()
    {
        base.Dispose();
    }
    #endregion

    #region OnInit

    /// <summary>
    /// 初始化
    /// </summary>
    private void OnInit()
    {
        headIcon = getElement<UISprite>("Top_info/Icon");
        armsName = getElement<UILabel>("Top_info/Lbl_name");
        armsNum = getElement<UILabel>("Top_info/Lbl_num");
        armsPrice = getElement<UILabel>("Bottom_info/Icon_exploit/Lbl_num");
        armsNeedPrie = getElement<UILabel>("Mid_info/Icon_need/Lbl_num");
        armSlider = getElement<UISlider>("Mid_info/Bar");
        armsInput = getElement<UIInput>("Mid_info/Bg_kuang");
        armsInputLabel = getElement<UILabel>("Mid_info/Bg_kuang/Lbl_num");
        sureHire = getElement<UIButton>("Bottom_info/Btn_Employing");
        marchTimer = getElement<UILabel>("Bottom_info/Btn_Employing/hourglass/Lbl_time");
        alreadyHireArms = getElement<UILabel>("Bottom_info/Icon_forces/Lbl_num");
        black = getElement<Transform>("Bg-black").gameObject;
        marchNum = getElement<UILabel>("Bottom_info/march/Lbl_num");

        // Tapping the dimmed backdrop closes the popup without hiring.
        UIEventListener.Get(black).onClick = (e) =>
        {
            Close();
        };

        // The confirm button hires whatever count selectNum holds at click time.
        sureHire.onClick.Add(new EventDelegate(HireAmrs));
        castle = DataMgr.Instance.GetCurCastleInfo();

        ShowKey();
    }

    private void ShowKey()
    {
        // Only fixed captions are set here; the numeric labels are written by the input handler in
        // CreateArmsData.
        UILabel tip = getElement<UILabel>("Top_Title");
        tip.text = I18N.T("march_type_23");

        tip = getElement<UILabel>("Top_info/Lbl_Thenumberof");
        tip.text = I18N.T("union_157");

        tip = getElement<UILabel>("Top_info/Lbl_Thenumberof");
        tip.text = I18N.T("union_157");

        tip = getElement<UILabel>("Bottom_info/Icon_exploit/Lbl_forces");
        tip.text = I18N.T("union_167");

        tip = getElement<UILabel>("Mid_info/Icon_need/Lbl_Need");
        tip.text = I18N.T("union_168");

        tip = getElement<UILabel>("Bottom_info/Icon_forces/Lbl_forces");
        tip.text = I18N.T("union_hire_4");

        tip = getElement<UILabel>("Bottom_info/Btn_Employing/Lbl");
        tip.text = I18N.T("barbarian_12");

        tip = getElement<UILabel>("Bottom_info/march/Lbl_forces");
        tip.text = I18N.T("union_192");
    }

    /// <summary>
    /// 兵种数据初始化
    /// </summary>
    private void CreateArmsData()
    {
        armsName.text = I18N.T(ConfigMgr.Instance.getValue(barracksData.armsId, "key_name", "fight_arms"));
        headIcon.spriteName = ConfigMgr.Instance.getValue(barracksData.armsId, "icon", "fight_arms");
        // N0 adds group separators and drops decimals, e.g. 12345 shows as 12,345 in an English
        // culture.
        armsNum.text = string.Format("{0:N0}", barracksData.donateNumber);
        // selnum, the donated stock, is the slider's full scale: slider value 1 means every
        // donated troop.
        var selnum = (int)barracksData.donateNumber;

        //行军计时
        CalculateMarckTimer();

        // Unit cost in alliance exploit from config; long.Parse throws FormatException if the
        // entry is not an integer.
        price = long.Parse(ConfigMgr.Instance.getValue(barracksData.armsId, "buy", "union_army_price"));
        curPrice = DataMgr.Instance.UserData.Alliance_Explotit;

        // The popup opens at the largest allowed count rather than at zero.
        selectNum = GetMinArmy(barracksData.donateNumber);
        armSlider.value = selectNum * 1f / selnum;

        armSlider.onChange.Add(new EventDelegate(() =>
        {
            // Fraction to count, e.g. 0.25 of 1000 gives 250, which is then capped and the slider
            // snapped back to the capped fraction so the thumb cannot rest past a limit. Apart
            // from its initial value, selectNum is assigned only here.
            selectNum = (long)UIUsefulTool.ConvertFloatToInt((armSlider.value * selnum));
            selectNum = GetMinArmy(selectNum);
            armSlider.value = selectNum * 1f / selnum;
            armsInput.value = selectNum.ToString();
        }));

        armsInput.onChange.Add(new EventDelegate(() =>
        {
            long result;
            // Text that does not parse, such as an empty box, leaves every label and the slider
            // unchanged.
            if (long.TryParse(armsInput.value, out result))
            {
                // Capped first at the donated stock, then by the other limits, e.g. 5000 typed
                // with 1000 donated becomes 1000 before the march, quota and exploit caps.
                result = result <= selnum ? result : selnum;
                result = GetMinArmyAndSetColor(result);
                armsPrice.text = string.Format("{0:N0}/{1:N0}", price * result, curPrice);
                marchNum.text = string.Format("{0:N0}/{1:N0}", result, castle.MaxMarchCount);
                alreadyHireArms.text = string.Format("{0:N0}/{1:N0}", AllianceBarracksData.Instance.hireData.curHire + result, AllianceBarracksData.Instance.hireData.maxHire);
                armsInput.value = result.ToString();
                armSlider.value = result * 1f / selnum;

                // Confirm is disabled whenever the capped count is zero or less, e.g. when exploit
                // is below one unit price.
                sureHire.isEnabled = result > 0;
            }
        }));
    }
    /// <summary>
    /// 行军时间
    /// </summary>
    private void CalculateMarckTimer()
    {
        // Time is computed for a list holding only the chosen troop type, from the player's castle
        // to the alliance castle position.
        List<uint> select = new List<uint>();
        select.Add(barracksData.armsId);

        castle = DataMgr.Instance.GetCurCastleInfo();
        //查询玩家总行军速度加成
        Int32 Speed = March_Time_Compute.Get_March_Speed_Gain(0, march_Type.league_army_go);
        Int32 Time = March_Time_Compute.Get_March_Speed_Time(Speed, 0, select, march_Type.league_army_go, castle.PosX, castle.PosY, DataMgr.Instance.LeagueData.UserLeagueInfo.Castle_PosX, DataMgr.Instance.LeagueData.UserLeagueInfo.Castle_PosY);
        marchTimer.text = UIUsefulTool.FormatTimeStr(Time);
        // Computed once when the popup fills, so it does not vary with the chosen count.
        March_Time = Time;
    }

    /// <summary>
    /// Same caps in the same order as GetMinArmy, but each related label is reset to white and
    /// turned green when its cap is reached, showing the player which limit applies.
    /// </summary>
    private long GetMinArmyAndSetColor(long select)
    {
        marchNum.color = Color.white;
        if (select >= castle.MaxMarchCount)
        {
            select = castle.MaxMarchCount;
            marchNum.color = Color.green;
        }

        alreadyHireArms.color = Color.white;
        if (select + AllianceBarracksData.Instance.hireData.curHire >= AllianceBarracksData.Instance.hireData.maxHire)
        {
            select = AllianceBarracksData.Instance.hireData.maxHire - AllianceBarracksData.Instance.hireData.curHire;
            alreadyHireArms.color = Color.green;
        }

        armsPrice.color = Color.white;
        if (select * price >= curPrice)
        {
            select = curPrice / price;
            armsPrice.color = Color.green;
        }
        return select;
    }

    /// <summary>
    /// 计算最小当前数值
    /// </summary>
    /// <param name="select"></param>
    /// <returns></returns>
    private long GetMinArmy(long select)
    {
        // Caps apply in turn: march size, then remaining quota, then affordable units by integer
        // division. Example: 800 with MaxMarchCount 500, curHire 900, maxHire 1000, price 3,
        // curPrice 200 becomes 500, then 100, then 200/3 = 66.
        if (select >= castle.MaxMarchCount)
        {
            select = castle.MaxMarchCount;
        }

        if (select + AllianceBarracksData.Instance.hireData.curHire >= AllianceBarracksData.Instance.hireData.maxHire)
        {
            select = AllianceBarracksData.Instance.hireData.maxHire - AllianceBarracksData.Instance.hireData.curHire;
        }

        if (select * price >= curPrice)
        {
            select = curPrice / price;
        }
        return select;
    }
    /// <summary>
    /// 招募兵种操作
    /// </summary>
    private void HireAmrs()
    {
        if (castle == null)
        {
            return;
        }
        List<Army_Info> army = new List<Army_Info>();
        Army_Info aI = new Army_Info();
        aI.AID = barracksData.armsId;
        // Cast to Int32 for the message; the count is the one last set by the slider handler or at
        // open.
        aI.ACount = (Int32)selectNum;
        //选择的兵种数量
        army.Add(aI);

        //(2)"当前没有空闲的兵营"
        if (army.Count == 0)
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), I18N.T("prompt_info_59"));
            return;
        }

        //（3）“您的行军队列已满”
        if (DataMgr.Instance.GetCurCastleInfo().GetTimeQueue(TimeQueueType.March).HasOverMaxNum())
        {
            // Stops when the castle's march queue has no free slot.
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), I18N.T("prompt_info_60"));
            return;
        }

        //（5）“每次行军不能超过XX部队数量”
        if (selectNum > castle.MaxMarchCount)
        {
            // Re-checks the per-march limit, which the clamping helpers already apply, before
            // anything is sent.
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), I18N.T("prompt_info_61"));
            return;
        }

        marchinfo _Info = new marchinfo();
        _Info.TargetX = DataMgr.Instance.LeagueData.UserLeagueInfo.Castle_PosX;
        _Info.TargetY = DataMgr.Instance.LeagueData.UserLeagueInfo.Castle_PosY;
        _Info.HeroID = 0;
        _Info.Alist = army;

        // Sent as a hire march, while the travel time was computed with the league_army_go type.
        _Info.MType = march_Type.league_army_hire;

        DataMgr.CastleId = (Int32)castle.GUID;
        NetMgr.Instance.UINetKingdomMap.Send_march_Request(_Info, March_Time);
        // After sending, AllianceBarracksData is flagged and given the troop type and count taken,
        // then the popup closes.
        AllianceBarracksData.Instance.UpDonateNun = true;

        AllianceBarracksData.Instance.ClientDonateArms = new AllianceBarracksData.
            DonateArms() { armsId = barracksData.armsId, armsNumber = (Int32)selectNum };
        Close();
    }
    #endregion
}
