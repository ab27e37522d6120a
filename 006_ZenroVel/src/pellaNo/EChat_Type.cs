/*
 * Chat action keys numbered from 2500: KickPlayer, then LockCrib at 2501.
 */
namespace pellaNo
{
public enum EChat_Type
{
    KickPlayer = 2500,
    LockCrib = 2501
}
}
