/*
 * Runs the social overlay as one MonoBehaviour: it opens over the game, switches between the feed,
 * profile, people, inbox and messages pages, and keeps a back-button history. While enabled it
 * blocks input to the three named HUD canvases and to the player's movement and camera panning,
 * and OnDestroy restores them. Tab changes go through ShowTabWithSelectedPlayer or
 * ClickedTabButton, then SwitchTab, then SelectTab; SelectTab pushes the page being left onto
 * backButtonStack, which GoToPreviousPage pops. Tab buttons are wired to game events in Awake and
 * unwired in OnDestroy, and button handlers ignore clicks until Update has run twice since
 * OnEnable.
 */
using System.Collections;
using System.Collections.Generic;
using pellaNo;
using UnityEngine;
using UnityEngine.UI;
using pellaNo.Social;
using pellaNo.Collections;
using pellaNo.Manager;
using pellaNo.Objects;

public class BeatBookManager : MonoBehaviour 
{
	/// <summary>
	/// Page IDs that SwitchTab maps to tab objects; any other string makes SwitchTab return with
	/// nothing changed.
	/// </summary>
	public const string feedPageID = "feed";
	public const string profilePageID = "profile";
	public const string peoplePageID = "people";
	public const string inboxPageID = "inbox";
	public const string messagesPageID = "messages";
	/// <summary>
	/// Name of the game variable that Awake sets to 1 each time the manager wakes.
	/// </summary>
	public const string beatbookViewedVariableName = "beatbook_viewed";
	public const string subPage_NickisPicks_ID = "nickis_picks";
	

	/// <summary>
	/// Full cover shown in Awake and hidden by the first SelectTab or by ShowIntroAnim, so nothing
	/// shows before a page is chosen.
	/// </summary>
	public GameObject blackCoverAll;
	public Button backButton;

	public GameObject myChannelTab;
	public Button myChannelButton;

	public GameObject peopleTab;
	public Button peopleTabButton;

	public GameObject inboxTab;
	public Button inboxTabButton;

	public GameObject messagesTab;
	public Button messagesTabButton;

	public GameObject beatbookTab;
	public Button beatbookTabButton;


	public GameObject myChannelSelectedGroup;
	public GameObject myChannelUnselectedGroup;

	public GameObject peoplePageSelectedGroup;
	public GameObject peoplePageUnselectedGroup;

	public GameObject inboxSelectedGroup;
	public GameObject inboxUnselectedGroup;

	public GameObject feedSelectedGroup;
	public GameObject feedUnselectedGroup;

	public GameObject messagesSelectedGroup;
	public GameObject messagesUnselectedGroup;

	public StarDisplayCharacterSpawner displayCharacterSpawner;

	[SerializeField] BeatbookMyChannelPage myChannelPage;
	[SerializeField] BeatbookPeoplePage peoplePage;
	[SerializeField] BeatbookInboxPage inboxPage;
	[SerializeField] BeatbookMessagesPage messagesPage;
	[SerializeField] BeatbookFeed feedPage;
	[SerializeField] private Button closeButton;

	/// <summary>
	/// Each tab has a selected and an unselected group; SelectTab turns on the selected group for
	/// exactly one tab and the unselected group for the other four.
	/// </summary>
	private List<int> curPlayerCribsOwned;

	/// <summary>
	/// Events carried by gtEvent; in this class only HideBeatBook is raised, by CloseBeatbook.
	/// </summary>
	public enum BeatBookEvent
	{
		RequestBeatbook	=0,
		ShowBeatBook	=1,
		HideBeatBook	=2,
		ShowClothingShop = 3,
		ClosedClothingShop = 4,
		ShowProfile = 5,
		HandlePrivateMessages = 6,
	}

	/// <summary>
	/// Consumed by SelectTab's profile case and reset to true at the end of every SelectTab, so it
	/// applies only to the tab change that follows ShowTabWithSelectedPlayer setting it.
	/// </summary>
	private bool isGoingToViewLocalPlayerProfile = true;


	public GameObject[] turnOffOnAwake;

	/// <summary>
	/// Display avatars spawned lazily by GetCharacterController, one primary and one secondary per
	/// gender, then reused and reparented on later calls.
	/// </summary>
	private TelrotecDisplayCharacterController girlController;
	private TelrotecDisplayCharacterController guyController;

	private TelrotecDisplayCharacterController secondaryGirlController;
	private TelrotecDisplayCharacterController secondardyGuyController;

	private StarSocialUtil starSocialUtil;
	/// <summary>
	/// True while the profile page shows someone other than the local player; SwitchTab uses it to
	/// force the profile tab to reload even when it is already selected.
	/// </summary>
	private bool isShowingOtherPlayerProfile;
	/// <summary>
	/// Frames counted since OnEnable; click handlers return while it is below 2.
	/// </summary>
	private int updateCount;

