/*
 * Lists three request states with implicit values Waiting 0, Reading 1 and Done 2.
 */
namespace HTTP
{
	public enum RequestState
	{
		Waiting,
		Reading,
		Done
	}
}
