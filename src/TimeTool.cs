using System;

/// <summary>
/// Times are Unix seconds; days are calendar days on this device's clock.
/// </summary>
public static class TimeTool
{
    public static long GetNowUTCTime()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }

    /// <summary>
    /// True when the time lies on an earlier calendar day than now, so a new day has begun since.
    /// </summary>
    public static bool IsTomorrow(long time)
    {
        return DateTimeOffset.FromUnixTimeSeconds(time).LocalDateTime.Date < DateTime.Now.Date;
    }
}
