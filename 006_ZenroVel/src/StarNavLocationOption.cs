/*
 * Option button with a lock icon, a lock label and door icons; Init starts the lock parts only
 * when they are assigned.
 */
using UnityEngine;
using pellaNo.UI;
using pellaNo.Objects;

public class StarNavLocationOption : StarChatOptionUIObject
{
    public pellaNo.UI.gtImage lockIcon;
    public pellaNo.UI.gtUIText lockText;
    public GameObject doorIcons;

    protected override void Init()
    {
        base.Init();

        if (lockIcon != null)
        {
            lockIcon.Start();
        }

        if (lockText != null)
        {
            lockText.Start();
        }
    }

    /// <summary>
    /// Fires the click handler from code, with no event.
    /// </summary>
    public void Click()
    {
        OnClick(null);
    }
}
