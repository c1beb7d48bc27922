using UnityEngine;

/// <summary>
/// Real-valued kingdom map point for March_Time_Compute; one row is 1 unit (see CellOrd).
/// </summary>
public struct CellReal
{
    /// <summary>
    /// Width of one hex column in row units, √3/2.
    /// </summary>
    public const float ColumnWidth = 0.8660254f;

    public float x;
    public float y;

    public CellReal(float x, float y)
    {
        this.x = x;
        this.y = y;
    }

    public float Distance(CellReal other)
    {
        float dx = x - other.x;
        float dy = y - other.y;
        return Mathf.Sqrt(dx * dx + dy * dy);
    }
}
