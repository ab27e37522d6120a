namespace zenmetor.Gluon
{
/// <summary>
/// Entity -- TestUsers for our testing service
/// </summary>
public enum TestUser
{
    /// <summary>
    /// Values run from zero, so TESTUSER_1 is 0 and TESTUSER_4 is 3.
    /// </summary>
    TESTUSER_1,
    TESTUSER_2,
    TESTUSER_3,
    TESTUSER_4
}
}
