/*
 * Runs a profile page that shows either the local player's channel or another player's: header
 * info, a paged songs feed and social actions. OnBecomeActive resets paging, asks the songs
 * component to load a feed page and fills the header. For the local player the header comes from a
 * player data provider right away; for anyone else a coroutine first waits for clothing and
 * base-info lookups. Update polls the songs component, rebuilds the songs list once a pull
 * finishes, may auto-open a requested feed entry two frames later, and refreshes friend buttons
 * every half second. Most social handlers read curDataProvider, and a static set remembers friend
 * requests that were sent.
 */
using AppProtos;
using pellaNo;
using pellaNo.Collections;
using pellaNo.Manager;
using static MainMenu;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Singleton-style component: Awake publishes this object as Instance and OnDestroy clears it
/// again.
/// </summary>
public class BeatbookMyChannelPage : MonoBehaviour
{
    /// <summary>
    /// Passed to LoadFeed as the page size. Update also compares the pulled count against it: a
    /// full page of 25 entries turns on next-page paging, while a shorter page leaves that flag
    /// unchanged.
    /// </summary>
    private const int kFeedPageSize = 25;
    /// <summary>
    /// Static, so it outlives page instances. An id is added when an invite to the shown profile
    /// succeeds and removed when a friend is removed. While the id is present and the player is not
    /// yet a friend, the "request sent" marker replaces Add Friend.
    /// </summary>
    private static HashSet<string> sentFriendRequestHashSet = new HashSet<string>();
    public static BeatbookMyChannelPage Instance { get; private set; }

    public BeatBookManager manager;
    /// <summary>
    /// Calls DoFeedPull when the list scrolls to its next page. DoFeedPull reads this helper's
    /// pageNumber, and Update only pumps the helper while the songs component is not pulling.
    /// </summary>
    DynScrollList.ScrollToNextPageHelper scrollListNextPageHelper = new DynScrollList.ScrollToNextPageHelper();

    private BeatbookMyChannelPage_Songs songsComponent;

    public GameObject groupSongsButtonUnselected;
    public Text groupSongsButtonUnselectedText;
    public GameObject groupSongsButtonSelected;
    public Text groupSongsButtonSelectedText;
    public GameObject groupInfoButtonUnselected;
    public Text groupInfoButtonUnselectedText;
    public GameObject groupInfoButtonSelected;
    public Text groupInfoButtonSelectedText;
    public DynScrollList scrollList;

    public GameObject TopPieces;
    public GameObject MyInfo;
    public GameObject MyRhymes;

    public GameObject SubHeaderActive;
    public GameObject SubHeaderDiscography;

    public Text name;
    public Text zenmetorID;
    public Text fansValue;
    public Text streetCredValue;
    public Text latestRapTitle;
    public Text latestRap;
    public Text latestRapSales;
    public Text aboutMeText;
    public Text mottoText;
    public Text rankText;
    public DialogRanksView rankIcon;

    public GameObject groupChangeName;
    public Button btnChangeName;
    public Button btnAddFriend;
    public GameObject friendRequestSentObject;
    public Button btnRemoveFriend;
    public Button btnSendMessage;
    public Button btnMyCribs;
    public Button btnChangeOutfit;
    public Button btnVisitCrib;
    public Button btnSendGift;
    public Button btnShare;
    public Button btnLike;

    public GameObject groupRecordNewTextRapButton;
    public Button btnRecordNewTextRap;

    public GameObject friendOptionsButtonDropdownGroup;

    public GameObject friendOptionsDropdownGroup;
    public GameObject blockButton;
    public GameObject unblockButton;
    public GameObject muteButton;
    public GameObject unmuteButton;

    public List<GameObject> hideWhileLoading = new List<GameObject>();

    private FriendBeatbookMyChannelPageDataProvider friendData;

    public GameObject btnStateDisabledAddFriend;
    public GameObject btnStateDisabledSendMessage;
    public GameObject btnStateNormalAddFriend;
    public GameObject btnStateNormalRemoveFriend;
    public GameObject btnStateNormalSendMessage;
    public GameObject btnStateNormalMyCribs;
    public GameObject btnStateNormalVisitCribs;
    public GameObject btnStateNormalChangeOutfit;
    public GameObject btnStateNormalSendGift;
    public GameObject btnStatePressedAddFriend;
    public GameObject btnStatePressedRemoveFriend;
    public GameObject btnStatePressedSendMessage;
    public GameObject btnStatePressedMyCribs;
    public GameObject btnStatePressedVisitCribs;
    public GameObject btnStatePressedChangeOutfit;
    public GameObject btnStatePressedSendGift;
    public GameObject btnStateSelectedMyCribs;
    public GameObject btnStateSelectedVisitCribs;

    /// <summary>
    /// The profile being shown; it is null until ShowPlayerInfo or FindAndShowOtherPlayerInfo sets
    /// it. Most button handlers read the target id and name from it.
    /// </summary>
    private IBeatbookMyChannelPageDataProvider curDataProvider;
    public IBeatbookMyChannelPageDataProvider CurDataProvider { get { return curDataProvider; } }

    /// <summary>
    /// Set by OnSongsOrInfoTabButtonClicked. Update rebuilds the song list after a finished pull
    /// only while this is true.
    /// </summary>
    public bool IsOnSongsTab { get; private set; }

    

    public GameObject userDataLoadingGroup;
    string motto = "Boots dude. Boots.";
    string aboutMe = "I like cheese.";

    public GameObject rapLyricsGroup;
    public GameObject noRapLyricsGroup;
    public Text noRapLyricsTitleText;
    public Text noRapLyricsBodyText;

    public GameObject cribsGroup;
    public StarScrollListUI cribScrollList;

    public GameObject editMottoButton;
    public GameObject changeMottoDialog;
    public InputField changeMottoInput;

    public GameObject editAboutMeButton;
    public GameObject changeAboutMeDialog;
    public InputField changeAboutMeInput;

    public GameObject changeNameDialog;
    public InputField changeNameInput;
    public Button changeNameOkButton;
    public GameObject changeNameCurrencyGroup;
    public GameObject changeNameFirstTimeTextObject;
    public RectTransform girlTransform;
    public RectTransform guyTransform;

    public GameObject groupOnlineIndicator;
    public GameObject groupOfflineIndicator;

    public Text changeNameCostText;

    /// <summary>
    /// Provider for the local player's own profile; DoShowUserInfo uses it whenever no other player
    /// is selected.
    /// </summary>
    private PlayerBeatbookMyChannelPageDataProvider playerData = new PlayerBeatbookMyChannelPageDataProvider();
    /// <summary>
    /// Null or empty means the local player's own channel. SetZenmetorIDOfPlayerToView maps the
    /// local id to null, so the own-channel path is taken.
    /// </summary>
    private string selectedPlayerForMyChannel = null;
    /// <summary>
    /// Feed entry to open automatically once the list is built. Update clears it when the countdown
    /// ends.
    /// </summary>
    private string selectedFeedIdForMyChannel = null;
    
    /// <summary>
    /// Frame countdown for auto-opening the requested feed. Update sets it to 2 after a rebuild,
    /// and the entry is searched for when it reaches 0.
    /// </summary>
    private int showSelectedPlayerAndSong = 0;
    /// <summary>
    /// Profile id used for crib list requests. ShowPlayerInfo sets it and ClearPlayerInfo resets it
    /// to null.
    /// </summary>
    private string curProfileZenmetorID = null;
    /// <summary>
    /// DoFeedPull sets this to false. Update sets it back to true once it has consumed the finished
    /// pull, so each pull rebuilds the list just once.
    /// </summary>
    private bool songsFinishedDownloading = false;
    private bool hasChangedNameBefore;

