/*
 * Runs a private messaging page that is either a list of people with message history or a single
 * conversation with one player. Friend IDs come from local friends and, once a Facebook sign-in is
 * seen, from a one-time Facebook friend request; a coroutine then fetches user base info for
 * friends and history partners before the page is redrawn. Opening a conversation sets
 * currentPMZenmetorID and the state, and ShowCurrentPage then builds both avatars and fills up to
 * 50 reusable message items from the stored history. Sent and arriving messages are written into
 * those items as a ring indexed by nextPMIndex. Dragging past either end of the scroll view
 * refills the items from an earlier or later 50-message window of the history.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class BeatbookMessagesPage : MonoBehaviour
{
    /// <summary>
    /// Number of message items kept alive at once. The session array, the ring index wrap and the
    /// history windowing all use this size, so a longer conversation is shown as a window of at
    /// most 50 messages.
    /// </summary>
    private const int MAX_MESSAGE_HISTORY = 50;

    /// <summary>
    /// Gap in UI units above, between and below message items; used both to size the scroll content
    /// and to place each item inside it.
    /// </summary>
    private const float SPACING_BETWEEN_MESSAGES = 20.0f;

    /// <summary>
    /// Applied to messageInputField.characterLimit each time typing starts in ClickedStartMessage.
    /// </summary>
    private const int MESSAGE_CHAR_LIMIT = 100;

    public BeatBookManager manager;

    /// <summary>
    /// ShowCurrentPage switches which panels are active on this value.
    /// </summary>
    public enum State
    {
        PMPeopleList = 0,
        PMMessaging = 1,
    }

    /// <summary>
    /// Starts in the people list; OnEnable resets to it on every enable unless StartPMWithPlayer
    /// deferred a switch into a conversation.
    /// </summary>
    State state = State.PMPeopleList;

    public GameObject privateMessagingPage;

    public GameObject privateMessageWithPlayer;
    
    //People List with Private Message History
    public GameObject privateMessagingPeople;

    /// <summary>
    /// Player Friends (includes server and FB)
    /// </summary>
    public GameObject friendsPanel;

    /// <summary>
    /// Friends list opened by compose; UpdateList fills it with GetBeatbookPeopleData and selects
    /// the first entry.
    /// </summary>
    public StarScrollListUI friendsScrollList;

    /// <summary>
    /// Avatar roots for the friend selected in the compose list; both are hidden while a new
    /// selection's customizations load.
    /// </summary>
    public Transform girlTransform;

    public Transform guyTransform;

    public RemoteCustomizationsLoaderUtil customizationLoader;

    /// <summary>
    /// Set as soon as the Facebook friend request is sent, so Update and UpdateFriendInfo issue it
    /// at most once; nothing here sets it back to false.
    /// </summary>
    private bool grabbedFBFriends = false;

    /// <summary>
    /// FB friends who are also registered in the game
    /// Gluid and fb ball name combo
    /// </summary>
    private List<BeatBookManager.FriendInfo> facebookFriendZenmetorIDs = new List<BeatBookManager.FriendInfo>();

    /// <summary>
    /// Player friends on the server that are not connected with FB.
    /// </summary>
    private List<string> friendZenmetorIDs = new List<string>();

    /// <summary>
    /// Friend selected in the compose list; OnCustomizationsLoaded reads its isBoy to pick the guy
    /// or girl root.
    /// </summary>
    private BeatBookPMFriendsScrollItem.Data curSelectedData;

    /// <summary>
    /// Curent player you are messaging
    /// </summary>
    private string currentPMZenmetorID;


    public StarScrollListUI messagePlayersScrollList;

    public GameObject textInputBox;

    public InputField messageInputField;

    public GameObject emptyStateGroup;

    public GameObject noMessagesInfo;

    public GameObject noMessagesNoFriendsInfo;

    public GameObject composeButton;

    public GameObject composeButtonDisabled;
    

    public ScrollRect privateMessagesScrollRect;

    public PrivateMessageScrollItem pmScrollItemPrefab;

    public Text remotePlayerName;

    #region Private Messaging Cribs
    public GameObject cribsGroup;

    public StarScrollListUI cribScrollList;
    #endregion

    public Button tapToTypeButton;

    /// <summary>
    /// Slots are instantiated on first use and after that only deactivated and refilled, never
    /// destroyed here.
    /// </summary>
    private PrivateMessageScrollItem[] pmSessionScrollItems = new PrivateMessageScrollItem[MAX_MESSAGE_HISTORY];

    /// <summary>
    /// Set by StartPMWithPlayer when the caller does not redraw at once, so OnEnable keeps the
    /// messaging state; OnFriendInfoUpdated clears it.
    /// </summary>
    private bool switchRightToPrivateMessaging = false;

    public GameObject friendProfileButtonObject;

    public GameObject noMessagesArrowObject;

    #region GirlGuyAvatar Stuff
    public Transform friendGirlTransform;

    public Transform friendGuyTransform;

    public Transform selfGirlTransform;

    public Transform selfGuyTransform;
    #endregion

    /// <summary>
    /// True while the compose friends panel is open; RefreshFriendsList uses it to choose between
    /// refreshing that list and redrawing the page.
    /// </summary>
    private bool showingFriendsList = false;

    /// <summary>
    /// Show this current tab after updating the friends list
    /// If this nested call gets confusing instead of updating the current tab directly the new tab can just be passed as a param
    /// </summary>
    private bool updateCurrentPageAfterFBFriendsLoaded = false;

    /// <summary>
    /// Number of PMs with this message gluid
    /// </summary>
    int pmCount = 0;

    /// <summary>
    /// Current index in scrollview array to fill with new PM
    /// </summary>
    int nextPMIndex = 0;

    /// <summary>
    /// Gender of the remote player in the open conversation, stored by ShowMessagingAvatars and
    /// read when that player's customizations arrive.
    /// </summary>
    bool isFriendBoy;

    /// <summary>
    /// Unread count captured before ShowMessagesWithPlayer clears it in the history store, so
    /// FillPrivateMessageScrollList can still mark those messages; reset to 0 after filling.
    /// </summary>
    int curNumUnreadMessages = 0;

    private void Awake()
    {
        if (textInputBox != null)
        {
            // The input box is moved far off to the side instead of being deactivated here;
            // ClickedStartMessage and SendPrivateMessage later switch its active state.
            textInputBox.transform.localPosition = new Vector3(99999.9f, 0.0f, 1.0f);
        }

        if (privateMessagesScrollRect != null)
        {
            // Scroll movement drives OnMessageScrollListValueChanged, which refills the items when
            // the view is dragged past the top or bottom.
            privateMessagesScrollRect.onValueChanged.AddListener(OnMessageScrollListValueChanged);
        }

        // Private message events are handled by OnRemoteMessagesArrived, which ignores them unless
        // a conversation is open on the messages tab.
        pellaNo.Manager.gtGameManager.instance.EventHandler.AddCallback(
            BeatBookManager.BeatBookEvent.HandlePrivateMessages
            , new pellaNo.gtEventHandler.CallbackFunction(OnRemoteMessagesArrived)
            , null, true);

    }

    /// <summary>
    /// Unregisters the handler that Awake added, using the same event and handler.
    /// </summary>
    void Destroy()
    {
        pellaNo.Manager.gtGameManager.instance.EventHandler.RemoveCallbacks(BeatBookManager.BeatBookEvent.HandlePrivateMessages, new pellaNo.gtEventHandler.CallbackFunction(OnRemoteMessagesArrived));
    }

    public string GetCurPMZenmetorID()
    {
        return currentPMZenmetorID;
    }

    public bool IsInMessagingState()
    {
        return state == State.PMMessaging;
    }

    /// <summary>
    /// In a conversation, records it in back-button history so it can be returned to, then drops
    /// back to the people list; in the list state the click does nothing.
    /// </summary>
    public void ClickedOnMessagesTabWhileOpen()
    {
        if (state == State.PMMessaging)
        {
            if (!string.IsNullOrEmpty(currentPMZenmetorID))
            {
                manager.AddToBackButtonHistory("messages", currentPMZenmetorID);
            }

            SwitchToMessagesListFromPrivateMessaging();
        }
    }

    /// <summary>
    /// Only acts in the messaging state; ShowCurrentPage then clears the partner ID and rebuilds
    /// the people list.
    /// </summary>
    public void SwitchToMessagesListFromPrivateMessaging()
    {
        if (state == State.PMMessaging)
        {
            state = State.PMPeopleList;
            ShowCurrentPage();
        }
    }

    private void OnEnable()
    {
        //dont override state if we are coming from another navigation like char meet
        if (state != State.PMPeopleList && !switchRightToPrivateMessaging)
        {
            // Only a leftover messaging state is redrawn here; when the list is already current,
            // the redraw comes from the coroutine started by UpdateFriendInfo.
            state = State.PMPeopleList;
            ShowCurrentPage();
        }

        // Each enable rebuilds the friend ID list and, once user info is fetched, redraws the
        // current page.
        UpdateFriendInfo();
    }

    /// <summary>
    /// Polls every frame until a Facebook sign-in is seen, then requests the Facebook friends once;
    /// UpdateFriendInfo makes the same request when sign-in was already true at enable.
    /// </summary>
    private void Update()
    {
        if (!grabbedFBFriends)
        {
            if (StarGameManager.Instance.FacebookSignIn())
            {
                manager.GetFacebookFriendsZenmetorIDs(GetFBFriendsCallback);
                grabbedFBFriends = true;
            }
        }
    }

    /// <summary>
    /// Rebuilds the people list from the stored message history. Nothing happens without a list
    /// component.
    /// </summary>
    private void UpdatePMPlayersList(bool showCurPMPlayerOnTop = false)
    {
        if (messagePlayersScrollList == null)
        {
            return;
        }

        
        // Records are rebuilt as new objects each time, so the selection is cleared before SetData
        // and the current partner is selected again by ID afterwards.
        if (showCurPMPlayerOnTop && !string.IsNullOrEmpty(currentPMZenmetorID))
        {
            messagePlayersScrollList.SelectData(null);
        }

        PrivateMessagePlayersScrollItem.Data[] data = GetPrivateMessagePlayersData(showCurPMPlayerOnTop).ToArray();
        messagePlayersScrollList.SetData(data);

        Safe.SetActive(messagePlayersScrollList, true);

        if (showCurPMPlayerOnTop && !string.IsNullOrEmpty(currentPMZenmetorID))
        {
            SelectPMPlayerScrollItem(currentPMZenmetorID);
        }
    }

    /// <summary>
    /// Builds one record per conversation in the history store, taking the last message for the
    /// preview text, direction and time. The list is sorted newest first by timeStamp before it is
    /// returned.
    /// </summary>
    public List<PrivateMessagePlayersScrollItem.Data> GetPrivateMessagePlayersData(bool showCurpMPlayerOnTop =false)
    {
        List<PrivateMessagePlayersScrollItem.Data> dataList = new List<PrivateMessagePlayersScrollItem.Data>();

        bool moveCurPlayerToTop = showCurpMPlayerOnTop && !string.IsNullOrEmpty(currentPMZenmetorID);

        foreach (PlayerSave.PrivateMessagePlayerHistory history in pellaNo.Objects.gtSingleton<StarPrivateMessagingHistory>.Instance.GetHistory().Values)
        {
            // Last() throws on an empty list, so every history entry read here must hold at least
            // one message.
            PlayerSave.PrivateMessage lastPM = history.privateMessages.Last();
            // The stored timestamp string is parsed back into a DateTime, which becomes the
            // record's timeStamp used by the sort below.
            DateTime date = DateTime.Parse(lastPM.timeStamp);


            AppProtos.UserBaseInfo info = StarFindUserBaseInfoProcess.GetUserBaseInfo(history.zenmetorID);

            // Players with no base info or an empty username show as *Unknown* with fame 0, which
            // gives the rank for zero fame.
            string username = "*Unknown*";
            float fame = 0;

            if (info != null && !string.IsNullOrEmpty(info.username))
            {
                username = info.username;
                // Fame is divided by 100 as a float: a stored 2550 becomes 25.5 before
                // GetPreviousFameRankIndex picks the rank.
                fame = info.fame / 100f;
            }

            // The fifth argument is true when the preview message was sent by the local player;
            // the last one is always false here.
            PrivateMessagePlayersScrollItem.Data newData = 
            new PrivateMessagePlayersScrollItem.Data(
                history.zenmetorID
                , username
                , manager
                , lastPM.message
                , !lastPM.fromRemotePlayer
                , date
                , StarUtilities.GetPreviousFameRankIndex(fame)
                , history.numUnreadMessages
                , IsFacebookFriend(history.zenmetorID)
                , false);

            if (moveCurPlayerToTop && history.zenmetorID == currentPMZenmetorID)
            {
                dataList.Insert(0, newData);
            }
            else
            {
                dataList.Add(newData);
            }
        }
        

        // Newest conversation first.
        return dataList.OrderByDescending(x => x.timeStamp).ToList();
    }

    private void ShowCurrentPage()
    {
        switch (state)
        {
            case State.PMPeopleList:
                // Leaving a conversation forgets its partner, so IsInPrivateMessagingSession
                // returns false and incoming message events are ignored until another conversation
                // opens.
                currentPMZenmetorID = null;
                UpdatePMPlayersList();

                Safe.SetActive(privateMessagingPeople, true);
                Safe.SetActive(privateMessagingPage, false);
                Safe.SetActive(privateMessageWithPlayer, false);
                Safe.SetActive(emptyStateGroup, false);
                Safe.SetActive(noMessagesInfo, false);
                Safe.SetActive(noMessagesNoFriendsInfo, false);

                // With no history and no friends, noMessagesNoFriendsInfo shows; with no history
                // but, say, 3 friend IDs, noMessagesInfo shows instead.
                if (messagePlayersScrollList.GetNumDataRecords() == 0)
                {
                    Safe.SetActive(emptyStateGroup, true);
                    if (friendZenmetorIDs.Count == 0)
                    {
                        Safe.SetActive(noMessagesNoFriendsInfo, true);
                    }
                    else
                    {
                        Safe.SetActive(noMessagesInfo, true);
                    }
                }

                Safe.SetActive(messagePlayersScrollList, messagePlayersScrollList.GetNumDataRecords() > 0);

                //compose private message button is disabled if there are no friends to message
                bool areFriends = friendZenmetorIDs.Count > 0;
                Safe.SetActive(composeButton, areFriends);
                Safe.SetActive(composeButtonDisabled, !areFriends);

                break;

            case State.PMMessaging:
                Safe.SetActive(privateMessagingPeople, false);
                Safe.SetActive(privateMessagingPage, false);
                Safe.SetActive(privateMessageWithPlayer, true);

                // Typing starts enabled and is turned off if the remote player's blackList holds
                // the local player's ID or the remote player is not a friend. Without a button or
                // a partner ID the button's state is left as it was.
                if (tapToTypeButton != null && !string.IsNullOrEmpty(currentPMZenmetorID))
                {
                    tapToTypeButton.interactable = true;

                    AppProtos.UserBaseInfo remoteInfo = StarFindUserBaseInfoProcess.GetUserBaseInfo(currentPMZenmetorID);
                    if (remoteInfo != null && remoteInfo.blackList.Contains(NetworkUserProxy.Instance.ZenmetorId))
                    {
                        tapToTypeButton.interactable = false;
                    }

                    if (!StarPlayerInfo.Instance.IsFriendPlayerId(currentPMZenmetorID))
                    {
                        tapToTypeButton.interactable = false;
                    }
                }

                // Does nothing without a partner ID; otherwise loads the messages and builds both
                // avatars.
                ShowPrivateMessagingSession();

                break;
        }
    }

    /// <summary>
    /// Hides the compose prompt and arrow, then opens the friends panel; ShowFriendsList raises the
    /// transition toggle event.
    /// </summary>
    public void OnClickedCompose()
    {
        Safe.SetActive(noMessagesArrowObject, false);

        Safe.SetActive(composeButton, false);

        Safe.SetActive(privateMessagingPage, true);

        ShowFriendsList();
    }

    /// <summary>
    /// Returns to the people list from either state.
    /// </summary>
    public void OnClickedPrivateMessagingPeopleHistory()
    {
        state = State.PMPeopleList;
        ShowCurrentPage();
    }

    /// <summary>
    /// Closes the alternte friends and pm panel when scrolling, but done via tween
    /// </summary>
    public void OnClickedCloseFriendsList()
    {
        // Restores compose, clears the friend selection and hides the preview avatars, then raises
        // the same toggle event ShowFriendsList raised, so opening and closing come in pairs.
        Safe.SetActive(composeButton, true);

        if (friendsScrollList != null)
        {
            friendsScrollList.SelectData(null);
        }

        Safe.SetActive(guyTransform, false);
        Safe.SetActive(girlTransform, false);


        if (pellaNo.Manager.gtGameManager.instance != null)
        {
            pellaNo.Manager.gtGameManager.instance.EventHandler.Raise(new pellaNo.gtEvent(PrivateMessagesFriendsListTransition.ToggleEvent.Toggle));
        }

        // From now on RefreshFriendsList redraws the page instead of the friends list.
        showingFriendsList = false;
    }

    /// <summary>
    /// Rebuilds friendZenmetorIDs from local friends plus the stored Facebook friends. It then
    /// either starts the one-time Facebook request, whose callback refreshes later, or waits for
    /// user info and redraws the page.
    /// </summary>
    private void UpdateFriendInfo()
    {
        // Facebook friends appended by GetFBFriendsCallback are dropped here. They are added back
        // from the stored Facebook friend list.
        friendZenmetorIDs.Clear();
        friendZenmetorIDs.AddRange(StarPlayerInfo.Instance.LocalFriendPlayerZenmetorIDs);
        friendZenmetorIDs.AddRange(facebookFriendZenmetorIDs.Select(f => f.zenmetorID));

        if (StarGameManager.Instance.FacebookSignIn() && !grabbedFBFriends)
        {
            manager.GetFacebookFriendsZenmetorIDs(GetFBFriendsCallback);
            grabbedFBFriends = true;
        }
        else
        {
            // Only one of the two paths runs; after the Facebook request, the redraw comes through
            // GetFBFriendsCallback and RefreshFriendsList.
            StartCoroutine(WaitForUserBaseInfo(OnFriendInfoUpdated));
        }
    }

    /// <summary>
    /// Waits for any running lookup, requests base info for all friends plus every history partner,
    /// waits again, then runs the callback. Callers read the results afterwards through
    /// GetUserBaseInfo. Each wait yields one frame per loop.
    /// </summary>
    System.Collections.IEnumerator WaitForUserBaseInfo(System.Action onUserBaseInfoFound)
    {
        //Inprogress should be false in the beginning so if we immediatly call this, its fine
        while (StarFindUserBaseInfoProcess.InProgress)
        {
            yield return null;
        }

        //Gets userinfo of my friends
        List<string> playerIDs = new List<string>();
        // Friend IDs are copied as they are; only history IDs are checked with Contains before
        // being added.
        playerIDs.AddRange(friendZenmetorIDs);
        //and current private messaging ids
        foreach (var gluid in pellaNo.Objects.gtSingleton<StarPrivateMessagingHistory>.Instance.GetHistory().Keys)
        {
            if (!playerIDs.Contains(gluid))
            {
                playerIDs.Add(gluid);
            }
        }


        // Starts the lookup; its end is observed through InProgress in the loop below.
        StarFindUserBaseInfoProcess.FindUserBaseInfo(playerIDs, null, null);

        while (StarFindUserBaseInfoProcess.InProgress)
        {
            yield return null;
        }

        // A null callback is allowed and only the lookup happens.
        if (onUserBaseInfoFound != null)
        {
            onUserBaseInfoFound();
        }
    }

    /// <summary>
    /// Replaces the stored Facebook friends and adds their IDs to friendZenmetorIDs. A null or
    /// empty list only clears the stored Facebook friends. The refresh passes true so that, with
    /// the friends panel open, the page is redrawn after the friends list is filled.
    /// </summary>
    private void GetFBFriendsCallback(List<BeatBookManager.FriendInfo> friends)
    {
        facebookFriendZenmetorIDs.Clear();

        if (friends != null && friends.Count > 0)
        {
            foreach (var friend in friends)
            {
                // Facebook friends are appended to friendZenmetorIDs without a duplicate check.
                friendZenmetorIDs.Add(friend.zenmetorID);
                facebookFriendZenmetorIDs.Add(friend);
            }
        }

        RefreshFriendsList(true);
    }

    /// <summary>
    /// Linear scan, run once per history record while building the people list.
    /// </summary>
    private bool IsFacebookFriend(string zenmetorID)
    {
        foreach (var friendInfo in facebookFriendZenmetorIDs)
        {
            if (friendInfo.zenmetorID == zenmetorID)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Clearing the flag lets a later OnEnable reset a leftover messaging state again.
    /// </summary>
    private void OnFriendInfoUpdated()
    {
        switchRightToPrivateMessaging = false;
        ShowCurrentPage();
    }

    /// <summary>
    /// The flag is set before the refresh so RefreshFriendsList takes the friends-list branch.
    /// </summary>
    private void ShowFriendsList()
    {
        Safe.SetActive(friendsPanel, true);
        showingFriendsList = true;

        RefreshFriendsList();

        if (pellaNo.Manager.gtGameManager.instance != null)
        {
            pellaNo.Manager.gtGameManager.instance.EventHandler.Raise(new pellaNo.gtEvent(PrivateMessagesFriendsListTransition.ToggleEvent.Toggle));
        }
    }

    /// <summary>
    /// When friend list gets updated, refresh the current displayed screen
    /// </summary>
    private void RefreshFriendsList(bool showOnFriendInfoUpdated = false)
    {
        // The friends list is rebuilt only while the panel is open and active; otherwise the whole
        // current page is redrawn once user info arrives.
        if (showingFriendsList && friendsPanel != null && friendsPanel.gameObject.activeSelf)
        {
            updateCurrentPageAfterFBFriendsLoaded = showOnFriendInfoUpdated;
            StartCoroutine(WaitForUserBaseInfo(UpdateList));
        }
        else
        {
            StartCoroutine(WaitForUserBaseInfo(OnFriendInfoUpdated));
        }
    }

    /// <summary>
    /// Fills the compose friends list, selects its first entry so an avatar loads, then runs one
    /// page redraw if GetFBFriendsCallback asked for it.
    /// </summary>
    private void UpdateList()
    {
        BeatBookPMFriendsScrollItem.Data[] data = null;

        if (friendsScrollList != null)
        {
            data = GetBeatbookPeopleData().ToArray();
            friendsScrollList.SetData(data);
            Safe.SetActive(friendsScrollList, true);

            if (data.Length > 0)
            {
                SelectFriend(data[0]);
            }
        }

        if (updateCurrentPageAfterFBFriendsLoaded)
        {
            updateCurrentPageAfterFBFriendsLoaded = false;
            OnFriendInfoUpdated();
        }
    }

    /// <summary>
    /// Facebook friends come first, then local friends; entries without base info or on the block
    /// list are skipped. No deduplication is done between the two sources before the result is
    /// sorted by name.
    /// </summary>
    public List<BeatBookPMFriendsScrollItem.Data> GetBeatbookPeopleData()
    {
        List<BeatBookPMFriendsScrollItem.Data> dataList = new List<BeatBookPMFriendsScrollItem.Data>();

        AppProtos.UserBaseInfo userInfo = null;

        foreach (var zenmetorIDInfo in facebookFriendZenmetorIDs)
        {
            userInfo = StarFindUserBaseInfoProcess.GetUserBaseInfo(zenmetorIDInfo.zenmetorID);
            bool isBlocked = StarPlayerInfo.Instance.IsBlockedPlayerId(zenmetorIDInfo.zenmetorID);
            if (userInfo != null && !isBlocked)
            {
                // Facebook entries carry their socialName; local friends below get string.Empty
                // for it.
                dataList.Add(new BeatBookPMFriendsScrollItem.Data(userInfo.username, zenmetorIDInfo.socialName, zenmetorIDInfo.zenmetorID, manager, userInfo.isBoy, false));
            }
        }

        foreach (var friendZenmetorID in StarPlayerInfo.Instance.LocalFriendPlayerZenmetorIDs)
        {
            userInfo = StarFindUserBaseInfoProcess.GetUserBaseInfo(friendZenmetorID);
            bool isBlocked = StarPlayerInfo.Instance.IsBlockedPlayerId(friendZenmetorID);
            if (userInfo != null && !isBlocked)
            {
                dataList.Add(new BeatBookPMFriendsScrollItem.Data(userInfo.username, string.Empty, friendZenmetorID, manager, userInfo.isBoy, false));
            }
        }

        return dataList.OrderBy(x => x.name).ToList<BeatBookPMFriendsScrollItem.Data>();
    }

    /// <summary>
    /// Highlights and stores the selection, then starts loading its customizations. The callback
    /// reads curSelectedData, so the selection current when loading finishes decides the guy or
    /// girl root.
    /// </summary>
    public void SelectFriend(BeatBookPMFriendsScrollItem.Data selectedData)
    {
        if (friendsScrollList == null)
        {
            return;
        }

        friendsScrollList.SelectData(selectedData);

        curSelectedData = selectedData;

        if (selectedData != null && customizationLoader != null)
        {
            //hide previous avatars while loading
            Safe.SetActive(guyTransform, false);
            Safe.SetActive(girlTransform, false);

            customizationLoader.LoadCustomizations(selectedData.zenmetorID, OnCustomizationsLoaded, null);
        }
    }


    /// <summary>
    /// Drops the result when this object is inactive, the customizations are missing, either root
    /// is missing or nothing is selected; otherwise builds on the root that matches the selection's
    /// isBoy.
    /// </summary>
    private void OnCustomizationsLoaded(pellaNo.Collections.gtHashTable<StarPlayerInfo.Customization> customizations, Transform avatarTransform = null)
    {
        if (!this.gameObject.activeInHierarchy)
        {
            return;
        }

        if (customizations == null)
        {
            return;
        }

        if (girlTransform == null || guyTransform == null)
        {
            return;
        }

        if (curSelectedData == null)
        {
            return;
        }

        if (manager != null)
        {
            Safe.SetActive(guyTransform, false);
            Safe.SetActive(girlTransform, false);
            manager.BuildAvatar(customizations, curSelectedData.isBoy, curSelectedData.isBoy ? guyTransform : girlTransform, true);
        }
    }

    #region PrivateMessagingSessionStuffs

    /// <summary>
    /// return true if private messaging is open with a player
    /// </summary>
    public bool IsInPrivateMessagingSession()
    {
        // All three must hold: messaging state, a partner ID, and an assigned messaging page
        // object.
        if (state != State.PMMessaging || string.IsNullOrEmpty(currentPMZenmetorID) || privateMessagingPage == null)
        {
            return false;
        }

        return true;
    }

    private void ShowPrivateMessagingSession()
    {
        // With no partner there is nothing to load or build.
        if (string.IsNullOrEmpty(currentPMZenmetorID))
        {
            return;
        }

        ShowMessagesWithPlayer(currentPMZenmetorID);

        ShowMessagingAvatars();
    }


    /// <summary>
    /// Sets the partner's name and builds both avatars. Without base info for the partner it
    /// returns before touching the name or avatars. The local player's avatar is built at once from
    /// stored customizations.
    /// </summary>
    private void ShowMessagingAvatars()
    {
        if (string.IsNullOrEmpty(currentPMZenmetorID))
        {
            return;
        }

        AppProtos.UserBaseInfo friendInfo = StarFindUserBaseInfoProcess.GetUserBaseInfo(currentPMZenmetorID);

        if (friendInfo == null)
        {
            return;
        }

        string username = "*Unknown*";
        bool isFriend = false;

        // An empty username counts as not a friend: the name stays *Unknown*, the profile button
        // is hidden and the remote avatar is not loaded.
        if (!string.IsNullOrEmpty(friendInfo.username))
        {
            username = friendInfo.username;
            isFriend = true;
        }

        Safe.SetText(remotePlayerName, username);

        //if the friend is anon (has no username) then you cant go to their profile
        Safe.SetActive(friendProfileButtonObject, isFriend);

        //build friends guy and girl
        isFriendBoy = friendInfo.isBoy;
        // The root is chosen from the stored gender and passed to the loader as its third
        // argument.
        Transform friendAvatarTransform = isFriendBoy ? friendGuyTransform : friendGirlTransform;

        //hide friendGirl and friendGuy while we load player data
        Safe.SetActive(friendGirlTransform, false);
        Safe.SetActive(friendGuyTransform, false);

        Safe.SetActive(selfGirlTransform, false);
        Safe.SetActive(selfGuyTransform, false);

        if (isFriend)
        {
            // The callback builds only when it receives a non-null avatarTransform.
            customizationLoader.LoadCustomizations(currentPMZenmetorID, OnMessagerFriendCustomizationsLoaded, friendAvatarTransform);
        }

        manager.BuildAvatar(StarPlayerInfo.Instance.m_PlayerCustomizations, StarGameManager.Instance.m_Player.m_isBoy, StarGameManager.Instance.m_Player.m_isBoy ? selfGuyTransform : selfGirlTransform, false, true);
    }

    /// <summary>
    /// Uses isFriendBoy stored by ShowMessagingAvatars; drops the result when this object is
    /// inactive or customizations or root are missing.
    /// </summary>
    private void OnMessagerFriendCustomizationsLoaded(pellaNo.Collections.gtHashTable<StarPlayerInfo.Customization> customizations, Transform avatarTransform = null)
    {
        if (!this.gameObject.activeInHierarchy)
        {
            return;
        }

        if (customizations == null)
        {
            return;
        }

        if (avatarTransform == null)
        {
            return;
        }

        if (manager != null)
        {
            manager.BuildAvatar(customizations, isFriendBoy, avatarTransform, false);
        }
    }

    /// <summary>
    /// Read list of messages currently stored on the device
    /// </summary>
    private void ShowMessagesWithPlayer(string zenmetorID)
    {
        if (string.IsNullOrEmpty(zenmetorID))
        {
            return;
        }

        curNumUnreadMessages = pellaNo.Objects.gtSingleton<StarPrivateMessagingHistory>.Instance.GetNumUnreadMessages(zenmetorID);

        pellaNo.Objects.gtSingleton<StarPrivateMessagingHistory>.Instance.ClearUnreadMessages(zenmetorID);
        SelectPMPlayerScrollItem(zenmetorID, true);

        InitPrivateMessageSessionScrollList();
    }

    /// <summary>
    /// Linear search of the people list records by ID; returns true when the partner is found and
    /// selected, optionally snapping the list to it.
    /// </summary>
    private bool SelectPMPlayerScrollItem(string zenmetorID, bool snapToItem = false)
    {
        //highlight the current scroll item we are messaging
        for (int i = 0; i < messagePlayersScrollList.GetNumDataRecords(); i++)
        {
            object recordObj = messagePlayersScrollList.GetDataAt(i);
            if (recordObj != null)
            {
                // Each record is assumed to be a PrivateMessagePlayersScrollItem.Data. Any other
                // type gives null and fails on the zenmetorID access.
                PrivateMessagePlayersScrollItem.Data data = recordObj as PrivateMessagePlayersScrollItem.Data;
                if (data.zenmetorID == zenmetorID)
                {
                    messagePlayersScrollList.SelectData(data);

                    if (snapToItem)
                    {
                        messagePlayersScrollList.SnapToEntry(i);
                    }

                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Activate client private messaging state so vote and beatbook tab do nothing
    /// </summary>
    public void StartPMWithPlayer(string zenmetorID, bool showNewState = false, bool fromBackButton = false)
    {
        if (string.IsNullOrEmpty(zenmetorID))
        {
            return;
        }

        if (state == State.PMPeopleList && !fromBackButton)
        {
            manager.AddToBackButtonHistory("messages", string.Empty);
        }

        currentPMZenmetorID = zenmetorID;

        state = State.PMMessaging;

        if (messagePlayersScrollList != null)
        {
            messagePlayersScrollList.SelectData(null);
        }

        if (showNewState)
        {
            ShowCurrentPage();
        }
        else
        {
            switchRightToPrivateMessaging = true;
        }
    }

    public void ClickedStartMessage()
    {
        // If the remote player's blackList holds the local player, the click is ignored with no
        // feedback.
        AppProtos.UserBaseInfo remoteInfo = StarFindUserBaseInfoProcess.GetUserBaseInfo(currentPMZenmetorID);
        if (remoteInfo != null && remoteInfo.blackList.Contains(NetworkUserProxy.Instance.ZenmetorId))
        {
            return;
        }

        // Opens the touch keyboard and input box, then sets the character limit and gives the
        // input field focus.
        TouchScreenKeyboard.Open(string.Empty);
        Safe.SetActive(textInputBox, true);

        if (messageInputField != null)
        {
            messageInputField.characterLimit = MESSAGE_CHAR_LIMIT;

            //Makes the loading carousel stop
            messageInputField.Select();
            messageInputField.ActivateInputField();
        }

    }

    /// <summary>
    /// The box is hidden before the empty check, so an empty submit still closes it. A non-empty
    /// message is shown and stored by AddToPMHistory, queued for sending with AddMessageToSend, and
    /// reported to analytics when that exists.
    /// </summary>
    public void SendPrivateMessage(string msg)
    {
        //force text box to close
        Safe.SetActive(textInputBox, false);
        if (string.IsNullOrEmpty(msg))
        {
            return;
        }

        AddToPMHistory(msg, gtHelpers.GetCurrentTimeDateTime());

        pellaNo.Objects.gtSingleton<StarPrivateMessagingHistory>.Instance.AddMessageToSend(currentPMZenmetorID, msg);

        if (StarAnalytics.exists())
        {
            StarAnalyticsEvents.SendPrivateMessage(currentPMZenmetorID);
        }
    }

    /// <summary>
    /// Clears the items and sets the ring index, then returns early when the partner has no history
    /// entry or no messages. Otherwise fills items at once and positions them later.
    /// </summary>
    private void InitPrivateMessageSessionScrollList()
    {
        if (privateMessagesScrollRect == null)
        {
            return;
        }

        ClearPrivateMessageScrollList();
        InitPMIndex();

        if (!pellaNo.Objects.gtSingleton<StarPrivateMessagingHistory>.Instance.GetHistory().ContainsKey(currentPMZenmetorID)
            || pellaNo.Objects.gtSingleton<StarPrivateMessagingHistory>.Instance.GetHistory()[currentPMZenmetorID].privateMessages.Count == 0)
        {
            return;
        }

        //synchronously add items because they are pox
        FillPrivateMessageScrollList();

        // The positioning coroutine waits one frame before reading item heights.
        StartCoroutine(DelayScrollItemPositioning());
    }

    /// <summary>
    /// Slots are created in index order, so the first empty slot ends the loop.
    /// </summary>
    private void ClearPrivateMessageScrollList()
    {
        for (int i = 0; i < MAX_MESSAGE_HISTORY; ++i)
        {
            if (pmSessionScrollItems[i] == null)
                return;

            Safe.SetActive(pmSessionScrollItems[i], false);
        }
    }

    /// <summary>
    /// Example: 120 messages give num 50 and i 70, so slots 0 to 49 hold messages 70 to 119. With
    /// 30 messages, slots 0 to 29 hold messages 0 to 29.
    /// </summary>
    private void FillPrivateMessageScrollList()
    {
        int count = pellaNo.Objects.gtSingleton<StarPrivateMessagingHistory>.Instance.GetHistory()[currentPMZenmetorID].privateMessages.Count;
        int num = count;
        int i = 0;
        currentOldestDataIndexInScrollItem = 0;

        if (count > MAX_MESSAGE_HISTORY)
        {
            num = MAX_MESSAGE_HISTORY;
            i = count - MAX_MESSAGE_HISTORY;
            currentOldestDataIndexInScrollItem = i;
        }

        List<int> unreadIndexList = new List<int>();

        if (curNumUnreadMessages > 0)
        {
            //show messages here
            for (int j = num - 1; j > -1; --j)
            {
                // Unread messages are counted from the newest backwards and only remote ones are
                // marked: 2 unread with the last three messages remote, local, remote marks slots
                // 49 and 47.
                var unreadMessage = pellaNo.Objects.gtSingleton<StarPrivateMessagingHistory>.Instance.GetHistory()[currentPMZenmetorID].privateMessages[i + j];
                if (unreadMessage.fromRemotePlayer)
                {
                    unreadIndexList.Add(j);
                }

                if (unreadIndexList.Count == curNumUnreadMessages)
                    break;

            }

        }

        for (int j = 0; j < num; ++j)
        {
            AddPMMessageScrollItem(pellaNo.Objects.gtSingleton<StarPrivateMessagingHistory>.Instance.GetHistory()[currentPMZenmetorID].privateMessages[i], j, unreadIndexList.Contains(j));
            ++i;
        }
       
        curNumUnreadMessages = 0;
        // Recomputed because AddPMMessageScrollItem increments the oldest index for every reused
        // slot during the fill.
        currentOldestDataIndexInScrollItem = count > MAX_MESSAGE_HISTORY ? count - MAX_MESSAGE_HISTORY : 0;
    }

    /// <summary>
    /// Creates a slot on first use; reusing an existing slot advances the oldest shown history
    /// index by one. The item is parented under the scroll content and its scale reset to one,
    /// since SetParent keeps world scale by default.
    /// </summary>
    private void AddPMMessageScrollItem(PlayerSave.PrivateMessage pm, int index, bool isUnreadMessage = false)
    {
        if (index < 0 || index > MAX_MESSAGE_HISTORY)
        {
            return;
        }

        if (pmSessionScrollItems[index] == null)
        {
            GameObject itemObject = Instantiate(pmScrollItemPrefab.gameObject);
            pmSessionScrollItems[index] = itemObject.GetComponent<PrivateMessageScrollItem>();
        }
        else
        {
            currentOldestDataIndexInScrollItem++;
        }

        Safe.SetActive(pmSessionScrollItems[index].gameObject, true);


        pmSessionScrollItems[index].SetMessageData(pm, isUnreadMessage);
        pmSessionScrollItems[index].gameObject.transform.SetParent(privateMessagesScrollRect.content);

        pmSessionScrollItems[index].gameObject.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Sets content height to spacing plus each item's height plus spacing: items of 40, 60 and 40
    /// give 20 + 60 + 80 + 60 = 220.
    /// </summary>
    private void ResizeContentHeight()
    {
        float curYPos = SPACING_BETWEEN_MESSAGES;
        int count = pellaNo.Objects.gtSingleton<StarPrivateMessagingHistory>.Instance.GetHistory()[currentPMZenmetorID].privateMessages.Count > MAX_MESSAGE_HISTORY ? MAX_MESSAGE_HISTORY : pellaNo.Objects.gtSingleton<StarPrivateMessagingHistory>.Instance.GetHistory()[currentPMZenmetorID].privateMessages.Count;

        for (int i = 0; i < count; ++i)
        {
            RectTransform rt = pmSessionScrollItems[i].transform as RectTransform;

            curYPos += rt.rect.size.y + SPACING_BETWEEN_MESSAGES;
        }

        privateMessagesScrollRect.content.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, curYPos);
    }

    /// <summary>
    /// After one frame, sizes the content and lays the items out top to bottom from the oldest
    /// slot. Each item steps y down by its height plus 20, starting at -20. Then sets the scroll
    /// position unless updateNormalPosition is false, stops any scroll motion, and ends a refresh.
    /// </summary>
    private IEnumerator DelayScrollItemPositioning(float normalPosition = 0f, bool updateNormalPosition = true)
    {
        yield return null;

        ResizeContentHeight();

        float contentWidth = privateMessagesScrollRect.content.rect.width;

        float nextYPos = -SPACING_BETWEEN_MESSAGES;

        float xPos = 0.0f;


        int count = pellaNo.Objects.gtSingleton<StarPrivateMessagingHistory>.Instance.GetHistory()[currentPMZenmetorID].privateMessages.Count > MAX_MESSAGE_HISTORY ? MAX_MESSAGE_HISTORY : pellaNo.Objects.gtSingleton<StarPrivateMessagingHistory>.Instance.GetHistory()[currentPMZenmetorID].privateMessages.Count;

        float heightOfContentAboveTopVisibleMessage = SPACING_BETWEEN_MESSAGES;

        //scroll items are a ring buffer, start at the oldest message
        int itemIndex = GetOldestPMIndex();

        //Answers the question: does building this messaging session need to scroll back down to the bottom?
        for (int i = 0; i < count; ++i)
        {
            RectTransform rt = pmSessionScrollItems[itemIndex].transform as RectTransform;

            if (pmSessionScrollItems[itemIndex].IsLocalPlayer())
            {
                // Local player's messages sit against the right edge, 30 units in from the right
                // of their background; remote messages sit 25 units from the left.
                xPos = contentWidth - pmSessionScrollItems[itemIndex].GetBackgroundTransform().rect.width - 30.0f;
            }
            else
            {
                xPos = 25.0f;
            }


            rt.localPosition = new Vector2(xPos, nextYPos);

            nextYPos -= rt.rect.size.y + SPACING_BETWEEN_MESSAGES;

            // Heights are summed only for items placed before the requested top item, giving its
            // distance from the top of the content.
            if (scrollItemIndexOfTopVisibleMessage != -1 && i < scrollItemIndexOfTopVisibleMessage)
            {
                heightOfContentAboveTopVisibleMessage += rt.rect.size.y + SPACING_BETWEEN_MESSAGES;
            }

            pmSessionScrollItems[itemIndex].UpdateTimeStampSize();

            Safe.SetActive(pmSessionScrollItems[itemIndex].gameObject, true);

            // Wraps from slot 49 back to 0, following the ring order.
            itemIndex++;

            if (itemIndex == MAX_MESSAGE_HISTORY)
            {
                itemIndex = 0;
            }
        }

        if (scrollItemIndexOfTopVisibleMessage != -1)
        {
            normalPosition = CalculateVerticalNormalizedPosition(scrollItemIndexOfTopVisibleMessage, heightOfContentAboveTopVisibleMessage);
        }

        // Reset so a later layout does not reuse this target.
        scrollItemIndexOfTopVisibleMessage = -1;

        if (updateNormalPosition)
        {
            privateMessagesScrollRect.verticalNormalizedPosition = normalPosition;
        }

        privateMessagesScrollRect.velocity = Vector2.zero;

        refreshingScrollItems = false;
    }

    /// <summary>
    /// Unity's normalized position is 1 at the top and 0 at the bottom: content 2000 high in an 800
    /// high view leaves 1200 to scroll, so a top item 300 down gives 1 - 300/1200 = 0.75.
    /// </summary>
    private float CalculateVerticalNormalizedPosition(int topVisibleScrollItemIndex, float topOfScrollListPixelDistanceFromTopOfContent)
    {
        float scrollableHeight = privateMessagesScrollRect.content.rect.height - (privateMessagesScrollRect.transform as RectTransform).rect.height;
        float normalizedPosition = 1f - topOfScrollListPixelDistanceFromTopOfContent / scrollableHeight;
        return normalizedPosition;
    }

    private void InitPMIndex()
    {
        // With no history for the partner the ring starts at slot 0.
        if (!pellaNo.Objects.gtSingleton<StarPrivateMessagingHistory>.Instance.GetHistory().ContainsKey(currentPMZenmetorID))
        {
            nextPMIndex = 0;
            return;
        }

        // With 30 messages the next message goes into slot 30. With 50 or more, the fill put the
        // oldest shown message in slot 0, so slot 0 is overwritten next.
        if (pellaNo.Objects.gtSingleton<StarPrivateMessagingHistory>.Instance.GetHistory()[currentPMZenmetorID].privateMessages.Count >= MAX_MESSAGE_HISTORY)
        {
            nextPMIndex = 0;
        }
        else
        {
            nextPMIndex = pellaNo.Objects.gtSingleton<StarPrivateMessagingHistory>.Instance.GetHistory()[currentPMZenmetorID].privateMessages.Count;
        }
    }

    /// <summary>
    /// Below 50 messages the oldest item is slot 0; otherwise it is the slot that will be
    /// overwritten next.
    /// </summary>
    private int GetOldestPMIndex()
    {
        if (pellaNo.Objects.gtSingleton<StarPrivateMessagingHistory>.Instance.GetHistory()[currentPMZenmetorID].privateMessages.Count < MAX_MESSAGE_HISTORY)
        {
            return 0;
        }

        return nextPMIndex;
    }

    private void OnRemoteMessagesArrived(pellaNo.gtEvent pEvent)
    {
        // Events are used only with a payload, an open conversation, and the messages tab current.
        if (pEvent.UserData == null || !IsInPrivateMessagingSession())
        {
            return;
        }

        if (manager == null || !manager.IsCurrentTab("messages") || state != State.PMMessaging)
        {
            return;
        }

        List<AppProtos.NotificationUserPrivateMsg> pmList = pEvent.UserData as List<AppProtos.NotificationUserPrivateMsg>;

        if (pmList == null)
        {
            return;
        }

        // Only messages from the open conversation's partner are shown; dateCreated is
        // milliseconds after the epoch kept in gtHelpers.
        foreach (var pm in pmList)
        {
            if (pm.senderId != currentPMZenmetorID)
            {
                continue;
            }

            DateTime time = gtHelpers.epoch.AddMilliseconds(pm.dateCreated);
            AddToPMHistory(pm.message, time, pm.senderId);
        }
    }

    /// <summary>
    /// Remote messages are wrapped in a new PrivateMessage for display, and the open conversation's
    /// unread count is cleared since it is being read. Local messages are stored through
    /// AddMessageToHistory, whose returned message is displayed. Either way the message goes into
    /// slot nextPMIndex, the index advances and wraps, and the items are laid out again.
    /// </summary>
    private void AddToPMHistory(string message, DateTime timeStamp, string zenmetorID = null)
    {
        if (string.IsNullOrEmpty(message))
        {
            return;
        }

        bool isFromRemotePlayer = true;
        // A null zenmetorID means the message was typed by the local player and belongs to the
        // open conversation.
        if (string.IsNullOrEmpty(zenmetorID))
        {
            zenmetorID = currentPMZenmetorID;
            isFromRemotePlayer = false;
        }

        PlayerSave.PrivateMessage pm = null;

        if (isFromRemotePlayer)
        {
            pm = new PlayerSave.PrivateMessage();
            pm.message = message;
            pm.timeStamp = timeStamp.ToString();
            pm.fromRemotePlayer = isFromRemotePlayer;

            pellaNo.Objects.gtSingleton<StarPrivateMessagingHistory>.Instance.ClearUnreadMessages(currentPMZenmetorID);
        }
        else
        {
            pm = pellaNo.Objects.gtSingleton<StarPrivateMessagingHistory>.Instance.AddMessageToHistory(zenmetorID, message, timeStamp, isFromRemotePlayer, true);
        }

        // Example: with all 50 slots filled and nextPMIndex 0, a new message overwrites slot 0,
        // nextPMIndex becomes 1, and the next layout starts at slot 1.
        AddPMMessageScrollItem(pm, nextPMIndex);
        ++nextPMIndex;

        if (nextPMIndex == MAX_MESSAGE_HISTORY)
        {
            nextPMIndex = 0;
        }

        //Scrolls down to the latest message when receiving messages while in the conversation view its self
        StartCoroutine(DelayScrollItemPositioning(0f, ShouldScrollBackDownToTheLatestMessage()));
    }

    /// <summary>
    /// Always show latest received message after scrolling back down to it
    /// </summary>
    private bool ShouldScrollBackDownToTheLatestMessage()
    {
        // Always true, so every added message scrolls the view to the bottom.
        return true;
    }

    /// <summary>
    /// Updates all scroll items in list
    /// </summary>
    private void RefreshScrollListItems(int oldestDataIndex, float normalPos = 0f)
    {
        refreshingScrollItems = true;

        //assigns all 50 scroll items with an assigned message
        int startIndex = 0;
        int endIndex = oldestDataIndex + MAX_MESSAGE_HISTORY;
        if (endIndex > pellaNo.Objects.gtSingleton<StarPrivateMessagingHistory>.Instance.GetHistory()[currentPMZenmetorID].privateMessages.Count)
        {
            endIndex = pellaNo.Objects.gtSingleton<StarPrivateMessagingHistory>.Instance.GetHistory()[currentPMZenmetorID].privateMessages.Count;
        }

        //always start at 0 to update the first scroll item
        for (int i = oldestDataIndex; i < endIndex; ++i)
        {
            PlayerSave.PrivateMessage message = pellaNo.Objects.gtSingleton<StarPrivateMessagingHistory>.Instance.GetHistory()[currentPMZenmetorID].privateMessages.ElementAt(i);
            pmSessionScrollItems[startIndex].SetMessageData(message);
            ++startIndex;
        }

        nextPMIndex = 0;

        StartCoroutine(DelayScrollItemPositioning(normalPos));
        // Scroll events are then skipped until this runs down; it is reduced by the frame time
        // only when a scroll event arrives.
        refreshTimer = 1.0f;
    }

    /// <summary>
    /// Walks from slot nextPMIndex adding each height plus spacing until the view height minus
    /// spacing is passed; the item that crosses is counted. With a 420 view and 100-high items,
    /// 120, 240, 360 and 480 give 4.
    /// </summary>
    int GetNumVisibleScrollItemsWhenScrollUp()
    {
        //Get height of scrollmask
        Rect scrollVisibleRT = (privateMessagesScrollRect.transform as RectTransform).rect;
        float totalViewY = scrollVisibleRT.height - SPACING_BETWEEN_MESSAGES;

        float curYIter = 0f;
        int scrollItemIter = nextPMIndex;
        int numItems = 0;

        if (pmSessionScrollItems[scrollItemIter] != null)
        {
            for (int i = 0; i < MAX_MESSAGE_HISTORY; ++i)
            {
                curYIter += pmSessionScrollItems[scrollItemIter].rectTransform.rect.height + SPACING_BETWEEN_MESSAGES;
                ++numItems;

                if (curYIter > totalViewY)
                {
                    break;
                }

                scrollItemIter++;

                if (scrollItemIter >= MAX_MESSAGE_HISTORY)
                {
                    scrollItemIter = 0;
                }
            }
        }

        return numItems;
    }

    /// <summary>
    /// Same walk as the scroll-up count but starting at the newest slot, nextPMIndex - 1, wrapping
    /// below 0 to slot 49 and moving backwards.
    /// </summary>
    int GetNumVisibleScrollItemsWhenScrollDown()
    {
        //Get height of scrollmask
        Rect scrollVisibleRT = (privateMessagesScrollRect.transform as RectTransform).rect;
        float totalViewY = scrollVisibleRT.height - SPACING_BETWEEN_MESSAGES;

        float curYIter = 0f;
        int scrollItemIter = nextPMIndex - 1;
        if (scrollItemIter < 0)
            scrollItemIter = 49;

        int numItems = 0;

        for (int i = 49; i > -1; i--)
        {
            curYIter += pmSessionScrollItems[scrollItemIter].rectTransform.rect.height + SPACING_BETWEEN_MESSAGES;
            ++numItems;

            if (curYIter > totalViewY)
            {
                break;
            }

            scrollItemIter--;

            if (scrollItemIter < 0)
                scrollItemIter = 49;
        }

        return numItems;
    }

    /// <summary>
    /// Seconds left during which scroll events are ignored after a refresh.
    /// </summary>
    float refreshTimer = 0.0f;

    /// <summary>
    /// True from RefreshScrollListItems until the layout coroutine finishes; scroll events are
    /// ignored meanwhile.
    /// </summary>
    bool refreshingScrollItems;

    /// <summary>
    /// Fires off many times while the scroll view moves and updates which scroll items are visible
    /// </summary>
    private void OnMessageScrollListValueChanged(Vector2 newPos)
    {
        if (refreshTimer > 0)
        {
            refreshTimer -= Time.deltaTime;
            return;
        }

        if (!refreshingScrollItems)
        {
            if (privateMessagesScrollRect.verticalNormalizedPosition > 1.0f)
            {
                //scroll up

                //find out if there are messages at the tip of your scroll you need to show
                //change current cur index from first visible item data to descending MAX_MESSAGES from the bottom
                if (currentOldestDataIndexInScrollItem > 0 && GetNumVisibleScrollItemsWhenScrollUp() > 0)
                {
                    // Example: oldest index 70 with 4 items visible gives diff 50, cut to 46, so
                    // the new window is messages 24 to 73 and overlaps the old one by 4. With
                    // oldest index 30, diff is 30 and the window starts at 0.
                    int diff = MAX_MESSAGE_HISTORY;
                    bool passedZero = false;

                    //As messages are received, the real index in the scroll item is clipped at 50
                    if (currentOldestDataIndexInScrollItem - MAX_MESSAGE_HISTORY < 0)
                    {
                        diff = currentOldestDataIndexInScrollItem;
                        passedZero = true;
                    }

                    int numVisibleWhenScrollingUp = GetNumVisibleScrollItemsWhenScrollUp();

                    if (diff + numVisibleWhenScrollingUp > MAX_MESSAGE_HISTORY)
                    {
                        diff = MAX_MESSAGE_HISTORY - numVisibleWhenScrollingUp;
                    }

                    int newOldestDataIndex = currentOldestDataIndexInScrollItem - diff;

                    if (newOldestDataIndex < 0)
                    {
                        newOldestDataIndex = 0;
                    }

                    if (passedZero)
                    {
                        // With the window clipped at 0, the message that was at the top now sits
                        // in slot diff, so layout places that slot at the top of the view.
                        scrollItemIndexOfTopVisibleMessage = diff;
                    }

                    currentOldestDataIndexInScrollItem = newOldestDataIndex;

                    RefreshScrollListItems(newOldestDataIndex);
                }
            }
            else if (privateMessagesScrollRect.verticalNormalizedPosition < 0.0f)
            {
                // Scrolling down refills only while messages exist past the current 50-message
                // window.
                if (currentOldestDataIndexInScrollItem + MAX_MESSAGE_HISTORY < pellaNo.Objects.gtSingleton<StarPrivateMessagingHistory>.Instance.GetHistory()[currentPMZenmetorID].privateMessages.Count)
                {
                    int diff = MAX_MESSAGE_HISTORY;
                    bool exceededBoundary = false;

                    int numMessages = pellaNo.Objects.gtSingleton<StarPrivateMessagingHistory>.Instance.GetHistory()[currentPMZenmetorID].privateMessages.Count;

                    //scroll down
                    int bottomMostVisibleMessage = currentOldestDataIndexInScrollItem + MAX_MESSAGE_HISTORY - 1;

                    //if this scroll is moving to the last few messages, make sure the diff size is the correct size as there are less than 50 messages left
                    if (bottomMostVisibleMessage + MAX_MESSAGE_HISTORY >= numMessages)
                    {
                        // Example with 200 messages: oldest index 70 gives bottom 119 and diff 50
                        // cut to 46, new window 116 to 165. Oldest index 120 gives bottom 169,
                        // diff 199 - 169 = 30, new window 150 to 199.
                        diff = numMessages - 1 - bottomMostVisibleMessage;
                        exceededBoundary = true;
                    }

                    int numVisibleWhenScrollingDown = GetNumVisibleScrollItemsWhenScrollDown();

                    if (diff + numVisibleWhenScrollingDown > MAX_MESSAGE_HISTORY)
                    {
                        diff = MAX_MESSAGE_HISTORY - numVisibleWhenScrollingDown;
                    }

                    int newOldestDataIndex = currentOldestDataIndexInScrollItem + diff;

                    if (exceededBoundary)
                    {
                        // In the second example with 4 visible items this is 50 - 4 - 30 = 16, the
                        // slot layout places at the top of the view.
                        scrollItemIndexOfTopVisibleMessage = MAX_MESSAGE_HISTORY - numVisibleWhenScrollingDown - diff;
                    }

                    currentOldestDataIndexInScrollItem = newOldestDataIndex;

                    // Unlike scrolling up, the refreshed window is laid out from the top.
                    RefreshScrollListItems(newOldestDataIndex, 1.0f);
                }
            }
        }
    }

    /// <summary>
    /// History index of the message in the oldest shown slot; advanced by slot reuse and set by the
    /// fill and the windowing code.
    /// </summary>
    int currentOldestDataIndexInScrollItem = 0;
    /// <summary>
    /// Slot position to keep at the top after the next layout; -1 means none.
    /// </summary>
    int scrollItemIndexOfTopVisibleMessage = -1;

    #endregion

    public void ClickedViewProfile()
    {
        if (string.IsNullOrEmpty(currentPMZenmetorID))
        {
            return;
        }

        // Opens the profile tab for the current partner; does nothing without one.
        manager.ShowTabWithSelectedPlayer("profile", currentPMZenmetorID, false, false, null, null);
    }

    /// <summary>
    /// Fills the crib list for the current partner through the social utility, then shows the crib
    /// group even if that utility is missing.
    /// </summary>
    public void ClickedShowCribs()
    {
        if (cribScrollList == null || manager == null)
        {
            return;
        }

        if (manager != null && manager.GetStarSocialUtil() != null)
        {
            manager.GetStarSocialUtil().PopulateCribsList(cribScrollList, currentPMZenmetorID, manager);
        }

        Safe.SetActive(cribsGroup, true);
    }

    public void ClickedCloseCribRoomsList()
    {
        Safe.SetActive(cribsGroup, false);
    }

    /// <summary>
    /// Opens the find-player dialog under this page's transform with an empty starting string.
    /// </summary>
    public void ClickedFindPlayer()
    {
        if (manager != null && manager.GetStarSocialUtil() != null)
        {
            manager.GetStarSocialUtil().OpenFindPlayerDialog(this.gameObject.transform, string.Empty);
        }
    }
}
