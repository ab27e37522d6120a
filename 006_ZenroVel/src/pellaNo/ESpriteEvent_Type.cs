/*
 * Sprite touch keys counting up from 500, so TouchMove is 502 and TouchOff is 505.
 */
namespace pellaNo
{
	public enum ESpriteEvent_Type
	{
	    TouchDown = 500,
        TouchUp, 
        TouchMove, 
        TouchMoveOff, 
        TouchOver, 
        TouchOff
	};
}
