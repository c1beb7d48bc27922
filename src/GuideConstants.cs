/*
 * Holds guide step IDs as integer constants, plus two ID lists that are built once in the static
 * constructor. Start passes only its id to a Trigger-type completion event and does not use key.
 */
using System.Collections.Generic;

/// <summary>
/// 引导常量表
/// </summary>
public static class GuideConstants 
{
    public const int CommendTask = 2102;

    //抽卡指引
    public const int StepPickCard1 = 2122;//点击抽卡
    public const int StepReadyCard = 2123;//卡满时点击一张
    public const int StepMagicReturn = 2125;//智囊引导结束

    /// <summary>
    /// 领取土地关闭按钮
    /// </summary>
    public const int CloseGetEquip = 480;

    /// <summary>
    /// 空地关闭按钮
    /// </summary>
    public const int CloseEmpty = 540;

    /// <summary>
    /// 研究
    /// </summary>
    public const int Research = 620;
    /// <summary>
    /// 研究立即完成
    /// </summary>
    public const int ResearchNow = 630;


    public const int ZhiduYindao = 91101;
    public const int YingJobYindao = 91201;
    public const int TrapYindao = 91301;
    public const int BuildSpecYindao = 91401;
    public const int AllianceYindao1 = 91501;
    public const int AllianceYindao2 = 91601;

    /// <summary>
    /// 进入主城
    /// </summary>
    public const int StepHuicheng = 1402;

    public static List<int> Skips;

    /// <summary>
    /// 无需交互的引导列表
    /// </summary>
    public static List<int> FreeGuideList;

    /// <summary>
    /// Runs before the first use of Skips, FreeGuideList or Start. Reading a const does not run it,
    /// because consts are compiled into the calling code.
    /// </summary>
    static GuideConstants()
    {
        List<int> s = new List<int>();
        Skips = s;
        s.Add(2114);
        s.Add(634);

        FreeGuideList = new List<int>();
        FreeGuideList.Add(160);
        FreeGuideList.Add(640);
        FreeGuideList.Add(2116);
    }

    public static void Start(string key, int id)
    {
        // The key argument is not used; only id is sent with the Trigger completion type.
        EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Trigger, id);
    }
}
