public static class Constants
{
	/// <summary>
	/// These are PlayerPrefs key names. Renaming one makes existing installs read that setting as
	/// missing, because the value stays under the old key.
	/// </summary>
	public const string PLAYERPREFS_USER_ID = "playerId";
	public const string PLAYERPREFS_FB_ID = "fbId";
	public const string PLAYERPREFS_FB_BUS_TKN = "fbbt";
	public const string PLAYERPREFS_FB_ACS_TKN = "fbat";
	public const string PLAYERPREFS_GC_ID = "gcId";
	public const string PLAYERPREFS_GP_ID = "gpId";
	public const string PLAYERPREFS_ZENMETOR_ID = "zenmetorId";
	public const string PlayerIdString = "DEVTEST";
	public const string FacebookString = "DEVTEST";
	public const string SessionString = "DEVTEST";
	public const string EmailAddressString = "DEVTEST";
	public const string EmailString = "DEVTEST";
	public const string LastLoginTypeString = "DEVTEST";
	public const byte[] AesKey = null;
	public const string EncryptedLoginEmailPasswordString = "DEVTEST";
	public const string GluonLoginIdString = "DEVTEST";
	public const string FacebookIdString = "DEVTEST";
	public const string FacebookNameString = "DEVTEST";
	public const string GameCenterString = "DEVTEST";
	public const string GameCenterIdString = "DEVTEST";
}
