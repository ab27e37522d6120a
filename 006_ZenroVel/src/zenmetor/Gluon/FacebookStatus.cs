/*
 * Facebook connection states numbered from ERROR at 0 to NONE at 4, so the default value is ERROR.
 */
namespace zenmetor.Gluon
{
public enum FacebookStatus
{
	ERROR,
	NOT_STARTED,
	LOGGING_IN,
	COMPLETE,
	NONE
}
}
