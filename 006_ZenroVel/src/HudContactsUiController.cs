/*
 * Shows and hides the contacts window from a HUD button. Initialize subscribes to the view's click
 * event, finds the scene's StarContactsWindow and hides it through its CanvasGroup. Each click
 * then reads that group's alpha to decide whether to raise an open or a close event through
 * gtGameManager, rather than changing the window directly. RefreshSceneReferences finds the window
 * again, so after a scene change the toggle targets the new one.
 */
using UnityEngine;
using pellaNo;
using pellaNo.Manager;

public class HudContactsUiController : BaseUiController
{
    private StarContactsWindow contactsWindow = null;

    public HudContactsUiController()
    {
    }

    public override void RefreshSceneReferences()
    {
        contactsWindow = UnityEngine.Object.FindObjectOfType<StarContactsWindow>();
    }

    public void Initialize(IHudContactsView view)
    {
        // Wire up events
        view.ContactsButtonClicked += OnContactsBtnClicked;

        // Find existing contacts window
        contactsWindow = UnityEngine.Object.FindObjectOfType<StarContactsWindow>();
        if(contactsWindow != null)
        {
            CanvasGroup rows = contactsWindow.gameObject.GetComponent<CanvasGroup>();
            rows.alpha = 0.0f;
            rows.interactable = false;
            rows.blocksRaycasts = false;
        }
    }

    // Toggles the contacts window open or closed
    private void OnContactsBtnClicked()
    {
        if(contactsWindow == null)
            return;

        CanvasGroup rows = contactsWindow.gameObject.GetComponent<CanvasGroup>();
        // Only an alpha of exactly zero counts as closed; any other value, including a partly
        // faded window, makes the click send CloseWindow.
        if (rows.alpha == 0.0f)
        {
            // Open new contacts window
            StarContactsWindow.OpenEventData openEventData = new StarContactsWindow.OpenEventData();
            openEventData.filter = StarContactManager.CrewOccupationType.None;
            gtGameManager.instance.Raise(new gtEvent(EContactsWindow.OpenWindow, openEventData));
        }
        else
        {
            gtGameManager.instance.Raise(new gtEvent(EContactsWindow.CloseWindow, null));
        }
    }
}
