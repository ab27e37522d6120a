using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The phone's main menu: one button per app. Which apps are usable is saved with the player and
/// changed by the scripts (EnableApp); the menu's actions are reported to the scripts by name.
/// </summary>
public partial class MainMenu : MonoBehaviour
{
    /// <summary>
    /// The apps, in the order of the saved button states (at most 8).
    /// </summary>
    public enum Option
    {
        Contacts,
        Beatbook,
        Notices,
        Messages,
        Songbook,
        Quickchat,
        Count,
    }

    /// <summary>
    /// Things done through the phone that scripts can wait for (PhoneActions trigger).
    /// </summary>
    public enum MenuActions
    {
        OpenBeatbook,
        CloseBeatbook,
        ChatLogOpen,
        EditMotto,
        EditAboutMe,
        TapPlayerList,
    }

    /// <summary>
    /// The app buttons, indexed by Option.
    /// </summary>
    public Button[] optionButtons = new Button[(int)Option.Count];

    // The menu in the scene, if any, so that state changes show at once.
    private static MainMenu current;

    void Awake()
    {
        current = this;
    }

    void OnDestroy()
    {
        if (current == this)
        {
            current = null;
        }
    }

    /// <summary>
    /// Hides the menu.
    /// </summary>
    public void Close()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Makes the option's button usable or not on the live menu, if there is one.
    /// </summary>
    private static void ShowButtonState(Option option, bool enabled)
    {
        if (current != null && current.optionButtons != null && (int)option < current.optionButtons.Length)
        {
            Safe.SetInteractable(current.optionButtons[(int)option], enabled);
        }
    }
}
