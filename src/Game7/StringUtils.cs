using System.Globalization;

namespace Game7
{
public static class StringUtils
{
    /// <summary>
    /// The amount in full with thousands separators, e.g. 1234567 -> "1,234,567".
    /// </summary>
    public static string PreciseSpellValue(long value)
    {
        return value.ToString("N0", CultureInfo.InvariantCulture);
    }
}

}
