
/// <summary>
/// Maps a numeric guide type to one shared guider instance and disposes all of them together, while
/// subclasses such as LandGuider supply StartGuide and CompleteGuide. Create returns each
/// subclass's static Instance, so repeated calls with the same type share that object's state. For
/// LandGuider, Dispose unhooks its click handlers and clears the instance, so the next Instance
/// access builds a fresh one.
/// </summary>
public abstract class BaseGuider
{
    protected bool hasCommplete = false;
    protected int rx;

    public abstract void StartGuide();

    public abstract void CompleteGuide();

    /// <summary>
    /// 获取对应类型的引导管理器。使用时记得更新参数！
    /// </summary>
    public static BaseGuider Create(int type)
    {
        // Type codes 1 to 9 and 99 each select one guider, and any other value reaches the final
        // return null, so callers must handle a null result.
        switch (type)
        {
            case 1:
                {
                    return LandGuider.Instance;
                }
            case 2:
                {
                    return UIGuider.Instance;
                }
            case 3:
                {
                    return NpcGuider.Instance;
                }
            case 4:
                {
                    return SpecGuider.Instance;
                }
            case 5:
                {
                    return PopGuider.Instance;
                }
            case 6:
                {   //传送器
                    // Type 6 also sets the position the castle guider uses. A position already
                    // flagged in UIMgr is used once, because the flag is reset here. Otherwise the
                    // current castle's coordinates become the kingdom guide position.
                    if (UIMgr.Instance.hasPos)//是否有引导位置进行从UI寻找
                    {
						Log.G("BaseGuider Create 引导跳到资源点");
                        Log.W("BaseGuider Create 引导跳到资源点");
                        UIMgr.Instance.hasPos = false;
                    }
                    else
                    {
						Log.G("BaseGuider Create 引导跳到王国城市");
                        Log.W("BaseGuider Create 引导跳到王国城市");
                        UserCastleInfo castleInfo = DataMgr.Instance.GetCurCastleInfo();
                        UIMgr.Instance.KindgomGuidePos = new UnityEngine.Vector2(castleInfo.PosX, castleInfo.PosY);
                    }
                    return CastlePopGuider.Instance;
                }
            case 7:
                {
                    return DragGuider.Instance;
                }
            case 8:
                {
                    return TaskGuider.Instance;
                }
            case 9:
                {
                    return HighLightGuider.Instance;
                }
			case 99:
                {
                    return EmptyGuider.Instance;
                }                
        }

        return null;
    }

    /// <summary>
    /// Calls Dispose on each of the ten guider classes that Create can return.
    /// </summary>
    public static void DestroyAllGuider()
    {
        LandGuider.Dispose();
        UIGuider.Dispose();
        NpcGuider.Dispose();
        SpecGuider.Dispose();
        PopGuider.Dispose();
        CastlePopGuider.Dispose();
        DragGuider.Dispose();
        TaskGuider.Dispose();
        HighLightGuider.Dispose();
		EmptyGuider.Dispose();

    }
}