	public void ShowIntroAnim()
	{
		Safe.SetActive(beatbookIntroAnimGroup, true);
		Safe.SetActive(blackCoverAll, false);
	}

	/// <summary>
	/// Request fields that mirror ShowTabWithSelectedPlayer's parameters (tab, zenmetor ID, feed
	/// ID, sub tab) plus a result callback and intro options.
	/// </summary>
	public class ShowBeatbookUserData
	{
		public string startingTab;
		public string selectedZenmetorID;
		public string selectedFeedID;
		public System.Action<bool> onResult;
		public bool showIntroAnim;
		public bool showRecentlyUploadedRapInfoDialog;
		public string subTab;
	}

	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so it is null whenever no manager is alive.
	/// </summary>
	public static BeatBookManager Instance { get; private set; }
	
	/// <summary>
	/// True between OnEnable and OnDisable.
	/// </summary>
	public static bool IsOpen { get; private set; }

    public GameObject beatbookIntroAnimGroup;
    public Animator beatbookIntroAnimAnimator;

	public BeatbookMyChannelPage MyChannelPage
	{
		get
		{
			return myChannelPage;
		}
	}

    /// <summary>
    /// Registers as the single Instance, hides the turnOffOnAwake objects, subscribes the five tab
    /// and button handlers to game events and clears ImageGroupDownloader. OnDestroy removes those
    /// same callbacks, so each AddCallback here needs a matching RemoveCallbacks there.
    /// </summary>
    void Awake()
	{
        Instance = this;

        if (turnOffOnAwake != null)
        {
            foreach (var ob in turnOffOnAwake)
            {
                if (ob != null)
                {
                    ob.SetActive(false);
                }
            }
        }

		pellaNo.gtVariableTable.SetValue(beatbookViewedVariableName, 1);
		pellaNo.Manager.gtGameManager.instance.EventHandler.AddCallback(pellaNo.ETutorial_Type.BeatbookCloseToggle, OnBeatbookCloseToggle);
		pellaNo.Manager.gtGameManager.instance.EventHandler.AddCallback(EBeatbookAction_Type.SetInteractableFriendsTab, OnInteractableFriendsTab);
		pellaNo.Manager.gtGameManager.instance.EventHandler.AddCallback(EBeatbookAction_Type.SetInteractableInboxTab, OnInteractableInboxTab);
		pellaNo.Manager.gtGameManager.instance.EventHandler.AddCallback(EBeatbookAction_Type.SetInteractableMessagesTab, OnInteractableMessageTab);
		pellaNo.Manager.gtGameManager.instance.EventHandler.AddCallback(EBeatbookAction_Type.SetInteractableTopBarButtons, OnInteractableTopBarButtons);
		// Reads the Button component from the beatbookTab object itself and makes it
		// non-interactable at startup.
		if (beatbookTab != null)
		{
			Button beatbookTabButton = beatbookTab.GetComponent<Button>();
			if (beatbookTabButton != null)
			{
				beatbookTabButton.interactable = false;
			}
		}
		Safe.SetActive(blackCoverAll, true);

		ImageGroupDownloader.Instance.Clear();
	}

	public void OnValidNameChangeMade()
	{
		if (myChannelPage != null)
		{
			myChannelPage.OnNameChangeOkClicked();
		}
	}

	/// <summary>
	/// Shows or hides the close button; the event's UserData must be a boxed bool or the cast
	/// throws.
	/// </summary>
	private void OnBeatbookCloseToggle(gtEvent pEvent) {
		var show = (bool)pEvent.UserData;
		closeButton.gameObject.SetActive(show);
	}

	/// <summary>
	/// Each of these handlers casts UserData to bool and uses Safe.SetInteractable, which is given
	/// buttons that may be unassigned.
	/// </summary>
	private void OnInteractableFriendsTab(gtEvent pEvent)
	{
		bool interactable = (bool)pEvent.UserData;
		Safe.SetInteractable(peopleTabButton, interactable);
	}

	private void OnInteractableInboxTab(gtEvent pEvent)
	{
		bool interactable = (bool)pEvent.UserData;
		Safe.SetInteractable(inboxTabButton, interactable);
	}

	private void OnInteractableMessageTab(gtEvent pEvent)
	{
		bool interactable = (bool)pEvent.UserData;
		Safe.SetInteractable(messagesTabButton, interactable);
	}

	/// <summary>
	/// Applies one interactable value to every top-bar button at once, including close and back.
	/// </summary>
	private void OnInteractableTopBarButtons(gtEvent pEvent)
	{
		bool interactable = (bool)pEvent.UserData;
		Safe.SetInteractable(closeButton, interactable);
		Safe.SetInteractable(peopleTabButton, interactable);
		Safe.SetInteractable(inboxTabButton, interactable);
		Safe.SetInteractable(messagesTabButton, interactable);
		Safe.SetInteractable(backButton, interactable);
		Safe.SetInteractable(myChannelButton, interactable);
		Safe.SetInteractable(beatbookTabButton, interactable);
	}

