/*
 * Shows the user's inbox messages in a scroll list, rebuilt from the network manager's userInbox.
 * A rebuild happens on enable, on a removed-notice event registered while the page is enabled, and
 * when polling in Update finds a message not yet in the shown copy. Avatars go through the
 * customization loader into the manager's avatar builder.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using pellaNo.Collections;
using MiniJSON;

using AppProtos;

public class BeatbookInboxPage : MonoBehaviour {

    public BeatBookManager manager;
    public Transform girlTransform;
    public Transform guyTransform;
    public RemoteCustomizationsLoaderUtil customizationLoader;
    public RectTransform inboxScrollListContent;
    public StarScrollListUIEntry inboxScrollListEntryPrefab;
    public GameObject inboxEmptyGroup;

    public StarScrollListUI scrollList;

    float timer = 0;
    List<InboxMessage> lastInboxItems = new List<InboxMessage>();

    /// <summary>
    /// Snapshot of userInbox as last shown; Update compares against it to detect new messages.
    /// </summary>
    private List<InboxMessage> noticeData = new List<InboxMessage>();

	void OnEnable () {
        if (inboxScrollListContent == null)
        {
            return;
        }

        BuildListItems();

        // Paired with the removal in OnDisable, so no handler stays registered while the page is
        // hidden.
        pellaNo.Manager.gtGameManager.instance.EventHandler.AddCallback(pellaNo.EBeatbookAction_Type.RemovedNoticeFromList, OnNoticeListItemRemoved);

    }

    void OnDisable()
    {
        pellaNo.Manager.gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EBeatbookAction_Type.RemovedNoticeFromList, OnNoticeListItemRemoved);
    }

    private void OnNoticeListItemRemoved(pellaNo.gtEvent pEvent)
    {
        BuildListItems();
    }

    void BuildListItems()
    {
        // A separate list is refilled each time, so later changes to userInbox show up as
        // differences in Update.
        noticeData.Clear();

        foreach (InboxMessage msg in NetworkManager.Instance.userInfo.userInbox)
        {
            noticeData.Add(msg);
        }

        if (scrollList != null)
        {
            scrollList.SetData(noticeData.ToArray());
        }
    }

    void ShowCharacter(string zenmetorID)
    {
        if (customizationLoader == null)
        {
            return;
        }

        customizationLoader.LoadCustomizations(zenmetorID, OnCustomizationsLoaded);
    }

    /// <summary>
    /// Always false, so avatars are built on girlTransform.
    /// </summary>
    bool IsSelectedCharacterAGuy()
    {
        return false;
    }

    void OnCustomizationsLoaded(gtHashTable<StarPlayerInfo.Customization> customizations, Transform avatarTransform = null)
    {
        if (customizations == null)
        {
            return ;
        }

        if (girlTransform == null || guyTransform == null)
        {
            return;
        }

        if (manager != null)
        {
            manager.BuildAvatar(customizations, IsSelectedCharacterAGuy(), IsSelectedCharacterAGuy() ? guyTransform : girlTransform);
        }
    }

    void Update ()
    {
        int numMessages = NetworkManager.Instance.userInfo.userInbox.Count;

        // Runs every frame, before the throttle.
        Safe.SetActive(inboxEmptyGroup, numMessages == 0);

        timer += Time.deltaTime;

        // Example: at 60 fps the message check runs about every 12 frames, since 12 × 1/60 s = 0.2
        // s.
        if (timer < 0.2f)
        {
            return;
        }

        timer = 0;

        // Only added messages are caught here; removals rely on the event handler.
        foreach (InboxMessage inboxMsg in NetworkManager.Instance.userInfo.userInbox)
        {
            if (!this.noticeData.Contains(inboxMsg))
            {
                // rebuild list
                BuildListItems();
                break;
            }
        }
    }

}
