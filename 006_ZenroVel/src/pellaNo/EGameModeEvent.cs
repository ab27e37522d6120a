/*
 * Game mode event key; OnModeSelected takes the default value 0.
 */
namespace pellaNo
{
	public enum EGameModeEvent
	{
		OnModeSelected
	};
}
