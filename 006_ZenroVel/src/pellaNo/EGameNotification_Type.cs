/*
 * Notification queue controls: RunQueue is 2700 and MuteQueue is 2701.
 */
namespace pellaNo
{
public enum EGameNotification_Type
{
    RunQueue = 2700,
    MuteQueue = 2701,
};
}
