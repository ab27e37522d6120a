/*
 * Project progress keys from 1700 to 1708. ProjectCompleted (1705) is a different value from the
 * ProjectComplete key at 1000.
 */
namespace pellaNo
{
public enum EProjectStatusUpdate_Type
{
    ProjectStarted = 1700,
    ProjectPaused = 1701,
    ProjectResumed = 1702,
    ProjectProgressed = 1703,
    ProjectTimeUpdate = 1704,
    ProjectCompleted = 1705,
    ProjectCompleteDialogClosed = 1706,
    ProjectProgressAdded = 1707,
    ProjectTrendingCompleted = 1708
};
}
