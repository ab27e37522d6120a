/*
 * Credential kinds numbered from LOCAL at 0 through NICKNAME at 4; the default is LOCAL.
 */
namespace zenmetor.Gluon
{
public enum PlayerCredentialType
{
    LOCAL,
    EMAIL,
    TWITTER,
    FACEBOOK,
    NICKNAME
}
}
