namespace zenmetor.Gluon
{
/// <summary>
/// Represents whether the subscriber is available to receive messages or not.
/// </summary>
public enum PresenceType
{
	/// <summary>
	/// ONLINE is zero, so an unset presence reads as online.
	/// </summary>
	ONLINE,
	OFFLINE,
	EITHER
}
}
