/*
 * Contacts window actions in the 1300 block, ending with InviteToProject at 1303.
 */
namespace pellaNo
{
public enum EContactsWindow
{
    OpenWindow = 1300,
    OpenWindowProjects = 1301,
    CloseWindow = 1302,
    InviteToProject = 1303,
};
}
