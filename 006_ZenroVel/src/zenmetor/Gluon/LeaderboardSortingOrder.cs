namespace zenmetor.Gluon
{
/// <summary>
/// Sorting order for the frame.
/// </summary>
public enum LeaderboardSortingOrder
{
	/// <summary>
	/// DEFAULT is zero and is distinct from both explicit orders.
	/// </summary>
	DEFAULT,
	ASCENDING,
	DESCENDING
}
}
