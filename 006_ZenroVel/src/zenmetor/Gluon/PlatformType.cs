/*
 * Platforms numbered from IOS at 0 through WEB at 4, with UNKNOWN last at 5.
 */
namespace zenmetor.Gluon
{
public enum PlatformType
{
	IOS,
	ANDROID,
	MAC,
	PC,
	WEB,
	UNKNOWN
}
}
