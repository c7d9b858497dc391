using System.Globalization;

/// <summary>
/// String helpers used for ad placement names.
/// </summary>
public static class StringExtensions
{
    /// <summary>
    /// Capitalises each word, e.g. "home" gives "Home".
    /// </summary>
    public static string ToTitleCase(this string s)
    {
        return CultureInfo.InvariantCulture.TextInfo.ToTitleCase(s);
    }
}
