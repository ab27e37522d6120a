using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One message bubble in a private conversation. The messages page pools these, places them
/// itself (local messages right-aligned by the bubble's width) and sizes the time stamp once
/// layout has run.
/// </summary>
public class PrivateMessageScrollItem : pellaNo.UI.gtUIObject
{
    public Text messageText;
    public Text timeStampText;

    /// <summary>
    /// The bubble behind the text; its width decides where a local message is placed.
    /// </summary>
    public RectTransform background;

    public GameObject localPlayerState;
    public GameObject remotePlayerState;
    public GameObject unreadState;

    private PlayerSave.PrivateMessage message;

    public void SetMessageData(PlayerSave.PrivateMessage pm, bool isUnreadMessage = false)
    {
        message = pm;
        if (pm == null)
        {
            return;
        }

        Safe.SetText(messageText, pm.message);

        // The stored time stamp is DateTime.ToString() text; one that won't parse is shown as is.
        DateTime date;
        if (DateTime.TryParse(pm.timeStamp, out date))
        {
            Safe.SetText(timeStampText, date.ToString("g"));
        }
        else
        {
            Safe.SetText(timeStampText, pm.timeStamp);
        }

        Safe.SetActive(localPlayerState, IsLocalPlayer());
        Safe.SetActive(remotePlayerState, !IsLocalPlayer());
        Safe.SetActive(unreadState, isUnreadMessage);
    }

    /// <summary>
    /// True for messages the local player sent.
    /// </summary>
    public bool IsLocalPlayer()
    {
        return message != null && !message.fromRemotePlayer;
    }

    public RectTransform GetBackgroundTransform()
    {
        return background != null ? background : transform as RectTransform;
    }

    /// <summary>
    /// Stretches the time stamp to the bubble's laid-out width, so it lines up with the bubble.
    /// </summary>
    public void UpdateTimeStampSize()
    {
        if (timeStampText == null)
        {
            return;
        }

        timeStampText.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, GetBackgroundTransform().rect.width);
    }
}
