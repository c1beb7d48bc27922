using System.Globalization;

/// <summary>
/// Thousands-separated number text ("per-mille" grouping): 1234567 gives "1,234,567", -1200 gives
/// "-1,200". Fractions keep up to two decimals: 1234.5f gives "1,234.5".
/// </summary>
public static class StringExtend
{
    // An extension receiver takes no numeric widening, so each number type has its own form.
    public static string ToPermil(this int value)
    {
        return ToPermil((long)value);
    }

    public static string ToPermil(this uint value)
    {
        return ToPermil((long)value);
    }

    public static string ToPermil(this float value)
    {
        return ToPermil((double)value);
    }

    public static string ToPermil(this long value)
    {
        return value.ToString("#,0", CultureInfo.InvariantCulture);
    }

    public static string ToPermil(this ulong value)
    {
        return value.ToString("#,0", CultureInfo.InvariantCulture);
    }

    public static string ToPermil(this double value)
    {
        return value.ToString("#,0.##", CultureInfo.InvariantCulture);
    }

    /// <summary>Text holding a whole number is grouped; any other text comes back unchanged.</summary>
    public static string ToPermil(this string value)
    {
        long number;
        if (long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
            return ToPermil(number);
        return value;
    }

    /// <summary>A table's reward cell parsed: '&' stands for ',', quotes are doubled and the cell is
    /// wrapped in quotes, as the other reward tables are read.</summary>
    public static LitJson.JsonData GetJsonDataFroStr(this string json)
    {
        return LitJson.JsonMapper.ToObject(json.Replace("&", ",").Replace("\"\"", "\"").Trim('"'));
    }
}
