/// <summary>
/// 空引导器：什么都不做
/// </summary>
public class EmptyGuider : BaseGuider
{
    /// <summary>
    /// Dispose drops the shared object, so the next Instance access builds a new one.
    /// </summary>
    private static EmptyGuider _ins;
    protected EmptyGuider()
    { }

    public static void Dispose()
    {
        _ins = null;
    }

    public static EmptyGuider Instance
    {
        get
        {
            if (_ins != null)
            {
                return _ins;
            }
            _ins = new EmptyGuider();
            return _ins;
        }
    }

    /// <summary>
    /// Starting this step just tells GuideMgr to stop guiding with false, so nothing appears and
    /// CompleteGuide has nothing to undo.
    /// </summary>
    public override void StartGuide()
    {
        GuideMgr.Instance.StopGuilde(false);
    }

    public override void CompleteGuide()
    {

    }

}
