/// <summary>
/// Kingdom grid cell (integer column x, row y) for March_Time_Compute. The map is a hex grid of
/// columns: odd columns sit half a row higher (see KindomSceneMgr.InitLandPosition, 6.75 per column
/// and 7.79 per row), so one row is 1 and one column is √3/2 ≈ 0.866 in real units.
/// </summary>
public struct CellOrd
{
    public int x;
    public int y;

    public CellOrd(int x, int y)
    {
        this.x = x;
        this.y = y;
    }

    /// <summary>
    /// Cell centre in real units, for example (4, 3) → (3.464, 3) and (5, 3) → (4.33, 3.5).
    /// </summary>
    public CellReal GetReal()
    {
        return new CellReal(x * CellReal.ColumnWidth, (x % 2 != 0) ? y + 0.5f : y);
    }
}
