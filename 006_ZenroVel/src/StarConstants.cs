/// <summary>
/// Unit conversions the game's timing code shares.
/// </summary>
public static class StarConstants
{
    public const long MINUTES_TO_MILLISECONDS = 60 * 1000;
}
