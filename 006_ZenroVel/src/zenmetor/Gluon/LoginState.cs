namespace zenmetor.Gluon
{
/// <summary>
/// Represents the connection status of the Gluon login process. A login
/// either immediately returns ALREADY_LOGGED_IN as the status or
/// returns LOGIN_IN_PROGRESS while it waits for a response.
/// </summary>
public enum LoginState 
{
	/// <summary>
	/// LOGIN_IN_PROGRESS is zero, so an unset state reads as in progress rather than ERROR.
	/// </summary>
	LOGIN_IN_PROGRESS,
	ALREADY_LOGGED_IN,
	ERROR
}
}
