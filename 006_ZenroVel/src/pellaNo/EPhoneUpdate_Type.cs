/*
 * Phone state keys 2000 to 2004; ClosePhone (2001) and PhoneClosed (2002) are distinct values.
 */
namespace pellaNo
{
	public enum EPhoneUpdate_Type
	{
		OpenPhoneNotification = 2000,
		ClosePhone = 2001,
		PhoneClosed = 2002,
		IsVisible = 2003,
		IsHiding = 2004
	};
}
