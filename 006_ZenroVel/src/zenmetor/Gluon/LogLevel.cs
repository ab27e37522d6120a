/*
 * Log levels numbered in ascending order, from DEBUG at 0 to ERROR at 3.
 */
namespace zenmetor.Gluon
{
public enum LogLevel
{
	LOG_LEVEL_DEBUG,
	LOG_LEVEL_INFO,
	LOG_LEVEL_WARN,
	LOG_LEVEL_ERROR
}
}
