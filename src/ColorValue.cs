/// <summary>
/// Groups named color constants, each written as six hexadecimal digits with no leading hash sign.
/// The members are compile-time const strings, so any code that uses them gets the text baked in
/// when it is compiled. Changing a value here needs a rebuild of every assembly that references it.
/// </summary>
public static class ColorValue
{
    public const string Red_Color = "FF2200";
    public const string Green_Bright_Color = "00F600";
    public const string Green_Dim_Color = "008F01";
    public const string Green_Deep_Color = "003d11";
    public const string Brown_Color = "381600";
    public const string Blue_Color = "4485ff";
    public const string Black_Color = "010101";
    public const string Purple_Color = "AE00CD";
    public const string Gold_Color = "FFF300";
    public const string Gray_Color = "C1C1C1";
    public const string Label_Color = "FBFFC9";
    public const string Gold_M_Color = "F2E32E";
    public const string Blue_Y_name_Color = "00BDFF";
    public const string Red_E_name_Color = "FF391A";
    public const string Black_shallow_Color = "5b5955";
}
