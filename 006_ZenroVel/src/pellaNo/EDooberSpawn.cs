/*
 * Spawn event key whose only member, SpawnDoober, sits at 2300.
 */
namespace pellaNo
{
	public enum EDooberSpawn
	{
	    SpawnDoober = 2300
    };
}
