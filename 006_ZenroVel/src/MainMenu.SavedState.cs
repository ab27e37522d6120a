using UnityEngine;

/// <summary>
/// The MainMenu members that keep the app button states in the player's save.
/// </summary>
public partial class MainMenu
{
    /// <summary>
    /// Saves whether the option's app is usable and shows it on the live menu.
    /// </summary>
    public static void SetButtonState(Option option, bool enabled)
    {
        StarPlayerInfo.Instance.SetPhoneButtonState(option, enabled);
        ShowButtonState(option, enabled);
    }

    /// <summary>
    /// Shows the saved states each time the menu opens.
    /// </summary>
    void OnEnable()
    {
        for (int i = 0; i < (int)Option.Count; ++i)
        {
            ShowButtonState((Option)i, StarPlayerInfo.Instance.GetPhoneButtonState(i));
        }
    }
}