    void Awake()
    {
        Instance = this;

        songsComponent = GetComponent<BeatbookMyChannelPage_Songs>();

        if(scrollList != null)
        {
            scrollList.Init();
            scrollListNextPageHelper.scrollList = scrollList;
            // The page argument is ignored, because DoFeedPull reads the helper's own pageNumber.
            scrollListNextPageHelper.OnGoToNextPageCB = (int page) => {
                DoFeedPull();
            };
        }

        // Callbacks registered here are removed in OnDestroy. Social-util listeners are added
        // separately in Start, and only when the manager has a social util.
        gtGameManager.instance.EventHandler.AddCallback(EBeatbookAction_Type.SetInteractableChangeOutfit, OnSetInteractableChangeOutfit);
        gtGameManager.instance.EventHandler.AddCallback(EBeatbookAction_Type.SetInteractableCribs, OnSetInteractableCribs);
        gtGameManager.instance.EventHandler.AddCallback(EBeatbookAction_Type.EditAboutMe, OnEditAboutMe);
        gtGameManager.instance.EventHandler.AddCallback(EBeatbookAction_Type.EditMotto, OnEditMotto);
        gtGameManager.instance.EventHandler.AddCallback(EAutoScrollAction_Type.AutoScrollToAboutMe, OnAutoscrollToAboutMe);
        gtGameManager.instance.EventHandler.AddCallback(EAutoScrollAction_Type.AutoScrollToMotto, OnAutoscrollToMotto);

        // The templates are moved out of the scroll content to its grandparent and hidden.
        // DestroyTransientScrollItems spares only TopPieces and MyInfo, so a template left inside
        // the content would be destroyed along with the copies made from it.
        if(MyInfo != null)
        {
            MyInfo.transform.SetParent(MyInfo.transform.parent.parent);
            MyInfo.SetActive(false);
        }

        if(MyRhymes != null)
        {
            MyRhymes.transform.SetParent(MyRhymes.transform.parent.parent);
            MyRhymes.SetActive(false);
        }

        if (SubHeaderDiscography != null)
        {
            SubHeaderDiscography.transform.SetParent(SubHeaderDiscography.transform.parent.parent);
            SubHeaderDiscography.SetActive(false);
        }

        if(SubHeaderActive != null)
        {
            SubHeaderActive.transform.SetParent(SubHeaderActive.transform.parent.parent);
            SubHeaderActive.SetActive(false);
        }

        Safe.SetInteractable(btnAddFriend, false);
        Safe.SetInteractable(btnRemoveFriend, false);
        Safe.SetActive(groupChangeName, false);
        Safe.SetActive(groupOnlineIndicator, false);
        Safe.SetActive(groupOfflineIndicator, false);

        Safe.SetActive(changeNameDialog, false);
        Safe.SetActive(friendOptionsButtonDropdownGroup, false);

        // Restricts the name box to name characters and runs each typed character through the
        // player-name validator as well.
        if (changeNameInput != null)
        {
            changeNameInput.characterValidation = InputField.CharacterValidation.Name;
            changeNameInput.onValidateInput += new InputField.OnValidateInput(StarPlayerNameInputBox.ValidateInputChar);
        }
    }

    void OnDestroy()
    {
        // Mirrors Start, with the same guard, so only listeners that could have been added are
        // removed.
        if (manager != null && manager.GetStarSocialUtil() != null)
        {
            manager.GetStarSocialUtil().OnFriendRemoved.RemoveListener(OnFriendRemoved);
            manager.GetStarSocialUtil().OnFriendRemoved_Fail.RemoveListener(OnFriendRemoved_Fail);
            manager.GetStarSocialUtil().OnFriendInviteSent.RemoveListener(OnFriendInvited);
            manager.GetStarSocialUtil().OnFriendInviteSent_Fail.RemoveListener(OnFriendInvited_Fail);
            manager.GetStarSocialUtil().OnPlayerBlocked.RemoveListener(OnPlayerBlocked);
        }

        gtGameManager.instance.EventHandler.RemoveCallbacks(EBeatbookAction_Type.SetInteractableChangeOutfit, OnSetInteractableChangeOutfit);
        gtGameManager.instance.EventHandler.RemoveCallbacks(EBeatbookAction_Type.SetInteractableCribs, OnSetInteractableCribs);
        gtGameManager.instance.EventHandler.RemoveCallbacks(EBeatbookAction_Type.EditAboutMe, OnEditAboutMe);
        gtGameManager.instance.EventHandler.RemoveCallbacks(EBeatbookAction_Type.EditMotto, OnEditMotto);
        gtGameManager.instance.EventHandler.RemoveCallbacks(EAutoScrollAction_Type.AutoScrollToAboutMe, OnAutoscrollToAboutMe);
        gtGameManager.instance.EventHandler.RemoveCallbacks(EAutoScrollAction_Type.AutoScrollToMotto, OnAutoscrollToMotto);

        Instance = null;
    }

    void Start()
    {
        if(manager != null && manager.GetStarSocialUtil() != null)
        {
            manager.GetStarSocialUtil().OnFriendRemoved.AddListener(OnFriendRemoved);
            manager.GetStarSocialUtil().OnFriendRemoved_Fail.AddListener(OnFriendRemoved_Fail);
            manager.GetStarSocialUtil().OnFriendInviteSent.AddListener(OnFriendInvited);
            manager.GetStarSocialUtil().OnFriendInviteSent_Fail.AddListener(OnFriendInvited_Fail);
            manager.GetStarSocialUtil().OnPlayerBlocked.AddListener(OnPlayerBlocked);
        }
    }

    /// <summary>
    /// Fetches the component lazily, so callers get a value even if Awake has not cached it yet.
    /// </summary>
    public BeatbookMyChannelPage_Songs SongsComponent
    {
        get
        {
            if (songsComponent == null)
            {
                songsComponent = GetComponent<BeatbookMyChannelPage_Songs>();
            }

            return songsComponent;
        }
    }

    void Update()
    {
        // Next-page detection is paused while a pull is in progress, so scrolling cannot ask for
        // another page before the current one has arrived.
        if(SongsComponent.IsDonePulling)
        {
            scrollListNextPageHelper.Update();
        }

        // Runs once per finished pull while the songs tab is showing. For example, 25 returned
        // songDatas set morePagesAvailable; 12 leave the flag as it was. OnSongsTabClicked then
        // rebuilds the list with real entries, since clearTheList is false.
        if (IsOnSongsTab && !songsFinishedDownloading && curDataProvider != null && SongsComponent != null && SongsComponent.IsDonePulling)
        {
            if (SongsComponent.songDatas.Count == kFeedPageSize)
            {
                scrollListNextPageHelper.morePagesAvailable = true;
            }

            songsFinishedDownloading = true;
            OnSongsTabClicked();

            // A rebuild in frame N sets 2; Update in N+1 lowers it to 1, and N+2 reaches 0 and
            // searches. By then the items destroyed in frame N are gone and the new children are
            // in place.
            showSelectedPlayerAndSong = 2;
        }
        
        else if (showSelectedPlayerAndSong > 0)
        {
            if (--showSelectedPlayerAndSong == 0)
            {
                // Searches only when a feed id was requested and the selected player id differs
                // from the local id.
                if (selectedPlayerForMyChannel != NetworkUserProxy.Instance.ZenmetorId && !string.IsNullOrEmpty(selectedFeedIdForMyChannel))
                {
                    // Moves the pager to the page where the songs component found the requested
                    // feed, so later next-page pulls continue from there.
                    scrollListNextPageHelper.pageNumber = SongsComponent.FindFeedPage_pageNumber;
                    BeatBookSongScrollItem itemToPress = null;
                    for (int i = 0; i < scrollList.content.childCount; ++i)
                    {
                        BeatBookSongScrollItem item = scrollList.content.GetChild(i).gameObject.GetComponent<BeatBookSongScrollItem>();
                        if (item != null && item.entryData.feed.id == selectedFeedIdForMyChannel)
                        {
                            itemToPress = item;
                            break;
                        }
                    }

                    if (itemToPress != null && itemToPress.entryData != null)
                    {
                        // Real raps open the audio player; other entries open the lyric video.
                        if (itemToPress.entryData.isRealRap)
                        {
                            itemToPress.OnListenRealRapClicked();
                        }
                        else
                        {
                            itemToPress.OnViewLyricVideo();
                        }
                    }
                }

                // Whether or not a match was found, the request is consumed so it never fires
                // twice.
                showSelectedPlayerAndSong = 0;
                selectedFeedIdForMyChannel = null;
            }
        }
        
        // Throttles UpdateFriendButtons to one call every 0.5 seconds.
        if((timer -= Time.deltaTime) <= 0f)
        {
            timer = 0.5f;
            UpdateFriendButtons();
        }
    }

