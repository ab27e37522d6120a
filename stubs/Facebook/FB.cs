// Stands in for the Facebook SDK for Unity (class FB). Sign-in is not rebuilt: the stand-in is
// never logged in, so it has no user id and no access token.

public static class FB
{
    public static bool IsLoggedIn
    {
        get { return false; }
    }

    public static string UserId
    {
        get { return string.Empty; }
    }

    public static string AccessToken
    {
        get { return string.Empty; }
    }

    public static void Logout()
    {
    }
}
