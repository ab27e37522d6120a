/*
 * Task categories with explicit values: Quest is 0 and Project is 1.
 */
namespace pellaNo
{
	namespace Manager
	{
		public enum TaskTypes
		{
		    Quest = 0,
		    Project = 1,
		}
	}
}