    /// <summary>
    /// Set to false between ClickedAddFriend and the invite result callback, so Add and Remove stay
    /// non-interactable while the request is pending.
    /// </summary>
    private bool friendButtonsAreInteractable = true;
    private float timer = .5f;

    /// <summary>
    /// Chooses one of three button states. On the own profile, Add Friend is shown disabled and
    /// Remove is hidden. For a non-friend, the sent marker appears if the id is in the static set,
    /// otherwise Add Friend is shown. For a friend, Remove Friend is shown. Add and Remove are
    /// interactable only while friendButtonsAreInteractable is true.
    /// </summary>
    private void UpdateFriendButtons()
    {
        if(curDataProvider == null)
        {
            return;
        }

        // The own-profile branch swaps Add Friend's visual state objects to disabled, in addition
        // to turning off its interactable flag.
        if(curDataProvider.IsPlayer())
        {
            if(btnAddFriend != null)
            {
                btnAddFriend.interactable = false;
                Safe.SetActive(btnStateDisabledAddFriend, true);
                Safe.SetActive(btnStateNormalAddFriend, false);
            }

            if(btnRemoveFriend != null)
            {
                Safe.SetActive(btnRemoveFriend, false);
            }

            Safe.SetActive(friendRequestSentObject, false);
        }
        else if(!StarPlayerInfo.Instance.IsFriendPlayerId(curDataProvider.ZenmetorID()))
        {
            if (sentFriendRequestHashSet.Contains(curDataProvider.ZenmetorID()))
            {
                Safe.SetActive(friendRequestSentObject, true);
                Safe.SetActive(btnAddFriend, false);
                Safe.SetInteractable(btnAddFriend, false);
                Safe.SetActive(btnRemoveFriend, false);
            }
            else
            {
                bool showOptionsIfNotFriends = friendButtonsAreInteractable;
                Safe.SetActive(btnAddFriend, true);
                Safe.SetInteractable(btnAddFriend, showOptionsIfNotFriends);
                Safe.SetActive(btnRemoveFriend, false);
                Safe.SetActive(friendRequestSentObject, false);
            }
        }
        else
        {
            bool showOptionsIfFriends = friendButtonsAreInteractable;
            Safe.SetActive(btnAddFriend, false);
            Safe.SetActive(btnRemoveFriend, true);
            Safe.SetInteractable(btnRemoveFriend, showOptionsIfFriends);
            Safe.SetActive(friendRequestSentObject, false);
        }
    }

    /// <summary>
    /// Fixed scroll positions used by the About Me and Motto events: 0.65 for About Me and 0 (the
    /// bottom) for Motto.
    /// </summary>
    void OnAutoscrollToAboutMe(gtEvent pEvent)
    {
        if (scrollList != null)
        {
            scrollList.scrollRect.verticalNormalizedPosition = 0.65f;
        }
    }

    void OnAutoscrollToMotto(gtEvent pEvent)
    {
        if (scrollList != null)
        {
            scrollList.scrollRect.verticalNormalizedPosition = 0f;
        }
    }

    /// <summary>
    /// The event's UserData must be a boxed bool; any other type fails the cast.
    /// </summary>
    void OnSetInteractableChangeOutfit(gtEvent pEvent)
    {
        bool interactable = (bool)pEvent.UserData;
        Safe.SetInteractable(btnChangeOutfit, interactable);
    }

    void OnSetInteractableCribs(gtEvent pEvent)
    {
        bool interactable = (bool)pEvent.UserData;
        Safe.SetInteractable(btnMyCribs, interactable);
    }
    
    /// <summary>
    /// Call this before OnBecomeActive, because DoFeedPull and DoShowUserInfo read these fields.
    /// The local id becomes null so the own-channel path is used. An empty feed id does not
    /// overwrite an earlier request. Resetting the countdown cancels any auto-open still pending.
    /// </summary>
    public void SetZenmetorIDOfPlayerToView(string zenmetorID, string selectedFeedId = null)
    {
        if(zenmetorID == NetworkUserProxy.Instance.ZenmetorId)
        {
            zenmetorID = null;
        }

        selectedPlayerForMyChannel = zenmetorID;

        if(!string.IsNullOrEmpty(selectedFeedId))
        {
            selectedFeedIdForMyChannel = selectedFeedId;
        }

        showSelectedPlayerAndSong = 0;
    }

    /// <summary>
    /// Runs the lookups as a coroutine on this component, so they stop if the object is
    /// deactivated.
    /// </summary>
    private void ShowOtherPlayerChannelInfo(string zenmetorID, string feedId)
    {
        StartCoroutine(FindAndShowOtherPlayerInfo(zenmetorID, feedId));
    }

    /// <summary>
    /// Shows the loading group and hides every object in hideWhileLoading, or the reverse when
    /// enable is false.
    /// </summary>
    private void EnableLoadingUI(bool enable)
    {
        Safe.SetActive(userDataLoadingGroup, enable);

        for(int i = 0; i < hideWhileLoading.Count; ++i)
        {
            Safe.SetActive(hideWhileLoading[i], !enable);
        }
    }

    /// <summary>
    /// Shows the loader, then waits on the static clothing lookup and then the base-info lookup,
    /// polling each once per frame. Only then does it build the friend provider, whose callback
    /// draws the page when its data is ready.
    /// </summary>
    private IEnumerator FindAndShowOtherPlayerInfo(string zenmetorID, string feedId)
    {
        Safe.SetActive(btnSendGift, false);
        EnableLoadingUI(true);

        List<string> zenmetorIDs = new List<string>();
        zenmetorIDs.Add(zenmetorID);

        StarClothingFindCurrentProcess.FindCurrentClothing(zenmetorIDs);

        while(StarClothingFindCurrentProcess.InProgress)
        {
            yield return null;
        }

        StarFindUserBaseInfoProcess.FindUserBaseInfo(zenmetorIDs);

        while (StarFindUserBaseInfoProcess.InProgress)
        {
            yield return null;
        }

        friendData = new FriendBeatbookMyChannelPageDataProvider(zenmetorID, () =>
        {
            // The callback may fire after this component has been destroyed; Unity's overloaded
            // equality then reports the component as null, and the drawing is skipped.
            if(this == null)
            {
                return;
            }

            ShowPlayerInfo(friendData);
        });

        // Set right away, before the provider's callback fires, so handlers target this profile
        // even while it is still loading. ShowPlayerInfo later assigns the same provider again.
        curDataProvider = friendData;
    }

    void OnEnable()
    {
        
    }

    /// <summary>
    /// Order matters. Buttons and old entries are cleared first, the pager returns to page one, and
    /// then the feed pull and the header load start with the current selection fields.
    /// </summary>
    public void OnBecomeActive()
    {
        if(ScriptManager.Instance != null)
        {
            ScriptManager.Instance.QueueScriptTrigger(ScriptManager.TriggerType.OnPhoneActions, MainMenu.MenuActions.OpenBeatbook.ToString(), string.Empty);
        }

        HideAllPlayerButtons();
        DestroyTransientScrollItems();

        scrollListNextPageHelper.ResetToFirstPage();

        DoFeedPull();
        DoShowUserInfo();
    }

