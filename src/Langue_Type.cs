/// <summary>
/// Language choices numbered 0 to 7, from Chinese through Turkey.
/// </summary>
public enum Langue_Type
{
    type_Chinese = 0,
    type_ChinaTaiwan,
    type_ChinaHK,
    type_USA,
    type_Japan,
    type_Korea,
    type_Russia,
    type_Turkey
}