	/// <summary>
	/// Announces the overlay as open and moves this object to the last sibling so it draws over its
	/// siblings. It then blocks player movement and panning and registers a back-key handler.
	/// </summary>
	void Start()
	{
		pellaNo.Manager.gtGameManager.instance.EventHandler.RaiseEvent(pellaNo.EOverlayMenu.Opened);
		transform.SetAsLastSibling();

		if (StarGameManager.Instance != null)
		{
			starSocialUtil = StarGameManager.Instance.GetComponent<StarSocialUtil>();
		}

		EnablePlayerMovementAndCameraPanning(false);

		
		// The back key marks BackKeyOnBeatBook and then fires the close button's listeners as if
		// it had been tapped; OnCloseBeatbookClicked reads that flag to tell a back-key close from
		// a tap.
		BackKeyManager.Instance.AddToStack(gameObject, delegate()
		{
			BackKeyManager.Instance.BackKeyOnBeatBook = true;
			transform.Find("Canvas/btn_beatbook_close").GetComponent<StarButton>().onClick.Invoke();
		});

	}

    /// <summary>
    /// Pass true to restore and false to block. Movement uses the Beatbook flag for both enable and
    /// disable, and panning is set on the first StarIsoPanner of the main camera only. Every lookup
    /// is null-checked, so a missing player or camera skips that half without error.
    /// </summary>
    private void EnablePlayerMovementAndCameraPanning(bool b)
    {
        // disable/enable player control
        if (ScriptManager.Instance != null)
        {
            var playerGO = ScriptManager.Instance.GetCharacterForScript(null, "player_avatar");
            if (playerGO != null)
            {
                PlayerCharacterController controller = playerGO.GetComponentInChildren<PlayerCharacterController>();
                if (controller != null)
                {
					if (b)
					{
						controller.EnableMovement(BaseCharacterController.MovementDisableFlag.Beatbook);
					}
					else
					{
						controller.DisableMovement(BaseCharacterController.MovementDisableFlag.Beatbook);
					}
                }
            }
        }

        // disable/enable camera player panning
        if (Camera.main != null)
        {
            var cameraObj = Camera.main.gameObject;
            if (cameraObj != null)
            {
                var panners = cameraObj.GetComponents<StarIsoPanner>();
                if (panners.Length > 0)
                {
                    panners[0].IsPlayerPanningDisabled = !b;
                }
            }
        }
    }

	/// <summary>
	/// Turns the GraphicRaycaster on or off only on the canvases named Hud Canvas, Doober Canvas or
	/// UI Canvas, so their buttons cannot be clicked through the overlay while it is enabled.
	/// </summary>
	private void EnableRayCasters(bool b)
	{
		// disable ray casters from scene
		var raycasts = FindObjectsOfType<GraphicRaycaster>();
		foreach (var r in raycasts)
		{
			if ( (r.gameObject.name == "Hud Canvas") || (r.gameObject.name == "Doober Canvas")||(r.gameObject.name == "UI Canvas"))
			{
				r.enabled = b;
			}
		}
	}

	void OnDisable()
	{
		EnableRayCasters(true);
		IsOpen = false;
	}

	/// <summary>
	/// Resetting updateCount here makes the two-frame click guard apply again each time the object
	/// is re-enabled.
	/// </summary>
	void OnEnable()
	{
		IsOpen = true;
		EnableRayCasters(false);
		updateCount = 0;
	}

	/// <summary>
	/// Undoes Awake and Start: announces the overlay closed, removes every event callback, restores
	/// raycasters, movement and panning, and clears Instance.
	/// </summary>
	void OnDestroy()
	{
		ImageGroupDownloader.Instance.Clear();
		pellaNo.Manager.gtGameManager.instance.EventHandler.RaiseEvent(pellaNo.EOverlayMenu.Closed);
		pellaNo.Manager.gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.ETutorial_Type.BeatbookCloseToggle, OnBeatbookCloseToggle);