    /// <summary>
    /// Both paths clear the header first. Another player's info arrives asynchronously, while the
    /// own player's info is drawn at once.
    /// </summary>
    private void DoShowUserInfo()
    {
        if (!string.IsNullOrEmpty(selectedPlayerForMyChannel))
        {
            ClearPlayerInfo();
            ShowOtherPlayerChannelInfo(selectedPlayerForMyChannel, selectedFeedIdForMyChannel);
        }
        else
        {
            ClearPlayerInfo();
            ShowPlayerInfo(playerData);
        }
    }

    /// <summary>
    /// Requests the current page, then switches to the songs tab with clearTheList set, so only
    /// headers show until Update sees the pull finish and rebuilds the list with songs.
    /// </summary>
    private void DoFeedPull()
    {
        if (SongsComponent != null)
        {
            SongsComponent.LoadFeed(selectedPlayerForMyChannel, selectedFeedIdForMyChannel, scrollListNextPageHelper.pageNumber, kFeedPageSize);

            songsFinishedDownloading = false;
        }

        OnSongsOrInfoTabButtonClicked(true, true);
    }

    void OnDisable()
    {
        HideAllPlayerButtons();
    }

    /// <summary>
    /// Fills the header from any provider. The id line shows the Facebook name when there is one,
    /// otherwise the raw id. Own-profile and other-profile branches then set tab labels, edit
    /// buttons, action buttons and the avatar.
    /// </summary>
    private void ShowPlayerInfo(IBeatbookMyChannelPageDataProvider data)
    {
        EnableLoadingUI(false);

        curDataProvider = data;
        curProfileZenmetorID = data.ZenmetorID();

        if(manager != null && manager.GetStarSocialUtil() != null)
        {
            manager.GetStarSocialUtil().GetListOfCribsOwned(curProfileZenmetorID);
        }

        Safe.SetText(name, data.Name());

        if(!string.IsNullOrEmpty(data.FacebookName()))
        {
            Safe.SetText(zenmetorID, data.FacebookName());
        }
        else
        {
            Safe.SetText(zenmetorID, data.ZenmetorID());
        }

        Safe.SetText(fansValue, data.NumFans().ToString());
        Safe.SetText(streetCredValue, data.StreetCred().ToString());

        FameRankData.RankInfo rankInfo = StarUtilities.FameData.GetRankInfo(data.Rank());

        if(rankInfo != null)
        {
            if(rankIcon != null)
            {
                rankIcon.SetFameRank(rankInfo.letterRank);
            }

            // The fame value is truncated to an int and group-formatted. For example, 12345.6
            // becomes 12345 and is shown as "#12,345" in a culture that groups with commas.
            Safe.SetText(rankText, string.Format("#{0:n0}", (int)rankInfo.fameValue));
        }

        // does this player have a latest rap?
        bool hasLatestRap = data.GetLatestRapTitle() != string.Empty;
        string latestRapDescription = data.GetLatestRap();

        Safe.SetActive(aboutMeText, true);

        // An empty About Me or Motto falls back to a default prompt on the own profile. On another
        // player's profile it falls back to an "empty" string formatted with their name.
        if(!string.IsNullOrEmpty(data.AboutMe()))
        {
            Safe.SetText(aboutMeText, data.AboutMe());
        }
        else if(data.IsPlayer())
        {
            Safe.SetText(aboutMeText, gtVariableTable.GetString("beatbook_profile_aboutme_default"));
        }
        else
        {
            Safe.SetText(aboutMeText, string.Format(gtVariableTable.GetString("beatbook_profile_aboutme_empty"), data.Name()));
        }

        Safe.SetActive(mottoText, true);

        if(!string.IsNullOrEmpty(data.Motto()))
        {
            Safe.SetText(mottoText, data.Motto());
        }
        else if(data.IsPlayer())
        {
            Safe.SetText(mottoText, gtVariableTable.GetString("beatbook_profile_motto_default"));
        }
        else
        {
            Safe.SetText(mottoText, string.Format(gtVariableTable.GetString("beatbook_profile_motto_empty"), data.Name()));
        }

        Safe.SetActive(groupOnlineIndicator, data.IsOnline());
        Safe.SetActive(groupOfflineIndicator, !data.IsOnline());

        if(data.IsPlayer())
        {
            string songsKey = gtVariableTable.GetString("beatbook_profiletab_my_songs");
            Safe.SetText(groupSongsButtonUnselectedText, songsKey);
            Safe.SetText(groupSongsButtonSelectedText, songsKey);

            string infoKey = gtVariableTable.GetString("beatbook_profiletab_my_info");
            Safe.SetText(groupInfoButtonUnselectedText, infoKey);
            Safe.SetText(groupInfoButtonSelectedText, infoKey);

            Safe.SetActive(editMottoButton, true);
            Safe.SetActive(editAboutMeButton, true);

            Safe.SetActive(groupChangeName, true);
            Safe.SetInteractable(btnChangeName, true);
            UpdateFriendButtons();

	        // On the own profile, Send Message stays visible but is disabled, with its disabled
	        // visual state shown.
	        if(btnSendMessage != null)
	        {
	            btnSendMessage.interactable = false;
	            Safe.SetActive(btnStateDisabledSendMessage, true);
	            Safe.SetActive(btnStateNormalSendMessage, false);
	        }

            Safe.SetActive(btnAddFriend, false);
            Safe.SetActive(btnRemoveFriend, false);
            Safe.SetActive(btnSendMessage, true);
            Safe.SetActive(btnMyCribs, true);
            Safe.SetActive(btnChangeOutfit, true);

            Safe.SetActive(friendOptionsButtonDropdownGroup, false);

            Safe.SetActive(btnVisitCrib, false);
            Safe.SetActive(btnSendGift, false);

            Safe.SetActive(btnShare, hasLatestRap);
            Safe.SetActive(btnLike, false);

            if(manager != null)
            {
                // The own avatar is built at once from local customizations, choosing the guy or
                // girl transform by IsBoy.
                manager.BuildAvatar(StarPlayerInfo.Instance.m_PlayerCustomizations, data.IsBoy(), data.IsBoy() ? guyTransform : girlTransform);
            }
        }
        else //friend
        {
            string songsKey = gtVariableTable.GetString("beatbook_profiletab_their_songs");
            Safe.SetText(groupSongsButtonUnselectedText, songsKey);
            Safe.SetText(groupSongsButtonSelectedText, songsKey);

            string infoKey = gtVariableTable.GetString("beatbook_profiletab_their_info");
            Safe.SetText(groupInfoButtonUnselectedText, infoKey);
            Safe.SetText(groupInfoButtonSelectedText, infoKey);

            Safe.SetActive(editMottoButton, false);
            Safe.SetActive(editAboutMeButton, false);
            Safe.SetActive(groupChangeName, false);

            // Send Message is enabled only when the viewed player is already a friend.
            if (btnSendMessage != null)
            {
                if(StarPlayerInfo.Instance.IsFriendPlayerId(data.ZenmetorID()))
                {
                    btnSendMessage.interactable = true;
                    Safe.SetActive(btnStateNormalSendMessage, true);
                    Safe.SetActive(btnStateDisabledSendMessage, false);
                }
                else
                {
                    btnSendMessage.interactable = false;
                    Safe.SetActive(btnStateNormalSendMessage, false);
                    Safe.SetActive(btnStateDisabledSendMessage, true);
                }
            }

            UpdateFriendButtons();

            Safe.SetActive(friendOptionsButtonDropdownGroup, true);

            Safe.SetActive(btnSendMessage, true);
            Safe.SetActive(btnVisitCrib, true);
	        Safe.SetActive(btnSendGift, true);
            Safe.SetInteractable(btnSendGift, true);
            Safe.SetActive(btnLike, true);

            Safe.SetActive(btnMyCribs, false);
            Safe.SetActive(btnChangeOutfit, false);

            Safe.SetActive(btnShare, hasLatestRap);

            string latestRapUID = curDataProvider.GetLatestRapUID();

            // This overrides the earlier activation: Like stays hidden until the vote check
            // replies, and stays hidden if there is no latest rap UID. On success it is enabled
            // only if some album is still unvoted; on failure it is shown enabled.
            Safe.SetActive(btnLike, false);

            if(!string.IsNullOrEmpty(latestRapUID))
            {
                RestCheckVotes.Send(latestRapUID, (CheckVotesResponse success) =>
                {
                    bool alreadyLiked = success.unvotedAlbumIds.Count == 0;
                    
                    Safe.SetActive(btnLike, true);
                    Safe.SetInteractable(btnLike, !alreadyLiked);
                }
                , (Error failure) =>
                {
                    Safe.SetActive(btnLike, true);
                    Safe.SetInteractable(btnLike, true);
                }
                );
            }
            
            // The friend's clothes may still be loading, so the avatar is built by a polling
            // coroutine.
            StartCoroutine(DisplayFriendAvatar(data.ZenmetorID()));
        }
    }

