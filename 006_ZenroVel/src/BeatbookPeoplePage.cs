/*
 * Builds the people tab: a sorted list of friends plus a detail area for the selected friend.
 * Friend IDs from two sources are merged: local friends, and Facebook friends fetched once after a
 * Facebook sign-in. WaitForUserBaseInfo looks up profile info for all of them before UpdateList
 * builds the rows, because rows without fetched info are dropped. Selecting a row loads that
 * player's avatar customizations and crib list asynchronously, and button handlers act on the
 * current selection through the manager and its social utility. The list is refreshed again
 * whenever a friend is removed while this tab is showing.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using pellaNo;
using static pellaNo.Social.gtFacebook;
using pellaNo.Collections;
using AppProtos;
using UnityEngine.UI;

#pragma warning disable 162

public class BeatbookPeoplePage : MonoBehaviour
{
    public BeatBookManager manager;

    public GameObject noFriendsGroup;
    public StarScrollListUI scrollList;
    public RemoteCustomizationsLoaderUtil customizationLoader;

    public Button btnAddFriend;
    public Button btnRemoveFriend;
    public Button btnSendMessage;
    public Button btnMyCribs;
    public Button btnChangeOutfit;
    public Button btnVisitCrib;
    public Button btnSendGift;

    public GameObject btnStateDisabledAddFriend;
    public GameObject btnStateDisabledSendMessage;
    public GameObject btnStateNormalAddFriend;
    public GameObject btnStateNormalRemoveFriend;
    public GameObject btnStateNormalSendMessage;
    public GameObject btnStateNormalMyCribs;
    public GameObject btnStateNormalVisitCribs; 
    public GameObject btnStateNormalChangeOutfit;
    public GameObject btnStateNormalSendGift;
    public GameObject btnStateSelectedVisitCribs;

    public GameObject cribsGroup;
    public StarScrollListUI cribScrollList;

    public RectTransform girlTransform;
    public RectTransform guyTransform;

    /// <summary>
    /// Set once the Facebook friend request has been sent and never reset here, so each instance
    /// fetches Facebook friends at most once.
    /// </summary>
    private bool grabbedFBFriends = false;

    // List of friend ZenmetorIDs who are also using facebook
    private List<BeatBookManager.FriendInfo> facebookFriendZenmetorIDs = new List<BeatBookManager.FriendInfo>();
    private List<BeatbookPeopleScrollItem.Data> bbFriendsData = new List<BeatbookPeopleScrollItem.Data>();

    /// <summary>
    /// The row that the remove, message and visit-crib handlers act on.
    /// </summary>
    private BeatbookPeopleScrollItem.Data curSelectedData;

    #region Unity Lifecycle

    private void Start()
    {
        if (manager != null && manager.GetStarSocialUtil() != null)
        {
            // Must be matched by the RemoveListener in OnDestroy so the social utility does not
            // keep calling a destroyed page.
            manager.GetStarSocialUtil().OnFriendRemoved.AddListener(OnFriendRemoved);
        }
    }

    private void OnDestroy()
    {
        if (manager != null && manager.GetStarSocialUtil() != null)
        {
            manager.GetStarSocialUtil().OnFriendRemoved.RemoveListener(OnFriendRemoved);
        }
    }

    private void OnDisable()
    {
        HideAllPlayerButtons();
    }

    private void OnEnable()
    {
        // When the Facebook fetch is started, GetFBFriendsCallback performs the refresh. Otherwise
        // the add and message buttons get their normal visuals back and the list refreshes
        // immediately.
        if (StarGameManager.Instance.FacebookSignIn() && !grabbedFBFriends)
        {
            manager.GetFacebookFriendsZenmetorIDs(GetFBFriendsCallback);
            grabbedFBFriends = true;
        }
        else
        {
            HideAllPlayerButtons();
            if (btnAddFriend != null)
            {
                btnAddFriend.interactable = true;
                Safe.SetActive(btnStateDisabledAddFriend, false);
                Safe.SetActive(btnStateNormalAddFriend, true);
            }

            if (btnSendMessage != null)
            {
                btnSendMessage.interactable = true;
                Safe.SetActive(btnStateDisabledSendMessage, false);
                Safe.SetActive(btnStateNormalSendMessage, true);
            }
            RefreshList();
        }
    }

    private void Update()
    {
        // Catches a Facebook sign-in that finishes after OnEnable has already run.
        if (!grabbedFBFriends && StarGameManager.Instance.FacebookSignIn())
        {
            manager.GetFacebookFriendsZenmetorIDs(GetFBFriendsCallback);
            grabbedFBFriends = true;
        }
    }

    #endregion

    #region Core Data Refresh Logic

    private void RefreshList()
    {
        StartCoroutine(WaitForUserBaseInfo(UpdateList));
    }

    /// <summary>
    /// First waits out any lookup already running, then requests info for the union of local and
    /// Facebook friend IDs and waits for that lookup to finish before calling back. For example,
    /// local IDs [A, B] and Facebook IDs [B, C] give the request [A, B, C].
    /// </summary>
    private IEnumerator WaitForUserBaseInfo(Action onUserBaseInfoFound)
    {
        while (StarFindUserBaseInfoProcess.InProgress)
        {
            yield return null;
        }

        List<string> friendZenmetorIDs = new List<string>();
        friendZenmetorIDs.AddRange(StarPlayerInfo.Instance.LocalFriendPlayerZenmetorIDs);

        foreach (BeatBookManager.FriendInfo fi in facebookFriendZenmetorIDs)
        {
            if (!friendZenmetorIDs.Contains(fi.zenmetorID))
            {
                friendZenmetorIDs.Add(fi.zenmetorID);
            }
        }

        StarFindUserBaseInfoProcess.FindUserBaseInfo(friendZenmetorIDs, null, null);

        while (StarFindUserBaseInfoProcess.InProgress)
        {
            yield return null;
        }

        if (onUserBaseInfoFound != null)
        {
            onUserBaseInfoFound();
        }
    }

    private void UpdateList()
    {
        BeatbookPeopleScrollItem.Data[] curDatas = null;
        if (scrollList != null)
        {
            // Rows are rebuilt from the lookup cache on every refresh, not patched in place.
            curDatas = GetBeatbookPeopleData().ToArray();
            scrollList.SetData(curDatas, true);
            Safe.SetActive(scrollList, true);
        }

        // An empty list clears the selection and shows the no-friends message. Otherwise the first
        // sorted row becomes selected.
        if (scrollList != null && curDatas != null && curDatas.Count() == 0)
        {
            SelectBeatbookPerson(null);
            Safe.SetActive(noFriendsGroup, true);
        }
        else
        {
            SelectBeatbookPerson(curDatas != null ? curDatas[0] : null);
            Safe.SetActive(noFriendsGroup, false);
        }
    }

    /// <summary>
    /// Facebook friends go in first, carrying their social name. Local friends are then added only
    /// if their ID is not already present. Anyone without cached info or on the blocked list is
    /// left out. Fame is divided by 100 before the rank lookup, so a fame of 2500 gives 25.0. The
    /// result is ordered by player name.
    /// </summary>
    public List<BeatbookPeopleScrollItem.Data> GetBeatbookPeopleData()
    {
        List<BeatbookPeopleScrollItem.Data> tempPeopleData = new List<BeatbookPeopleScrollItem.Data>();

        // Add facebook friends
        foreach (BeatBookManager.FriendInfo zenmetorID in facebookFriendZenmetorIDs)
        {
            var userInfo = StarFindUserBaseInfoProcess.GetUserBaseInfo(zenmetorID.zenmetorID);
            bool isBlockedUser = StarPlayerInfo.Instance.IsBlockedPlayerId(zenmetorID.zenmetorID);

            if (userInfo != null && !isBlockedUser)
            {
                float famePoints = userInfo.fame / 100f;
                tempPeopleData.Add(new BeatbookPeopleScrollItem.Data(userInfo.username, zenmetorID.socialName, zenmetorID.zenmetorID, manager, userInfo.isBoy, StarUtilities.GetPreviousFameRankIndex(famePoints)));
            }
        }

        // Add Star friends
        foreach (string zenmetorID in StarPlayerInfo.Instance.LocalFriendPlayerZenmetorIDs)
        {
            // skip if this is already a facebook friend
            BeatbookPeopleScrollItem.Data checkExistingData = tempPeopleData.Find(bbData => bbData.zenmetorID == zenmetorID);
            if (checkExistingData != null)
                continue;

            var userInfo = StarFindUserBaseInfoProcess.GetUserBaseInfo(zenmetorID);
            bool isBlockedUser = StarPlayerInfo.Instance.IsBlockedPlayerId(zenmetorID);

            if (userInfo != null && !isBlockedUser)
            {
                float famePoints = userInfo.fame / 100f;
                tempPeopleData.Add(new BeatbookPeopleScrollItem.Data(userInfo.username, string.Empty, zenmetorID, manager, userInfo.isBoy, StarUtilities.GetPreviousFameRankIndex(famePoints)));
            }
        }

        return tempPeopleData.OrderBy(x => x.name).ToList();
    }

    #endregion

    #region Facebook

    /// <summary>
    /// A null or empty result leaves the list cleared. Otherwise the field takes the caller's list
    /// object itself, not a copy. The list refreshes in either case.
    /// </summary>
    private void GetFBFriendsCallback(List<BeatBookManager.FriendInfo> friends)
    {
        facebookFriendZenmetorIDs.Clear();
        if(friends != null && friends.Count > 0)
        {
            facebookFriendZenmetorIDs = friends;
        }
        RefreshList();
    }

    private void FetchFriendsCallback(List<SFacebookUser> facebookUsers)
    {
        // With no Facebook users there is nothing to resolve, so the list refreshes at once.
        if (facebookUsers == null || facebookUsers.Count == 0)
        {
            RefreshList();
            return;
        }

        StartCoroutine(WaitForFacebookZenmetorIDs(facebookUsers));
    }

    /// <summary>
    /// Waits for the ID resolution process to reach Done, then maps each Facebook user ID to a
    /// zenmetor ID. Users without a match are skipped, and matches are appended to the existing
    /// entries.
    /// </summary>
    private IEnumerator WaitForFacebookZenmetorIDs(List<SFacebookUser> facebookUsers)
    {
        while (StarFindIDProcess.ProcessStatus != StarFindIDProcess.Status.Done)
        {
            yield return null;
        }

        foreach (SFacebookUser user in facebookUsers)
        {
            string zenmetorID = StarFindIDProcess.GetZenmetorID(user.userID);

            if (string.IsNullOrEmpty(zenmetorID))
                continue;

            facebookFriendZenmetorIDs.Add(new BeatBookManager.FriendInfo(zenmetorID, user.name));
        }

        RefreshList();
    }

    #endregion

    #region Beatbook UI Selection Handling

    /// <summary>
    /// Does nothing without a scroll list. A row counts as selected only if it has a non-empty
    /// name.
    /// </summary>
    public void SelectBeatbookPerson(BeatbookPeopleScrollItem.Data selectedData)
    {
        if (scrollList == null)
            return;

        scrollList.SelectData(selectedData);
        curSelectedData = selectedData;

        bool hasSelectedEntry = false;
        if (selectedData != null && !string.IsNullOrEmpty(selectedData.name))
        {
            hasSelectedEntry = true;
        }

        if (hasSelectedEntry)
        {

            if (customizationLoader != null)
            {
                // hide gender renderers until customization data arrives after server request
                Safe.SetActive(guyTransform, false);
                Safe.SetActive(girlTransform, false);

                // Both avatar roots stay hidden until OnCustomizationsLoaded builds the right one.
                customizationLoader.LoadCustomizations(selectedData.zenmetorID, OnCustomizationsLoaded, null);
            }

            Safe.SetActive(btnRemoveFriend, true);
            Safe.SetActive(btnSendMessage, true);
            // The visit-crib button stays hidden until OnRemotePlayerCribsFound reports this
            // player's cribs.
            Safe.SetActive(btnVisitCrib, false);

            if (manager != null && manager.GetStarSocialUtil() != null && curSelectedData != null)
            {
                // The cached crib list is cleared before the new request, so cribs from the
                // previous selection are not reused.
                manager.GetStarSocialUtil().ClearListOfCribsOwned();
                manager.GetStarSocialUtil().GetListOfCribsOwned(curSelectedData.zenmetorID, OnRemotePlayerCribsFound);
            }
        }
        else
        {
            Safe.SetActive(btnRemoveFriend, false);
            Safe.SetActive(btnSendMessage, false);
            Safe.SetActive(btnVisitCrib, false);

            Safe.SetActive(girlTransform, false);
            Safe.SetActive(guyTransform, false);
        }

        // The gift button is hidden whatever the selection.
        Safe.SetActive(btnSendGift, false);
    }

    private void OnRemotePlayerCribsFound()
    {
        // The crib result is ignored if the user has already left the people tab.
        if (!manager.IsCurrentTab("people"))
        {
            return;
        }

        Safe.SetActive(btnVisitCrib, true);
    }

    /// <summary>
    /// Hides every per-player action button; OnDisable and OnEnable rely on this to reset the
    /// panel.
    /// </summary>
    private void HideAllPlayerButtons()
    {
        Safe.SetActive(btnAddFriend, false);
        Safe.SetActive(btnChangeOutfit, false);
        Safe.SetActive(btnMyCribs, false);
        Safe.SetActive(btnRemoveFriend, false);
        Safe.SetActive(btnSendMessage, false);
        Safe.SetActive(btnVisitCrib, false);
        Safe.SetActive(btnSendGift, false);
    }

    private void OnCustomizationsLoaded(gtHashTable<StarPlayerInfo.Customization> customizations, Transform avatarTransform = null)
    {
        // Late results are dropped if the page is inactive, the data is missing or an avatar root
        // is unassigned.
        if (!gameObject.activeInHierarchy) { return; }
        if (customizations == null) { return; }
        if (girlTransform == null || guyTransform == null) { return; }

        // overkill null checks just to be safe
        if (curSelectedData == null) { return; }
        if (manager != null)
        {
            Safe.SetActive(guyTransform, false);
            Safe.SetActive(girlTransform, false);

            // The avatar follows the row selected when the data arrives, and its isBoy flag
            // chooses which transform to build into.
            manager.BuildAvatar(customizations, curSelectedData.isBoy, curSelectedData.isBoy ? guyTransform : girlTransform);
        }
    }

    #endregion

    #region Beatbook UI OnClick Handling

    public void ClickedRemoveFriend()
    {
        if (manager != null)
        {
            // The list itself refreshes later, through the OnFriendRemoved event.
            manager.RequestRemoveFriend(curSelectedData.zenmetorID, curSelectedData.name);
        }
    }

    private void OnFriendRemoved()
    {
        if(manager == null)
        {
            return;
        }

        // Refreshes only while the people tab is current; other tabs are left alone.
        if(!manager.IsCurrentTab("people"))
        {
            return;
        }

        RefreshList();
    }

    public void ClickedSendMessage()
    {
        if (manager != null && manager.GetStarSocialUtil() != null)
        {
            manager.GetStarSocialUtil().SendMessageToPlayer(curSelectedData.zenmetorID, null, manager, false);
        }
    }

    
    public void ClickedVisitCrib()
    {
        // The crib list opens only when both the crib scroll list and the manager are set, and the
        // button visuals switch to their selected state.
        if(cribScrollList == null || manager == null) { return; }
        if (manager != null && manager.GetStarSocialUtil() != null)
        {
            manager.GetStarSocialUtil().PopulateCribsList(cribScrollList, curSelectedData.zenmetorID, manager);
        }
        Safe.SetActive(btnStateSelectedVisitCribs, true);
        Safe.SetActive(btnStateNormalVisitCribs, false);
        Safe.SetActive(cribsGroup, true);
    }
    
    /// <summary>
    /// Reverses ClickedVisitCrib's visuals and hides the crib list.
    /// </summary>
    public void ClickedCloseCribRoomsList()
    {
        Safe.SetActive(cribsGroup, false);
        Safe.SetActive(btnStateSelectedVisitCribs, false);
        Safe.SetActive(btnStateNormalVisitCribs, true);
    }

    public void ClickedFindPlayer()
    {
        // open beatbook to the find player page
        if(manager != null && manager.GetStarSocialUtil() != null)
        {
            // Passes this object's transform and an empty string to the dialog.
            manager.GetStarSocialUtil().OpenFindPlayerDialog(this.gameObject.transform, string.Empty);
        }
    }

    #endregion

}
