/*
 * Helper slot states numbered 0 to 3; Count, at 4, equals the number of states.
 */
namespace pellaNo
{
namespace GameSystems
{
public enum EProjectHelperNodeState
{
    Vacant = 0,
    Pending = 1,
    Pending_InviteSent = 2,
    Attending = 3,
    Count = 4
};
}
}
