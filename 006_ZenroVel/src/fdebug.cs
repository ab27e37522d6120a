/// <summary>
/// Static switches; as static bools each starts false until set.
/// </summary>
public static class fdebug
{
	public static bool weekendEvents;
	public static bool oneTimeSales;
	public static bool guilds;
}