    /// <summary>
    /// Blanks the texts, hides the action buttons, avatars and block/mute dropdown, and clears the
    /// cached crib list so a new profile never shows stale data.
    /// </summary>
    void ClearPlayerInfo()
    {
        curProfileZenmetorID = null;

        if(manager != null && manager.GetStarSocialUtil() != null)
        {
            manager.GetStarSocialUtil().ClearListOfCribsOwned();
        }

        Safe.SetText(name, string.Empty);
        Safe.SetText(zenmetorID, string.Empty);
        Safe.SetText(fansValue, string.Empty);
        Safe.SetText(streetCredValue, string.Empty);
        Safe.SetText(aboutMeText, string.Empty);
        Safe.SetText(mottoText, string.Empty);

        Safe.SetActive(btnAddFriend, false);
        Safe.SetActive(btnRemoveFriend, false);
        Safe.SetActive(btnSendMessage, false);
        Safe.SetActive(btnMyCribs, false);
        Safe.SetActive(btnChangeOutfit, false);
        Safe.SetActive(btnVisitCrib, false);
        Safe.SetActive(btnSendGift, false);

        Safe.SetActive(btnShare, false);

        Safe.SetActive(editMottoButton, false);
        Safe.SetActive(editAboutMeButton, false);

        Safe.SetActive(guyTransform, false);
        Safe.SetActive(girlTransform, false);

        Safe.SetActive(friendOptionsDropdownGroup, false);
    }

    /// <summary>
    /// Polls the clothing cache every 0.25 seconds until it returns customizations for this id. An
    /// empty id ends the coroutine at once.
    /// </summary>
    private IEnumerator DisplayFriendAvatar(string zenmetorID)
    {
        if(string.IsNullOrEmpty(zenmetorID))
        {
            yield break;
        }

        gtHashTable<StarPlayerInfo.Customization> customizations = StarClothingFindCurrentProcess.GetClothesFromZenmetorID(zenmetorID);

        while(customizations == null)
        {
            customizations = StarClothingFindCurrentProcess.GetClothesFromZenmetorID(zenmetorID);
            yield return new WaitForSeconds(0.25f);
        }

        // Uses curDataProvider at build time, which may differ from zenmetorID if another profile
        // was opened meanwhile.
        if(manager != null && curDataProvider != null)
        {
            manager.BuildAvatar(customizations, curDataProvider.IsBoy(), curDataProvider.IsBoy() ? guyTransform : girlTransform);
        }
    }

    public void OnSongsTabClicked()
    {
        OnSongsOrInfoTabButtonClicked(true, false);
    }

    public void OnInfoTabClicked()
    {
        OnSongsOrInfoTabButtonClicked(false, false);
    }

    /// <summary>
    /// Rebuilds the scroll list with TopPieces first. The info tab adds MyInfo under the content.
    /// The songs tab moves MyInfo back out, hides it and appends song entries. With no data
    /// provider yet, the songs list is forced empty.
    /// </summary>
    void OnSongsOrInfoTabButtonClicked(bool clickedSongsTab, bool clearTheList)
    {
        IsOnSongsTab = clickedSongsTab;

        Safe.SetActive(groupSongsButtonUnselected, !clickedSongsTab);
        Safe.SetActive(groupSongsButtonSelected, clickedSongsTab);
        Safe.SetActive(groupInfoButtonUnselected, clickedSongsTab);
        Safe.SetActive(groupInfoButtonSelected, !clickedSongsTab);

        if(scrollList != null && scrollList.content != null)
        {
            List<GameObject> gobs = new List<GameObject>();

            DestroyTransientScrollItems();
            
            if (TopPieces != null)
            {
                gobs.Add(TopPieces);
            }
            
            if (!clickedSongsTab)
            {
                if (MyInfo != null)
                {
                    MyInfo.transform.SetParent(scrollList.content);

                    gobs.Add(MyInfo);
                }
            }
            else
            {
                if(MyInfo != null)
                {
                    MyInfo.transform.SetParent(scrollList.content.parent);
                    MyInfo.SetActive(false);
                }

                if(curDataProvider == null)
                {
                    clearTheList = true;
                }

                BuildSongsMenuList(gobs, clearTheList);
            }

            scrollList.AddEntries(gobs);
        }
    }

    /// <summary>
    /// Destroys every content child except TopPieces and MyInfo. Unity defers Destroy to the end of
    /// the frame, so childCount and the indices stay stable during this loop.
    /// </summary>
    void DestroyTransientScrollItems()
    {
        for (int i = 0; i < scrollList.content.childCount; ++i)
        {
            Transform childTF = scrollList.content.GetChild(i);
            GameObject go = childTF.gameObject;
            if (go == TopPieces || go == MyInfo)
            {
                continue;
            }

            GameObject.Destroy(go);
        }
    }

    /// <summary>
    /// Appends entries in a fixed order. The order is a copy of MyRhymes (own profile, non-cleared
    /// list only), a copy of the active subheader, then the active songs. After those come a copy
    /// of the discography subheader and then the inactive songs. Pending image downloads are
    /// cancelled first.
    /// </summary>
    void BuildSongsMenuList(List<GameObject> gobs, bool clearTheList)
    {
        if(curDataProvider == null)
        {
            return;
        }

        ImageGroupDownloader.Instance.ClearCurrentDownloads();

        if (!clearTheList && curDataProvider.IsPlayer())
        {
            if (MyRhymes != null)
            {
                GameObject go = Instantiate(MyRhymes);

                gobs.Add(go);
            }
        }

        Transform noActiveRaps = null;

        if(SubHeaderActive != null)
        {
            GameObject go = Instantiate(SubHeaderActive);
            gobs.Add(go);
            // The "active_none" child of the new subheader is toggled on when no active song was
            // added, which includes a cleared list.
            noActiveRaps = go.transform.Find("active_none");
        }
        
        GameObject scrollEntryPrefab = Resources.Load<GameObject>("ui/UnsortedPrefabs/Beatbook/BeatbookSongScrollItem");

        if (SongsComponent != null && scrollEntryPrefab != null)
        {
            bool atLeastOneActive = false;

            if (!clearTheList)
            {
                for (int j = 0; j < SongsComponent.songDatas.Count; j++)
                {
                    BeatBookSongScrollItem.Data data = SongsComponent.songDatas[j];
                    // Every song entry is stamped with the profile's rank before its item is
                    // built.
                    data.AListRank = curDataProvider.Rank();

                    if (data.feed.actived)
                    {
                        GameObject go = Instantiate(scrollEntryPrefab);
                        // Records the entry's position in the list being built. For example, with
                        // TopPieces, the MyRhymes copy and the active subheader already added, the
                        // first active song gets 3.
                        data.ourScrollListSiblingIndex = gobs.Count;
                        go.GetComponent<BeatBookSongScrollItem>().SetData(data);
                        gobs.Add(go);

                        atLeastOneActive = true;
                    }
                }
            }

            Safe.SetActive(noActiveRaps, !atLeastOneActive);
        }

        if (SubHeaderDiscography != null)
        {
            GameObject go = Instantiate(SubHeaderDiscography);

            gobs.Add(go);
        }

        // The second pass takes the inactive entries from the same songDatas, so each entry lands
        // in exactly one of the two sections.
        if (SongsComponent != null && scrollEntryPrefab != null && !clearTheList)
        {
            for (int j = 0; j < SongsComponent.songDatas.Count; j++)
            {
                BeatBookSongScrollItem.Data data = SongsComponent.songDatas[j];

                if (!data.feed.actived)
                {
                    GameObject go = Instantiate(scrollEntryPrefab);
                    data.ourScrollListSiblingIndex = gobs.Count;
                    go.GetComponent<BeatBookSongScrollItem>().SetData(data);
                    gobs.Add(go);
                }
            }
        }
    }

