using System;
namespace zenmetor.Gluon
{
/// <summary>
/// Items that implement this interface are assumed to wrap the Gluon facebook functions
/// in an interface that is both unified across platforms and safe for Object-C components
/// on the iOS platform
/// </summary>
public interface FacebookWrapper
{
	/// <summary>
	/// login the user to Facebook using default permissions
	/// </summary>
	/// <param name="onFacebookLoggedIn">callback function once facebook is logged in</param>
	void Login(Action<bool> onFacebookLoggedIn);

	/// <summary>
	/// logout the user from Facebook
	/// </summary>
	void Logout();

	/// <summary>
	/// Gets the OAuth2 access token for the currently logged in player, if any.
	/// This token is not a unique representation of a login session and can be reused.
	/// Note this token is not a Facebook access token,
	/// and is only valid when passed to sendFacebookAuthRequest.
	/// </summary>
	/// <returns>
	/// The holder for the FB OAuth2 token of the logged in player.
	/// </returns>
	string		auth { get; }
	
	/// <summary>
	/// Returns the facebook id of the cached user profile.
	/// </summary>
	/// <returns>
	/// The facebook id of the cached user profile.
	/// </returns>
	string 		id { get; }
	
	/// <summary>
	/// Returns the name of the cached user profile.
	/// </summary>
	/// <returns>
	/// The name of the cached user profile.
	/// </returns>
	string 		name { get; }

	/// <summary>
	/// Returns the current status of the Facebook connection.
	/// </summary>
	/// <returns>
	/// The FacebookStatus enum value for the current connection state.
	/// </returns>
	FacebookStatus status { get; }
}
}
