/*
 * Task marker keys: TaskMarkerCompleted is 1800 and TaskMarkerProgressed is 1801.
 */
namespace pellaNo
{
	public enum ETaskMarkerUpdate_Type
	{
        TaskMarkerCompleted = 1800,
        TaskMarkerProgressed = 1801
	};
}
