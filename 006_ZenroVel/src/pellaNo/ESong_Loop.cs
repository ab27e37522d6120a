/*
 * Song loop keys counting up from 4000: SalesGained is 4001, the promo cycle keys are 4002 and
 * 4003, and SongLoopEnded is 4004.
 */
namespace pellaNo
{
	public enum ESong_Loop
	{
		SongLoopStarted	= 4000,
		SalesGained,
		PromoCycleStarted,
		PromoCycleEnded,
		SongLoopEnded
	};
}
