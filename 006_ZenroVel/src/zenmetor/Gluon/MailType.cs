/*
 * Mail direction: SENT is 0 and the default, and RECEIVED is 1.
 */
namespace zenmetor.Gluon
{
public enum MailType
{
    SENT,
    RECEIVED
}
}
