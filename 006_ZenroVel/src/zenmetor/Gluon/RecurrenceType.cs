/*
 * Recurrence periods numbered 0 to 4, from HOURLY to ANNUAL.
 */
namespace zenmetor.Gluon
{
public enum RecurrenceType
{
    HOURLY,
    DAILY,
    WEEKLY,
    MONTHLY,
    ANNUAL
};
}