		EnableRayCasters(true);
		EnablePlayerMovementAndCameraPanning(true);
		pellaNo.Manager.gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EBeatbookAction_Type.SetInteractableFriendsTab, OnInteractableFriendsTab);
		pellaNo.Manager.gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EBeatbookAction_Type.SetInteractableInboxTab, OnInteractableInboxTab);
		pellaNo.Manager.gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EBeatbookAction_Type.SetInteractableMessagesTab, OnInteractableMessageTab);
		pellaNo.Manager.gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EBeatbookAction_Type.SetInteractableTopBarButtons, OnInteractableTopBarButtons);
		Instance = null;
		BackKeyManager.Instance.BackKeyOnBeatBook = false;
	}

	void Update()
	{
		updateCount++;

		// Hides the intro animation group once animator layer 0 reaches a state named Done.
		if (beatbookIntroAnimGroup != null && beatbookIntroAnimGroup.activeInHierarchy && beatbookIntroAnimAnimator != null)
        {
            if (beatbookIntroAnimAnimator.GetCurrentAnimatorStateInfo(0).IsName("Done"))
            {
                beatbookIntroAnimGroup.SetActive(false);
            }
        }
	}

	/// <summary>
	/// Returns false for every ID until the first SwitchTab sets curTabID.
	/// </summary>
	public bool IsCurrentTab(string tabID)
	{
		return curTabID == tabID;
	}

	/// <summary>
	/// One entry of backButtonStack: the tab to return to and the player it showed, null when none.
	/// </summary>
	public class BackButtonData
	{
		public string previousTab;
		public string previousSelectedZenmetorID;
	}

	public StarSocialUtil GetStarSocialUtil()
	{
		return starSocialUtil;
	}


	/// <summary>
	/// A back-key close during a tutorial shows the exit prompt instead of closing when the close
	/// button is neither tutorial-exempt nor in the selectable list. In that case the flag is
	/// cleared and the method returns.
	/// </summary>
	public void OnCloseBeatbookClicked()
	{
		StarButton closeButtonScript = closeButton.GetComponent<StarButton>();
		if( BackKeyManager.Instance.BackKeyOnBeatBook
			&& StarButton.TutorialActive 
			&& !closeButtonScript.IsIgnoreTutorial() 
			&& !closeButtonScript.ButtonIsInSelectableList2() )
		{
			BackKeyManager.Instance.BackKeyOnBeatBook = false;
			BackKeyManager.Instance.PromptExit();
			return;
		}

		// Ignores the close during the first two frames after enabling.
		if (updateCount < 2)
		{
			return;
		}


		// In the RealRaps scene, closing also loads the previous location: the current project
		// becomes the next one, and the saved script priority is restored only when neither a
		// quick-chat nor a crib-chat exit location is set.
		if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "RealRaps")
        {
            TelrotecProjectManager.Instance.NextCurrentProject = TelrotecProjectManager.Instance.GetCurrentProject();

            if (string.IsNullOrEmpty(StarGameManager.Instance.GetQuickChatExitLocation()) && string.IsNullOrEmpty(StarGameManager.Instance.GetVisitCribChatExitLocation()))
            {
                ScriptManager.Instance.Priority = StarGameManager.Instance.GetLastRunningScriptPriority();
            }
            
            TransitionSceneLoader.LoadScene(StarGameManager.Instance.GetPreviousLocation());
        }
		CloseBeatbook();
	}

	/// <summary>
	/// Queues the CloseBeatbook phone-action script trigger and raises HideBeatBook only when the
	/// game manager exists. The back-key entry is removed in every case.
	/// </summary>
	public void CloseBeatbook()
	{         
		if (gtGameManager.instance != null)
		{
			if (ScriptManager.Instance != null)
			{
				ScriptManager.Instance.QueueScriptTrigger(ScriptManager.TriggerType.OnPhoneActions, MainMenu.MenuActions.CloseBeatbook.ToString());
			}

			gtGameManager.instance.EventHandler.Raise(new gtEvent(BeatBookEvent.HideBeatBook));
		}
		BackKeyManager.Instance.RemoveFromStack(gameObject);
	}

	/// <summary>
	/// Tab-button entry point: after the two-frame guard it switches with fromTabClick true and no
	/// player ID.
	/// </summary>
	public void ClickedTabButton(string whichTab)
	{
		if (updateCount < 2)
		{
			return;
		}


		SwitchTab(whichTab, true, null, true);
	}

	/// <summary>
	/// Maps the page ID to its tab object and stores it as curTabID before SelectTab runs, so
	/// curTabID changes even when SelectTab returns early for an already-selected tab. The profile
	/// tab is forced to reload while another player's profile is shown, for example to return from
	/// a friend's profile to your own.
	/// </summary>
	private void SwitchTab(string whichTab, bool fromClick = false, string zenmetorID = null, bool fromTabClick = false, string subTab = null)
	{
		GameObject tabToSelect = null;

		switch (whichTab)
		{
			case profilePageID:
				tabToSelect = myChannelTab;
				break;
			case peoplePageID:
				tabToSelect = peopleTab;
				break;
			case inboxPageID:
				tabToSelect = inboxTab;
				break;
			case messagesPageID:
				tabToSelect = messagesTab;
				break;

			case feedPageID:
				tabToSelect = beatbookTab;
				break;
			default:
				return;
		}

		bool forceProfilePage = false;
		if (isShowingOtherPlayerProfile && whichTab == profilePageID )
		{
			forceProfilePage = true;
		}
		curTabID = whichTab;
		SelectTab(tabToSelect, whichTab, forceProfilePage, zenmetorID, fromTabClick, subTab);
	}

	private GameObject selectedTab;
	private string curTabID;

	/// <summary>
	/// Hides the previous tab, shows the new one, sets the selected and unselected groups, notifies
	/// the profile or feed page and records history. Selecting the current tab again does nothing
	/// unless forceProfilePage is set, except that a tab click on messages forwards
	/// ClickedOnMessagesTabWhileOpen.
	/// </summary>
	public void SelectTab(GameObject tabToSelect, string whichTab, bool forceProfilePage = false, string zenmetorID = null, bool fromTabClick = false, string subTab = null)
	{
		Safe.SetActive(blackCoverAll, false);
		
		if (selectedTab == tabToSelect && !forceProfilePage)
		{

			if (fromTabClick && selectedTab == messagesTab && messagesPage != null)
			{
				messagesPage.ClickedOnMessagesTabWhileOpen();
			}
			return;
		}

		curTabID = whichTab;

		Safe.SetActive(selectedTab, false);

		if (forceProfilePage)
		{
			// A null zenmetorID here is passed to the page unchanged.
			myChannelPage.SetZenmetorIDOfPlayerToView(zenmetorID);
		}

		selectedTab = tabToSelect;

		Safe.SetActive(selectedTab, true);

		switch (whichTab)
		{
			case profilePageID:
				Safe.SetActive(myChannelSelectedGroup, true);
				Safe.SetActive(myChannelUnselectedGroup, false);

				Safe.SetActive(peoplePageSelectedGroup, false);
				Safe.SetActive(peoplePageUnselectedGroup, true);

				Safe.SetActive(inboxSelectedGroup, false);
				Safe.SetActive(inboxUnselectedGroup, true);

				Safe.SetActive(feedSelectedGroup, false);
				Safe.SetActive(feedUnselectedGroup, true);

				Safe.SetActive(messagesSelectedGroup, false);
				Safe.SetActive(messagesUnselectedGroup, true);

				// When arriving from ShowTabWithSelectedPlayer for another player, the My Channel
				// button stays unselected because the page shows someone else.
				if (!isGoingToViewLocalPlayerProfile)
				{
					Safe.SetActive(myChannelSelectedGroup, false);
					Safe.SetActive(myChannelUnselectedGroup, true);
					isShowingOtherPlayerProfile = true;
				}
				else
				{
					isShowingOtherPlayerProfile = false;
				}
				myChannelPage.OnBecomeActive();
				break;

			case peoplePageID:
				Safe.SetActive(myChannelSelectedGroup, false);
				Safe.SetActive(myChannelUnselectedGroup, true);

				Safe.SetActive(peoplePageSelectedGroup, true);
				Safe.SetActive(peoplePageUnselectedGroup, false);

				Safe.SetActive(inboxSelectedGroup, false);
				Safe.SetActive(inboxUnselectedGroup, true);

				Safe.SetActive(feedSelectedGroup, false);
				Safe.SetActive(feedUnselectedGroup, true);

				Safe.SetActive(messagesSelectedGroup, false);
				Safe.SetActive(messagesUnselectedGroup, true);


				break;

			case inboxPageID:
				Safe.SetActive(myChannelSelectedGroup, false);
				Safe.SetActive(myChannelUnselectedGroup, true);

				Safe.SetActive(peoplePageSelectedGroup, false);
				Safe.SetActive(peoplePageUnselectedGroup, true);

				Safe.SetActive(inboxSelectedGroup, true);
				Safe.SetActive(inboxUnselectedGroup, false);

				Safe.SetActive(feedSelectedGroup, false);
				Safe.SetActive(feedUnselectedGroup, true);

				Safe.SetActive(messagesSelectedGroup, false);
				Safe.SetActive(messagesUnselectedGroup, true);

				break;

			case messagesPageID:
				Safe.SetActive(myChannelSelectedGroup, false);
				Safe.SetActive(myChannelUnselectedGroup, true);

				Safe.SetActive(peoplePageSelectedGroup, false);
				Safe.SetActive(peoplePageUnselectedGroup, true);

				Safe.SetActive(inboxSelectedGroup, false);
				Safe.SetActive(inboxUnselectedGroup, true);

				Safe.SetActive(feedSelectedGroup, false);
				Safe.SetActive(feedUnselectedGroup, true);

				Safe.SetActive(messagesSelectedGroup, true);
				Safe.SetActive(messagesUnselectedGroup, false);
				break;

			case feedPageID:
				Safe.SetActive(myChannelSelectedGroup, false);
				Safe.SetActive(myChannelUnselectedGroup, true);

				Safe.SetActive(peoplePageSelectedGroup, false);
				Safe.SetActive(peoplePageUnselectedGroup, true);

				Safe.SetActive(inboxSelectedGroup, false);
				Safe.SetActive(inboxUnselectedGroup, true);

				Safe.SetActive(feedSelectedGroup, true);
				Safe.SetActive(feedUnselectedGroup, false);

				Safe.SetActive(messagesSelectedGroup, false);
				Safe.SetActive(messagesUnselectedGroup, true);

				feedPage.OnBecomeActive(subTab);
				break;

		}
		// Reset so a later plain tab click opens the local player's own profile.
		isGoingToViewLocalPlayerProfile = true;

		
		// The page being left is pushed onto the history unless this change comes from the back
		// button, so going back never adds entries. For example, feed, then people, then profile X
		// leaves the stack holding feed and people, with profile and X in previousTab.
		if (!backButtonInUse && !string.IsNullOrEmpty(previousTab))
		{
			string usePreviousZenmetorID = previousZenmetorID;
			
			// Leaving messages while in a private chat stores the chat partner's ID, so Back
			// reopens that conversation rather than the list.
			if( previousTab == BeatBookManager.messagesPageID && messagesPage != null && messagesPage.IsInMessagingState() && !string.IsNullOrEmpty(messagesPage.GetCurPMZenmetorID()) )
			{
				usePreviousZenmetorID = messagesPage.GetCurPMZenmetorID();
			}

			AddToBackButtonHistory(previousTab, usePreviousZenmetorID);
		}

		previousTab = whichTab;
		previousZenmetorID = zenmetorID;
	}


	/// <summary>
	/// The tab and player shown now, held until the next SelectTab pushes them as history.
	/// </summary>
	private string previousTab;
	private string previousZenmetorID;
	/// <summary>
	/// Set only for the duration of GoToPreviousPage so SelectTab skips pushing history.
	/// </summary>
	private bool backButtonInUse;

	public void AddToBackButtonHistory(string whichTab, string zenmetorID)
	{
		BackButtonData newData = new BackButtonData();
		newData.previousTab = whichTab;
		newData.previousSelectedZenmetorID = zenmetorID;

		backButtonStack.Push(newData);
	}


	private Stack<BackButtonData> backButtonStack = new Stack<BackButtonData>();
	
	/// <summary>
	/// After the two-frame guard, goes back one page; an empty history does nothing.
	/// </summary>
	public void BackButtonClicked()
	{
		if (updateCount < 2)
		{
			return;
		}


		GoToPreviousPage();
	}

	/// <summary>
	/// Pops one entry and replays it through ShowTabWithSelectedPlayer with fromBackButton true. An
	/// entry for another player's profile sets isShowingOtherPlayerProfile first so SwitchTab
	/// forces the profile page to reload.
	/// </summary>
	private void GoToPreviousPage()
	{
		if (backButtonStack.Count == 0)
		{
			return;
		}

		BackButtonData data = backButtonStack.Pop();
		if (data != null)
		{
			backButtonInUse = true;
			if( data.previousTab == profilePageID && data.previousSelectedZenmetorID != null && data.previousSelectedZenmetorID != NetworkUserProxy.Instance.ZenmetorId )
			{
				isShowingOtherPlayerProfile = true;	
			}
			ShowTabWithSelectedPlayer(data.previousTab, data.previousSelectedZenmetorID, false, true);
			backButtonInUse = false;
		}
	}

	private bool wasPlayerMovementEnabled = false;

	/// <summary>
	/// Prepares the target page for a player, then switches tab. For profile, the page gets the ID
	/// and feed ID, and a null, empty or local-player ID counts as the local profile. For messages,
	/// a private chat starts with the player.
	/// </summary>
	public void ShowTabWithSelectedPlayer(string tabName, string zenmetorID, bool updatePageState = false, bool fromBackButton = false, string selectedFeedId = null, string subTab = null)
	{
		isGoingToViewLocalPlayerProfile = false;

		switch (tabName)
		{
			case BeatBookManager.profilePageID:
				if (myChannelTab != null)
				{
					myChannelPage.SetZenmetorIDOfPlayerToView(zenmetorID, selectedFeedId);
					isGoingToViewLocalPlayerProfile = zenmetorID == NetworkUserProxy.Instance.ZenmetorId || string.IsNullOrEmpty(zenmetorID);
					isShowingOtherPlayerProfile = !isGoingToViewLocalPlayerProfile;
				}
				break;

			case BeatBookManager.messagesPageID:
				if (messagesPage != null)
				{
					// Going back within messages changes only the page's inner state: a stored ID
					// reopens that chat, none shows the list. It returns without SwitchTab, so
					// history and curTabID are not updated.
					if (fromBackButton && curTabID == BeatBookManager.messagesPageID)
					{
						if (!string.IsNullOrEmpty(zenmetorID) )
						{
							messagesPage.StartPMWithPlayer(zenmetorID, true, fromBackButton);
						}
						else
						{
							messagesPage.SwitchToMessagesListFromPrivateMessaging();
						}
						return;
					}

					messagesPage.StartPMWithPlayer(zenmetorID, updatePageState);
				}
				break;
		}

		SwitchTab(tabName, false, zenmetorID, false, subTab);
	}

	public void SelectBeatbookPerson(BeatbookPeopleScrollItem.Data selectedData)
	{
		if (peoplePage == null)
		{
			return;
		}

		peoplePage.SelectBeatbookPerson(selectedData);
	}

	public void SelectPrivateMessageFriend(BeatBookPMFriendsScrollItem.Data selectedData)
	{
		if (messagesPage == null)
		{
			return;
		}
		messagesPage.SelectFriend(selectedData);
	}

	public void StartPMWithPlayer(BeatBookPMFriendsScrollItem.Data selectedData, bool updatePageState = false)
	{
		if (messagesPage == null || selectedData == null)
		{
			return;
		}
		messagesPage.StartPMWithPlayer(selectedData.zenmetorID, updatePageState, false);
	}

	/// <summary>
	/// Fetches or spawns the avatar under parentTransform, activates that parent, shows the front
	/// and applies the customizations. It stops quietly when no controller or front spine is
	/// available.
	/// </summary>
	public void BuildAvatar(gtHashTable<StarPlayerInfo.Customization> customizations, bool isBoy, Transform parentTransform, bool faceOtherDirection = false, bool forceSecondaryController = false)
	{
		var character = GetCharacterController(isBoy, parentTransform, faceOtherDirection, forceSecondaryController);
		if ( character == null )
		{
			return;
		}
		if (character.GetFrontSpine() == null)
		{
			return;
		}

		Safe.SetActive(character.transform.parent, true);
		character.ShowFront();
		character.GetFrontSpine().UpdateCustomizations(customizations, true, true);
	}
	
	/// <summary>
	/// Returns null when the spawner or parent is missing. Otherwise it reuses or lazily spawns one
	/// of four controllers and moves it under parentTransform, so building a second avatar of the
	/// same gender without forceSecondaryController takes the first one away from its old parent.
	/// </summary>
	private TelrotecDisplayCharacterController GetCharacterController(bool isBoy, Transform parentTransform, bool faceOtherDirection = false, bool forceSecondaryController = false)
	{
		if (displayCharacterSpawner == null || parentTransform == null)
		{
			return null;
		}

		float charY = 0;
		RectTransform parentRect = parentTransform as RectTransform;
		if (parentRect != null)
		{
			// Height of the parent rect, later used as the avatar's anchored Y; for a parent of
			// size 300 by 400 the avatar ends at (0, 400).
			charY = parentRect.sizeDelta.y;
		}

		TelrotecDisplayCharacterController controller;
		if (isBoy)
		{
			controller = null;
			if (forceSecondaryController)
			{
				// Secondary avatars are spawned with the beatbook tag and turned 180 degrees once
				// at spawn; later calls do not change their rotation.
				if (secondardyGuyController == null)
				{
					secondardyGuyController = displayCharacterSpawner.Spawn(StarDisplayCharacterSpawner.SpawnableCharacters.Guy, "beatbook");
					secondardyGuyController.gameObject.transform.Rotate(new Vector3(0, 180, 0));
				}
				controller = secondardyGuyController;
			}
			else
			{
				if (guyController == null)
				{
					guyController = displayCharacterSpawner.Spawn(StarDisplayCharacterSpawner.SpawnableCharacters.Guy);
				}
				controller = guyController;
				// Primary avatars get their facing reset on every call, so faceOtherDirection from
				// an earlier call does not carry over.
				if (faceOtherDirection)
				{
					controller.gameObject.transform.localRotation = Quaternion.Euler(0, 180, 0);
				}
				else
				{
					controller.gameObject.transform.localRotation = Quaternion.Euler(0, 0, 0);
				}

			}

			parentTransform.gameObject.SetActive(true);
			// Local scale and position are reset after reparenting so the avatar sits at the
			// parent's origin at unit scale before the anchored Y is applied.
			controller.transform.SetParent(parentTransform);
			controller.transform.localScale = new Vector3(1, 1, 1);
			controller.transform.localPosition = Vector3.zero;

			RectTransform charRectTransform = controller.transform as RectTransform;
			if (charRectTransform != null)
			{
				charRectTransform.anchoredPosition = new Vector2(0, charY);
			}

		}
		else
		{
			controller = null;
			if (forceSecondaryController)
			{
				if (secondaryGirlController == null)
				{
					secondaryGirlController = displayCharacterSpawner.Spawn(StarDisplayCharacterSpawner.SpawnableCharacters.Girl, "beatbook");
					secondaryGirlController.gameObject.transform.Rotate(new Vector3(0, 180, 0));
				}
				controller = secondaryGirlController;
			}
			else
			{
				if (girlController == null)
				{
					girlController = displayCharacterSpawner.Spawn(StarDisplayCharacterSpawner.SpawnableCharacters.Girl);
				}
				controller = girlController;
				if (faceOtherDirection)
				{
					controller.gameObject.transform.localRotation = Quaternion.Euler(0, 180, 0);
				}
				else
				{
					controller.gameObject.transform.localRotation = Quaternion.Euler(0, 0, 0);
				}

			}
			parentTransform.gameObject.SetActive(true);
			controller.transform.SetParent(parentTransform);
			controller.transform.localScale = new Vector3(1, 1, 1);
			controller.transform.localPosition = Vector3.zero;

			RectTransform charRectTransform = controller.transform as RectTransform;
			if (charRectTransform != null)
			{
				charRectTransform.anchoredPosition = new Vector2(0, charY);
			}

		}
		return controller;
	}

	/// <summary>
	/// The three Clicked actions below are forwarded to the people or profile page according to
	/// curTabID; on other tabs they do nothing.
	/// </summary>
	public void ClickedRemoveFriend()
	{
		if (curTabID == peoplePageID)
		{
			if (peoplePage != null)
			{
				peoplePage.ClickedRemoveFriend();
			}
		}
		else if (curTabID == profilePageID)
		{
			if (myChannelPage != null)
			{
				myChannelPage.ClickedRemoveFriend();
			}
		}
	}
	
	/// <summary>
	/// Forwards to StarSocialUtil with the parent of the current tab, or null before any tab has
	/// been shown; it does nothing if Start found no StarSocialUtil.
	/// </summary>
	public void RequestRemoveFriend(string zenmetorID, string name)
	{
		if (starSocialUtil != null)
		{
			starSocialUtil.RemoveFriend(zenmetorID, name, selectedTab != null ? selectedTab.transform.parent : null, true);
		}
	}

	public void ClickedSendMessage()
	{
		if (curTabID == peoplePageID)
		{
			if (peoplePage != null)
			{
				peoplePage.ClickedSendMessage();
			}
		}
		else if (curTabID == profilePageID)
		{
			if (myChannelPage != null)
			{
				myChannelPage.ClickedSendMessage();
			}
		}
	}

	public void ClickedVisitCribs()
	{
		if (curTabID == peoplePageID)
		{
			if (peoplePage != null)
			{
				peoplePage.ClickedVisitCrib();
			}
		}
		else if (curTabID == profilePageID)
		{
			if (myChannelPage != null)
			{
				myChannelPage.ClickedVisitCrib();
			}
		}
	}

	/// <summary>
	/// A matched friend: the zenmetor ID found for a Facebook user, paired with that user's name.
	/// </summary>
	public class FriendInfo
	{
		public string zenmetorID;
		public string socialName;

		public FriendInfo(string zenmetorID, string socialName)
		{
			this.zenmetorID = zenmetorID;
			this.socialName = socialName;
		}
	}

	/// <summary>
	/// Holds only the latest caller; a second request made before the first finishes replaces the
	/// callback, and both results go to the newer one.
	/// </summary>
	private System.Action<List<FriendInfo>> fbFriendsCallback;

	/// <summary>
	/// Starts the fetch from StarGameManager; the result arrives later through FetchFriendsCallback
	/// and WaitForFacebookZenmetorIDs.
	/// </summary>
	public void GetFacebookFriendsZenmetorIDs(System.Action<List<FriendInfo>> callback)
	{
		fbFriendsCallback = callback;

		StarGameManager.Instance.FetchFacebookFriends(new gtFacebook.FriendResponse(FetchFriendsCallback));
	}

	private void FetchFriendsCallback(List<gtFacebook.SFacebookUser> facebookUsers)
	{
		// A null or empty friend list reports null, not an empty list, and starts no coroutine.
		if (facebookUsers == null || facebookUsers.Count == 0 )
		{
			if (fbFriendsCallback != null)
			{
				fbFriendsCallback(null);
			}
			return;
		}

		StartCoroutine(WaitForFacebookZenmetorIDs(facebookUsers));
	}

	/// <summary>
	/// Polls once per frame until StarFindIDProcess is done, then maps each Facebook user to a
	/// zenmetor ID and skips users with none. For example, three friends with one unmatched report
	/// a list of two, and a list where none match reports an empty list.
	/// </summary>
	private IEnumerator WaitForFacebookZenmetorIDs(List<gtFacebook.SFacebookUser> facebookUsers)
	{
		while (StarFindIDProcess.ProcessStatus != StarFindIDProcess.Status.Done)
		{
			yield return null;
		}

		List<FriendInfo> facebookFriendZenmetorIDs = new List<FriendInfo>();

		foreach (gtFacebook.SFacebookUser user in facebookUsers)
		{
			string zenmetorID = StarFindIDProcess.GetZenmetorID(user.userID);
			if (string.IsNullOrEmpty(zenmetorID))
			{
				continue;
			}
			facebookFriendZenmetorIDs.Add(new FriendInfo(zenmetorID, user.name));
		}

		if (fbFriendsCallback != null)
		{
			fbFriendsCallback(facebookFriendZenmetorIDs);
		}
	}

	public GameObject fullBlocker;
}
