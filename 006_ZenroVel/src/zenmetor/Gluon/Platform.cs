// Stands in for the Gluon client SDK's Platform enum (a sign-in service not rebuilt here): the
// sign-in platforms, stored by name (lower-cased) in the login prefs.
namespace zenmetor.Gluon
{
	public enum Platform
	{
		FACEBOOK
	}
}
