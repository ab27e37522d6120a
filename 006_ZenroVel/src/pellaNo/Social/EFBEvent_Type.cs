/*
 * Login result keys with default numbering: LoginComplete is 0 and LoginFailed is 1.
 */
namespace pellaNo
{
namespace Social
{
	public enum EFBEvent_Type
	{
		LoginComplete,
		LoginFailed
	};
}
}