    /// <summary>
    /// Opens the motto dialog, limits input to alphanumerics plus the message validator, and queues
    /// the EditMotto script trigger.
    /// </summary>
    public void OnEditMottoClicked()
    {
        Safe.SetActive(changeMottoDialog, true);

        if (changeMottoInput != null)
        {
            changeMottoInput.characterValidation = InputField.CharacterValidation.Alphanumeric;
            changeMottoInput.onValidateInput += new InputField.OnValidateInput(PrivateMessageInputManager.ValidateInput);

            if(ScriptManager.Instance != null)
            {
                ScriptManager.Instance.QueueScriptTrigger(ScriptManager.TriggerType.OnPhoneActions, MenuActions.EditMotto.ToString(), string.Empty);
            }
        }
    }

    /// <summary>
    /// Saves the motto on the player object, mirrors it into the label, and then closes the dialog,
    /// which fires the motto-exit trigger.
    /// </summary>
    public void SetMotto()
    {
        StarGameManager.Instance.m_Player.SetMotto(changeMottoInput.text);
        if (changeMottoInput != null)
            Safe.SetText(mottoText, changeMottoInput.text);

        CloseEditMotto();
    }

    public void CloseEditMotto()
    {
        Safe.SetActive(changeMottoDialog, false);

        if(ScriptManager.Instance != null)
        {
            ScriptManager.Instance.QueueScriptTrigger(ScriptManager.TriggerType.OnBeatbookMottoExit, null, string.Empty);
        }
    }

    /// <summary>
    /// Opens the name dialog prefilled with the current name, with OK disabled until the text
    /// changes. A first change shows the "first time" text instead of the currency group. The cost
    /// shown is read with 10 as its fallback and raised to at least 1.
    /// </summary>
    public void OnNameChangeClicked()
    {
        if (changeNameDialog != null && changeNameInput != null)
        {
            Safe.SetInteractable(changeNameOkButton, false);
            string playerName = StarPlayerInfo.Instance.m_CharacterFirstName;
            changeNameInput.text = playerName;

            if(StarPlayerInfo.Instance.m_hasChangedName)
            {
                Safe.SetActive(changeNameCurrencyGroup, true);
                Safe.SetActive(changeNameFirstTimeTextObject, false);
            }
            else
            {
                Safe.SetActive(changeNameCurrencyGroup, false);
                Safe.SetActive(changeNameFirstTimeTextObject, true);
            }

            changeNameDialog.SetActive(true);

            int changeUserNameCost = DesignVariables.GetValue<int>("ChangeUserNameCost", 10);

            if (changeUserNameCost < 1)
            {
                changeUserNameCost = 1;
            }

            Safe.SetText(changeNameCostText, changeUserNameCost.ToString());
        }
    }

    public void OnNameChangeCloseClicked()
    {
        Safe.SetActive(changeNameDialog, false);
    }

    /// <summary>
    /// Ignores empty names and the unchanged name. The first change is free: the cost becomes 0 and
    /// skips the currency check. Later changes use the configured cost, clamped to at least 1, for
    /// example 10 "prem". If that cost cannot be paid, a need-currency popup is opened instead.
    /// </summary>
    public void OnNameChangeOkClicked()
    {
        string newName = changeNameInput.text;

        if (string.IsNullOrEmpty(newName))
        {
            return;
        }

        if (newName == StarPlayerInfo.Instance.m_CharacterFirstName)
        {
            return;
        }

        int cost = DesignVariables.GetValue<int>("ChangeUserNameCost", 10);
        
        if (cost < 1)
        {
            cost = 1;
        }

        if (!StarPlayerInfo.Instance.m_hasChangedName)
        {
            cost = 0;
        }

        if(cost <= 0 || StarPlayerInfo.Instance.CheckCost(gtHelpers.Hash("prem"), cost, false))
        {
            string title = gtVariableTable.GetString("beatbook_profile_change_name_confirm_title");
            string body = gtVariableTable.GetString("beatbook_profile_change_name_confirm_body");

            if (!string.IsNullOrEmpty(body))
            {
                body = string.Format(body, cost);
            }

            pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialogDoubleButton(title, body, gtVariableTable.GetString("beatbook_profile_change_name_confirm_button"), gtVariableTable.GetString("beatbook_profile_change_name_cancel_button"),
            (object data) =>
            {
                // Inside the confirm callback, the currency is spent and the name applied only
                // after the player accepts; after that, later changes are charged.
                StarPlayerInfo.Instance.SpendCost(gtHelpers.Hash("prem"), cost, null);
                StarPlayerInfo.Instance.SetName(newName, string.Empty);
                
                Safe.SetText(name, newName);

                OnNameChangeCloseClicked();
                StarPlayerInfo.Instance.m_hasChangedName = true;
            },
            (object data) =>
            {
            }
            );
        }
        else if(pellaNo.Objects.gtStaticComponent<StarDialogManager>.Exists() && pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.m_NeedCurrencyPopup != null)
        {
            GameObject go = GameObject.Instantiate(pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.m_NeedCurrencyPopup.gameObject);
            StarNeedCurrencyPopup popup = go.GetComponent<StarNeedCurrencyPopup>();
            popup.SetupPopup(new ChatCostItem("prem", cost), cost);
            // The popup is parented two levels above this page, moved to the end of the sibling
            // order and reset to the identity transform.
            go.transform.SetParent(transform.parent.parent);
            go.transform.SetAsLastSibling();
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            go.transform.localRotation = Quaternion.identity;
        }
    }

    /// <summary>
    /// Plays the limit sound once the text reaches the field's character limit. OK is enabled only
    /// for non-empty text that differs from the current name.
    /// </summary>
    public void OnNameChangeValueChanged(string str)
    {
        if (str.Length >= changeNameInput.characterLimit)
        {
            StarSFXManager.TriggerSFX(sfxTriggerEvent.OnTextCharacterLimit);
        }

        Safe.SetInteractable(changeNameOkButton, !string.IsNullOrEmpty(changeNameInput.text) && changeNameInput.text != StarPlayerInfo.Instance.m_CharacterFirstName);
    }
    public void OnEditAboutMeClicked()
    {
        Safe.SetActive(changeAboutMeDialog, true);
        // Registers the dialog with the back-key stack so Back closes it; CloseEditAboutMe removes
        // it from the stack again.
        BackKeyManager.Instance.AddToStack(changeAboutMeDialog, () => { CloseEditAboutMe(); });
        if (changeAboutMeInput != null)
        {
            changeAboutMeInput.characterValidation = InputField.CharacterValidation.Alphanumeric;
            changeAboutMeInput.onValidateInput += new InputField.OnValidateInput(PrivateMessageInputManager.ValidateInput);

            if(ScriptManager.Instance != null)
            {
                ScriptManager.Instance.QueueScriptTrigger(ScriptManager.TriggerType.OnPhoneActions, MenuActions.EditAboutMe.ToString(), string.Empty);
            }
        }
    }

