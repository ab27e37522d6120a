/*
 * Popup kinds numbered 2400 through 2409, from LeveledUp to NickisPicksWinner, one per dialog.
 */
namespace pellaNo
{
public enum EDialogPopups
{
    LeveledUp = 2400,
    RankedUp = 2401,
    Generic = 2402,
    Offer = 2403,
    RateMe = 2404,
	WkEvent = 2405,
	Brands = 2406,
	QuickNotice = 2407,
	LostConnection = 2408,
	NickisPicksWinner = 2409
}
}
