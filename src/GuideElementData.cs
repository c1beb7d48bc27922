/// <summary>
/// 引导步骤类型
/// </summary>
public class GuideElementData
{
    /// <summary>
    /// 步骤Id
    /// </summary>
    public int StepId;

    /// <summary>
    /// 引导步骤类型
    /// </summary>
    public GuideElementType GuideType;

    /// <summary>
    /// Only read for InUi steps. A missing or non-UiGuideArg value makes that step be dropped
    /// unopened.
    /// </summary>
    public IArg Arg;
}

/// <summary>
/// 引导必须在主界面
/// </summary>
public class MainMenuGuideArg : IArg
{
};

/// <summary>
/// 引导必须在联盟
/// </summary>
public class AllianceGuideArg : IArg
{
};

/// <summary>
/// 引导必须处在王国内
/// </summary>
public class KingdomGuideArg : IArg
{
};

/// <summary>
/// 引导在界面
/// </summary>
public class UiGuideArg : IArg
{
    /// <summary>
    /// 必须处于指定界面
    /// </summary>
    public EUIPage Page;
};