    void OnEditAboutMe(gtEvent pEvent)
    {
        OnEditAboutMeClicked();
    }

    void OnEditMotto(gtEvent pEvent)
    {
        OnEditMottoClicked();
    }

    /// <summary>
    /// Saves About Me on the player object, mirrors it into the label, and closes the dialog.
    /// </summary>
    public void SetAboutMe()
    {
        StarGameManager.Instance.m_Player.SetAboutMe(changeAboutMeInput.text);
        if(changeAboutMeInput != null)
            Safe.SetText(aboutMeText, changeAboutMeInput.text);
        CloseEditAboutMe();
    }

    public void CloseEditAboutMe()
    {
        BackKeyManager.Instance.RemoveFromStack(changeAboutMeDialog);
        Safe.SetActive(changeAboutMeDialog, false);

        if(ScriptManager.Instance != null)
        {
            ScriptManager.Instance.QueueScriptTrigger(ScriptManager.TriggerType.OnBeatbookAboutMeExit, null, string.Empty);
        }
    }

    /// <summary>
    /// Copies the motto input into the local field and label only; it does not call the player
    /// object as SetMotto does.
    /// </summary>
    public void HandleMottoChange(string text)
    {
        Safe.SetActive(changeMottoDialog, false);
        if (changeMottoInput != null)
        {
            motto = changeMottoInput.text;
            Safe.SetText(mottoText, changeMottoInput.text);
        }
    }

    /// <summary>
    /// Copies the About Me input into the local field and label only, and does not save it on the
    /// player object.
    /// </summary>
    public void HandleAboutMeChange(string text)
    {
        Safe.SetActive(changeAboutMeDialog, false);
        if (changeAboutMeInput != null)
        {
            aboutMe = changeAboutMeInput.text;
            Safe.SetText(aboutMeText, changeAboutMeInput.text);
        }
    }

    /// <summary>
    /// Sends the invite and disables the friend buttons at once. OnFriendInvited or
    /// OnFriendInvited_Fail re-enables them when the result arrives.
    /// </summary>
    public void ClickedAddFriend()
    {
        if (manager != null && manager.GetStarSocialUtil() != null)
        {
            manager.GetStarSocialUtil().AddFriend(curDataProvider.ZenmetorID(), curDataProvider.Name(), StarSocialUtil.FriendRequestSource.BeatbookPage, gameObject.transform.parent, true);
            friendButtonsAreInteractable = false;
            UpdateFriendButtons();
        }
    }

    /// <summary>
    /// Records the id of whichever profile is shown when the callback fires, so the sent marker
    /// appears for it.
    /// </summary>
    void OnFriendInvited()
    {
        sentFriendRequestHashSet.Add(curDataProvider.ZenmetorID());
        friendButtonsAreInteractable = true;
        UpdateFriendButtons();
    }

    void OnFriendInvited_Fail()
    {
        friendButtonsAreInteractable = true;
        UpdateFriendButtons();
    }

    /// <summary>
    /// The manager handles the removal; on success OnFriendRemoved drops the id from the sent set.
    /// </summary>
    public void ClickedRemoveFriend()
    {
        if (manager != null)
        {
            manager.RequestRemoveFriend(curDataProvider.ZenmetorID(), curDataProvider.Name());
        }
    }

    void OnFriendRemoved()
    {
        sentFriendRequestHashSet.Remove(curDataProvider.ZenmetorID());
        friendButtonsAreInteractable = true;
        UpdateFriendButtons();
    }

    void OnFriendRemoved_Fail()
    {
        friendButtonsAreInteractable = true;
        UpdateFriendButtons();
    }

    public void ClickedSendMessage()
    {
        if (manager != null && manager.GetStarSocialUtil() != null)
        {
            manager.GetStarSocialUtil().SendMessageToPlayer(curDataProvider.ZenmetorID(), null, manager, false);
        }
    }

    /// <summary>
    /// Opens the same crib list as Visit Crib, for curProfileZenmetorID, and shows the selected
    /// state of My Cribs.
    /// </summary>
    public void ClickedMyCribs()
    {
        ClickedVisitCrib();
        Safe.SetActive(btnStateSelectedMyCribs, true);
        Safe.SetActive(btnStateNormalMyCribs, false);
    }

    public void ClickedChangeOutfit()
    {
        if(gtGameManager.instance != null)
        {
            gtGameManager.instance.EventHandler.Raise(new gtEvent(BeatBookManager.BeatBookEvent.ShowClothingShop, null));
        }
    }

    /// <summary>
    /// Fills the crib list for the current profile. Then it moves cribsGroup under a canvas found
    /// beneath the manager and makes it the last sibling, so it draws above that canvas's other
    /// children.
    /// </summary>
    public void ClickedVisitCrib()
    {
        if (cribScrollList == null || manager == null)
        {
            return;
        }

        if (manager != null && manager.GetStarSocialUtil() != null)
        {
            manager.GetStarSocialUtil().PopulateCribsList(cribScrollList, curProfileZenmetorID, manager);
        }
        
        // reparent to an overlapping canvas
	    Canvas c = manager.transform.GetComponentInChildren<Canvas>();
	    if (c != null)
	    {
		    cribsGroup.transform.SetParent(c.transform);
		    cribsGroup.transform.SetAsLastSibling();
	    }

        Safe.SetActive(cribsGroup, true);
    }

    /// <summary>
    /// Refuses when no gifts remain and shows the daily maximum, with 5 as the fallback. Otherwise
    /// it blocks input during the wardrobe lookup; both callbacks remove the blocker. The gift menu
    /// opens only if owned clothes, base info and current clothes are all available; otherwise the
    /// method just returns.
    /// </summary>
    public void ClickedSendGift()
    {
        if(StarPlayerInfo.Instance.GetNumGiftsWeCanSend() <= 0)
        {
            string title = gtVariableTable.GetString("cant_send_any_more_gifts_title");
            string body = gtVariableTable.GetString("cant_send_any_more_gifts_body");

            if (!string.IsNullOrEmpty(body))
            {
                int maxGifts = DesignVariables.GetValue<int>("NumGiftsCanSendPerDay", 5);
                body = string.Format(body, maxGifts);
            }

            pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupOkayDialog(title, body);

            return;
        }

        if (manager != null && manager.GetStarSocialUtil() != null)
        {
            Safe.SetActive(BeatBookManager.Instance.fullBlocker, true);
            Safe.SetActive(userDataLoadingGroup, true);

            StarClothingFindCurrentProcess.FindAllClothing(curDataProvider.ZenmetorID(), (gtHashTable<List<StarPlayerInfo.Customization>> ownedClothes) =>
                {
                    Safe.SetActive(BeatBookManager.Instance.fullBlocker, false);
                    Safe.SetActive(userDataLoadingGroup, false);
                    
                    if(ownedClothes != null)
                    {
                        UserBaseInfo ubi = StarFindUserBaseInfoProcess.GetUserBaseInfo(curDataProvider.ZenmetorID());

                        if(ubi == null)
                        {
                            return;
                        }

                        gtHashTable<StarPlayerInfo.Customization> currentClothes = StarClothingFindCurrentProcess.GetClothesFromZenmetorID(curDataProvider.ZenmetorID());

                        if(currentClothes == null)
                        {
                            return;
                        }

                        StarSocialUtil.FriendGiftInfo info = new StarSocialUtil.FriendGiftInfo();
                        info.zenmetorID = curDataProvider.ZenmetorID();
                        info.userBaseInfo = ubi;
                        info.currentClothes = currentClothes;
                        info.ownedClothes = ownedClothes;
                        
                        manager.GetStarSocialUtil().DoSendGiftMenu(info);
                    }
                }, 
                () =>
                {
                    Safe.SetActive(BeatBookManager.Instance.fullBlocker, false);
                    Safe.SetActive(userDataLoadingGroup, false);
                });
        }
    }

