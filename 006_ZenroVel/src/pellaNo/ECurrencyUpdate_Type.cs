/*
 * Currency and progress update keys, one per tracked value, numbered 1600 through 1609.
 */
namespace pellaNo
{
	public enum ECurrencyUpdate_Type
	{
        CurrentEnergy = 1600,
        MaxEnergy = 1601,
        Cash = 1602,
        Fans = 1603,
        Rank = 1604,
        XP = 1605,
        Level = 1606,
        Crowns = 1607,
        Inspiration = 1608,
        Style = 1609
	};
}
