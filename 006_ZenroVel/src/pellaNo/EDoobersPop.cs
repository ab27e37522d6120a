/*
 * Pop lifecycle keys: Pop is 5000, Collected is 5001 and QueueCleared is 5002.
 */
namespace pellaNo
{
public enum EDoobersPop
{
    Pop = 5000,
    Collected = 5001,
    QueueCleared = 5002
};
}
