/*
 * Single project completion key, ProjectComplete, pinned to the value 1000.
 */
namespace pellaNo
{
	public enum EProjectComplete_Type
	{
		ProjectComplete = 1000
	};
}
