/// <summary>
/// Time formatting for the countdowns.
/// </summary>
public static class NTime
{
    /// <summary>
    /// Writes whole seconds as hours, minutes and seconds through a numeric format, e.g. 86399 with
    /// "#00:00:00" gives 23:59:59.
    /// </summary>
    public static string FloatToTime(float seconds, string format)
    {
        int total = (int)seconds;
        int hoursMinutesSeconds = total / 3600 * 10000 + total / 60 % 60 * 100 + total % 60;
        return hoursMinutesSeconds.ToString(format);
    }
}
