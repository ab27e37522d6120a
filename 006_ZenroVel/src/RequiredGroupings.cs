/// <summary>
/// Values of SlotRandomizationChance.requiredGrouping (0 to 5). Slots sharing a grouping other
/// than none get at most one random item between them at player creation.
/// </summary>
public static class RequiredGroupings
{
	public const int none = 0;
}
