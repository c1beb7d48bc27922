/// <summary>Shared constants.</summary>
public static class GameConst
{
    /// <summary>Render queue of panels drawn at 3020 (above the usual NGUI 3000 start).</summary>
    public const int PANEL3020_RENDERQUEUE = 3020;
}
