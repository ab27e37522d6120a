/*
 * Time unit kinds run from None at 0 through Days at 4; Count equals 5.
 */
namespace pellaNo
{
namespace GameSystems
{
public enum EProjectTimeType
{
    None,
    Minutes,
    HalfHours,
    Hours,
    Days,
    Count,
};
}
}
