/*
 * Project kinds run from None at 0 through VegasReview at 4; Count equals 5.
 */
namespace pellaNo
{
namespace GameSystems
{
public enum EProjectType
{
    None,
    Professional,
    Date,
    Starbeans,
    VegasReview,
    Count
};
}
}
