/*
 * Raises game-manager events that open or close the contacts window, carrying an occupation filter
 * and, for projects, a placement marker.
 */
using pellaNo;
using pellaNo.Manager;
using UnityEngine;

public class ContactsOpener : MonoBehaviour
{
    public void OpenContacts()
    {
        var filter = new StarContactsWindow.OpenEventData();
        // The None filter gives the plain open; marker is left unset here.
        filter.filter = StarContactManager.CrewOccupationType.None;

        gtGameManager.instance.Raise(new gtEvent(EContactsWindow.OpenWindow, filter));
    }

    public void CloseContacts()
    {
        // Closing sends no payload.
        gtGameManager.instance.Raise(new gtEvent(EContactsWindow.CloseWindow, null));
    }

    /// <summary>
    /// Project variant passes the caller's filter and marker under its own event id.
    /// </summary>
    public void OpenProjectsContacts(StarContactManager.CrewOccupationType filter, StarCrewPlacementMarker marker)
    {
        var data = new StarContactsWindow.OpenEventData();
        data.filter = filter;
        data.marker = marker;

        gtGameManager.instance.Raise(new gtEvent(EContactsWindow.OpenWindowProjects, data));
    }
}
