/*
 * Join request states; PENDING is 0 and is therefore the default value.
 */
namespace zenmetor.Gluon
{
public enum JoinGroupRequestStatus
{
    PENDING,
    ACCEPTED,
    REJECTED,
    ERROR
}
}
