using System.Globalization;

/// <summary>
/// Thousands-separated number text ("per-mille" grouping): 1234567 gives "1,234,567", -1200 gives
/// "-1,200". Fractions keep up to two decimals: 1234.5f gives "1,234.5".
/// </summary>
public static class StringExtend
{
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
}
