/*
 * Network event key holding SyncReady at 850 as its sole member.
 */
namespace pellaNo
{
public enum ENetwork_Type
{
    SyncReady = 850
};
}