    public void ClickedCloseCribRoomsList()
    {
        Safe.SetActive(cribsGroup, false);
        Safe.SetActive(btnStateSelectedMyCribs, false);
        Safe.SetActive(btnStateNormalMyCribs, true);
    }

    public void ClickedLike()
    {
        
    }

    /// <summary>
    /// Opens the block/mute dropdown and sets its buttons from the current block and mute state.
    /// </summary>
    public void ClickedBlockMuteDropdownButton()
    {
        if(friendOptionsDropdownGroup == null)
        {
            return;
        }

        friendOptionsDropdownGroup.SetActive(true);
        UpdateBlockedMutedButtons();
    }

    /// <summary>
    /// Each pair shows exactly one button: Block or Unblock, and Mute or Unmute, according to the
    /// player's current state.
    /// </summary>
    void UpdateBlockedMutedButtons()
    {
        bool isBlocked = StarPlayerInfo.Instance.IsBlockedPlayerId(curDataProvider.ZenmetorID());
        Safe.SetActive(blockButton, !isBlocked);
        Safe.SetActive(unblockButton, isBlocked);

        bool isMuted = StarChatManager.Instance.IsMuted(curDataProvider.ZenmetorID());
        Safe.SetActive(muteButton, !isMuted);
        Safe.SetActive(unmuteButton, isMuted);
    }

    /// <summary>
    /// Refreshes the dropdown only while the manager's current tab is "profile".
    /// </summary>
    void OnPlayerBlocked()
    {
        if(!manager.IsCurrentTab("profile"))
        {
            return;
        }

        UpdateBlockedMutedButtons();
    }

    public void ClickedBlock()
    {
        if (manager != null && manager.GetStarSocialUtil() != null)
        {
            manager.GetStarSocialUtil().BlockPlayer(curDataProvider.ZenmetorID(), curDataProvider.Name(), true);
        }
    }
    
    /// <summary>
    /// Asks for confirmation first. This handler takes the social util from StarGameManager rather
    /// than from the manager.
    /// </summary>
    public void ClickedUnblock()
    {
        StarSocialUtil socialUtil = StarGameManager.Instance.GetComponent<StarSocialUtil>();
        
        if (socialUtil != null)
        {
            string title = gtVariableTable.GetString("unblock_user_title");
            string body = gtVariableTable.GetString("unblock_user_body");

            pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialogDoubleButton(title, body, gtVariableTable.GetString("general_confirm"), gtVariableTable.GetString("general_cancel"),
            (object data) =>
            {
                socialUtil.UnblockPlayer(curDataProvider.ZenmetorID(), curDataProvider.Name());
                UpdateBlockedMutedButtons();
            },
            (object data) =>
            {
            }
            );
        }
    }

    /// <summary>
    /// Mute and unmute take effect at once through the chat manager; the dropdown is refreshed
    /// right after.
    /// </summary>
    public void ClickedMute()
    {
        StarChatManager.Instance.MutePlayer(curDataProvider.ZenmetorID(), true);
        UpdateBlockedMutedButtons();
    }

    public void ClickedUnmute()
    {
        StarChatManager.Instance.MutePlayer(curDataProvider.ZenmetorID(), false);
        UpdateBlockedMutedButtons();
    }

    public void ClickedBlockMuteBigCloseImage()
    {
        Safe.SetActive(friendOptionsDropdownGroup, false);
    }

    /// <summary>
    /// Closes whatever is showing the current song: the passed menu object for a real rap,
    /// otherwise the lyric video popup singleton. Then it opens the next song entry in direction
    /// dir, or stops if there is none.
    /// </summary>
    public void OnPlaySongPrevNextClicked(int scrollListIndex, GameObject menuObj, int dir)
    {
        // close the popup/menu
        if (scrollListIndex >= 0 && scrollListIndex < scrollList.content.childCount)
        {
            BeatBookSongScrollItem itemComponent = scrollList.content.GetChild(scrollListIndex).gameObject.GetComponent<BeatBookSongScrollItem>();
            if (itemComponent != null)
            {
                if (itemComponent.entryData.isRealRap)
                {
                    Destroy(menuObj);                    
                }
                else if (BeatbookLyricVideoPopup.Instance != null)
                {
                    Destroy(BeatbookLyricVideoPopup.Instance.gameObject);
                }
            }

        }

        int newIndex = GetNextSongScrollListIndex(scrollListIndex, dir);
        if (newIndex == -1)
        {
            return;
        }

        // now from the new index, trigger the proper link
        BeatBookSongScrollItem newSongItem = scrollList.content.GetChild(newIndex).gameObject.GetComponent<BeatBookSongScrollItem>();
        if (newSongItem == null)
        {
            return;
        }

        if (newSongItem.entryData.isRealRap)
        {
            newSongItem.OnListenRealRapClicked();
        }
        else
        {
            newSongItem.OnViewLyricVideo();
        }
    }

    /// <summary>
    /// Reports whether GetNextSongScrollListIndex finds a song entry in that direction.
    /// </summary>
    public bool GetEntryExistsInDirection(int currentIndex, int direction)
    {
        return GetNextSongScrollListIndex(currentIndex, direction) != -1;
    }
    /// <summary>
    /// Steps from currentIndex by dir and skips children without a song item, such as TopPieces and
    /// subheaders. For example, with children TopPieces, header, A, B, header, C, going from 3 with
    /// +1 gives 5, and going from 2 with -1 gives -1. An out-of-range or non-song start also gives
    /// -1.
    /// </summary>
    public int GetNextSongScrollListIndex(int currentIndex, int dir)
    {

        if (scrollList == null || scrollList.content == null)
        {
            return -1;
        }

        int currentIndex_ = currentIndex;
        if (currentIndex_ < 0 || currentIndex_ >= scrollList.content.childCount)
        {
            return -1;
        }

        BeatBookSongScrollItem curItemComponent = scrollList.content.GetChild(currentIndex_).gameObject.GetComponent<BeatBookSongScrollItem>();
        if (curItemComponent == null)
        {
            return -1;
        }

        Feed.FeedType curType = curItemComponent.entryData.feed.type;

        currentIndex_ += dir;
        while (currentIndex_ >= 0 && currentIndex_ < scrollList.content.childCount)
        {
            curItemComponent = scrollList.content.GetChild(currentIndex_).gameObject.GetComponent<BeatBookSongScrollItem>();

            if (curItemComponent != null)
            {
                return currentIndex_;
            }

            currentIndex_ += dir;
        }

        return -1;
    }
    /// <summary>
    /// Closes the beatbook, hands the most recent stored rap to the mixtape menu, and loads the
    /// Mixtape scene additively.
    /// </summary>
    public void ClickedRecordNewTextRap()
    {
        BeatBookManager.Instance.CloseBeatbook();
        StarMixtapeMenu.CurrentRap = StarPlayerInfo.Instance.GetMostRecentStoredRap();
        Application.LoadLevelAdditive("Mixtape");
    }

    /// <summary>
    /// Used when the page becomes active and when it is disabled, so action buttons and online
    /// indicators never linger from an earlier profile.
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
        Safe.SetActive(groupOnlineIndicator, false);
        Safe.SetActive(groupOfflineIndicator, false);

        Safe.SetActive(friendOptionsButtonDropdownGroup, false);
        Safe.SetActive(friendRequestSentObject, false);
    }
}
