/// <summary>
/// Builds the rich-text label for a stat such as durability: the current value, an optional second
/// value after a slash, and an optional bracketed bonus.
/// </summary>
public static class GridDetailInfo
{
    public static string MakeStringDetail(long value1, long value2 = 0, long value3 = 0)
    {
        string strText = string.Empty;
        // Zero or negative current values get the colour tag, so (0, 500) yields a tinted 0
        // followed by " / 500"; value2 shows when non-zero, value3 only when positive.
        if (value1 <= 0)
        {
            strText = "[FF6A4CFF]" + value1.ToString("N0") + "[-]";
        }
        else
        {
            strText = value1.ToString("N0");
        }
        if (value2 != 0)
        {
            strText += " / ";
            strText += value2.ToString("N0");
        }
        if (value3 > 0)
        {
            strText = strText + "[CCE5FF](+" + value3.ToString("N0") + ")[-]";
        }
        return strText;
    }
}
