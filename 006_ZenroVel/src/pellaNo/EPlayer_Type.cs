/*
 * Player event key with LockStateChange at 3100 as its sole member.
 */
namespace pellaNo
{
public enum EPlayer_Type
{
    LockStateChange = 3100
};
}
