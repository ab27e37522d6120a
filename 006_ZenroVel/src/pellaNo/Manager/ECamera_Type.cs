/*
 * Camera slots: Hud is 0, the six misc cameras are 1 to 6, and Count is 7.
 */
namespace pellaNo
{
namespace Manager
{
	public enum ECamera_Type
	{
	    Hud,
	    MiscCamera1,
	    MiscCamera2,
	    MiscCamera3,
	    MiscCamera4,
	    MiscCamera5,
	    MiscCamera6,

	    Count
	};
}
}
