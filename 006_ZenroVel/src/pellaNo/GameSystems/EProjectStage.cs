/*
 * Project stages run from None at 0 through WaitForOpening at 5; Count is 6.
 */
namespace pellaNo
{
namespace GameSystems
{
public enum EProjectStage
{
	None,
	Pending,
	Audition,
	Working,
	WaitForWorkingFinished,
	WaitForOpening,
	Count,
};
}
}
