namespace zenmetor.Gluon
{
public enum LoginType
{
    DEVICE, //local device id
    FACEBOOK, //facebook
    EMAIL, //email
    GAMECENTER, //gamecenter
    /// <summary>
    /// NONE is last rather than zero, so a default LoginType is DEVICE.
    /// </summary>
    NONE
}
}
