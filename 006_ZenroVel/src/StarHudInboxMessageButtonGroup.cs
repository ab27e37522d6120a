/*
 * Labels a row of inbox buttons in list order: button i gets the message's localized text for
 * index i, written to the first Text found under it.
 */
using UnityEngine;
using System.Collections.Generic;

using UnityEngine.UI;

public class StarHudInboxMessageButtonGroup : MonoBehaviour
{

    public List<Button> buttons = new List<Button>();

    public void SetButtonText(InboxMessage inboxMessage) 
    {
        for(int buttonIndex=0; buttonIndex < buttons.Count; ++buttonIndex) 
        {
            Button button = buttons[buttonIndex];
            Text text = button.GetComponentInChildren<Text>();
            Safe.SetText(text, inboxMessage.LocalizedButtonText(buttonIndex));
        }
    }
}
