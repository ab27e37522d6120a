/*
 * Serialization event keys: VersionConflict at 300 and DataDestroyed at 301.
 */
namespace pellaNo
{
	public enum ESerializationEvent_Type
	{
        VersionConflict = 300,
        DataDestroyed = 301
	};
}
