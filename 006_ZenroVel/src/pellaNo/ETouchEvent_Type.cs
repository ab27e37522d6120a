/*
 * Touch gesture keys counting up from 400, so Click is 405 and SwipeDown is 409.
 */
namespace pellaNo
{
	public enum ETouchEvent_Type
	{
		Down = 400,
		Up,
		Off,
		Move,
		Pinch,
		Click,
		SwipeLeft,
		SwipeRight,
		SwipeUp,
		SwipeDown
	};
}
