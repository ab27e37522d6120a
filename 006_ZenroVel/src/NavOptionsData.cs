/// <summary>
/// What one row of a navigation button's menu leads to: a location, and the project there
/// (0 for plain entry).
/// </summary>
public class NavOptionsData
{
	public pellaNo.GameSystems.LocationData location;
	public int projectID;
}
