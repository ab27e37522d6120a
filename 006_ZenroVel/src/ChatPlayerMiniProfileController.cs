/*
 * Fills and drives a popup profile card for another chat player, with name, motto, fame rank icon
 * and mute, block, kick, friend and visit-crib controls. Init is the entry point. It resets the
 * card, subscribes to StarSocialUtil events whose callbacks keep the buttons in step, starts a
 * lookup of the player's cribs and starts the motto coroutine. Button handlers call into
 * StarChatManager, StarSocialUtil or ChatWrapper. Closing goes through ChatWrapper.HideMiniProfile
 * one frame later. The card deactivates while the beat book is shown and comes back when it is
 * hidden.
 */
using pellaNo.Manager;
using PlayerSaveSerializers;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChatPlayerMiniProfileController : MonoBehaviour
{
    /// <summary>
    /// Set by Init; most handlers dereference it and so depend on Init having run with a non-null
    /// player.
    /// </summary>
    private ChatWrapper.RemotePlayer profilePlayer;

	public Text playerName;
    public Text motto;

    [SerializeField]
    private GameObject muteButton;
    [SerializeField]
    private GameObject unMuteButton;

    [SerializeField]
    private GameObject blockButton;
    [SerializeField]
    private GameObject unblockButton;

    [SerializeField]
    private GameObject kickButton;

    [SerializeField]
    private GameObject addFriendButton;
    [SerializeField]
    private GameObject friendRequestSentIcon;
    [SerializeField]
    private GameObject isMutedIcon;
    [SerializeField]
    private GameObject mottoGroup;
    [SerializeField]
    private GameObject emptyMottoHolder;
    [SerializeField]
    private StarDisplayCharacterSpawner displayCharacterSpawner;
    [SerializeField]
    private RawImage rawImage;

    [SerializeField]
    private RectTransform rankIconParent;
    [SerializeField]
    private GameObject rankIconPrefab;
    [SerializeField]
    private GameObject adminIndicator;
    [SerializeField]
    private GameObject alreadyFriendsIndicator;
    [SerializeField]
    private GameObject visitCribsButton;
    [SerializeField]
    private GameObject visitCribButtonSelected;
    [SerializeField]
    private GameObject visitCribButtonUnSelected;

    public GameObject cribsGroup;
    public StarScrollListUI cribScrollList;

    private StarSocialUtil starSocialUtil;
    private StarSpineRenderer spineRenderer;
    /// <summary>
    /// The rank icon instance that Init creates; OnDisable destroys it, so each Init builds a fresh
    /// one instead of stacking icons under rankIconParent.
    /// </summary>
    private DialogRanksView rankIcon;

    /// <summary>
    /// Set by the first Init; before that, OnEnable skips the friend refresh because profilePlayer
    /// is still unset.
    /// </summary>
    private bool inited;
    /// <summary>
    /// Set when StarSocialUtil raises OnFriendInviteSent and cleared on each Init.
    /// </summary>
    private bool friendRequestSent;

    private void Start()
    {
        if(StarGameManager.Instance != null)
        {
            spineRenderer = StarGameManager.Instance.GetComponentInChildren<StarSpineRenderer>();
        }

        // The visit button stays hidden until the crib lookup started in Init reports back.
        Safe.SetActive(visitCribsButton, false);

		// These callbacks are removed in OnDestroy rather than OnDisable because OnShowBeatBook
		// deactivates this object, and OnHideBeatBook must still fire afterwards to reactivate it.
		gtGameManager.instance.EventHandler.AddCallback(BeatBookManager.BeatBookEvent.ShowBeatBook, OnShowBeatBook);
		gtGameManager.instance.EventHandler.AddCallback(BeatBookManager.BeatBookEvent.HideBeatBook, OnHideBeatBook);
	}

	private void OnShowBeatBook(gtEvent pevent)
	{
        this.gameObject.SetActive(false);
    }
    private void OnHideBeatBook(gtEvent pevent)
    {
        this.gameObject.SetActive(true);
    }

    private void OnDestroy()
    {
        if (starSocialUtil != null)
        {
            starSocialUtil.OnFriendInviteSent.RemoveListener(OnFriendRequestSent);
            starSocialUtil.OnPlayerBlocked.RemoveListener(OnPlayerBlocked);
            starSocialUtil.OnPlayerUnblocked.RemoveListener(OnPlayerUnblocked);
            starSocialUtil.OnFriendRemoved.RemoveListener(OnFriendRemoved);
        }

		gtGameManager.instance.EventHandler.RemoveCallbacks(BeatBookManager.BeatBookEvent.ShowBeatBook, OnShowBeatBook);
		gtGameManager.instance.EventHandler.RemoveCallbacks(BeatBookManager.BeatBookEvent.HideBeatBook, OnHideBeatBook);
	}

    private void OnDisable()
    {
        if (rankIcon != null)
        {
            Destroy(rankIcon.gameObject);
        }
    }

    private void OnEnable()
    {
        if (!inited)
            return;

        UpdateFriendButtonsStates();
    }

    /// <summary>
    /// Shows exactly one of the already-friends indicator, the request-sent icon or the add-friend
    /// button, in that order of priority, so an existing friendship wins over a pending request.
    /// </summary>
    private void UpdateFriendButtonsStates()
    {
        // Already Friends
        if (StarPlayerInfo.Instance.IsFriendPlayerId(profilePlayer.ZenmetorID))
        {
            Safe.SetActive(alreadyFriendsIndicator, true);
            Safe.SetActive(friendRequestSentIcon, false);
            Safe.SetActive(addFriendButton, false);
        }
        // Friend Request Sent
        else if (friendRequestSent)
        {
            Safe.SetActive(alreadyFriendsIndicator, false);
            Safe.SetActive(friendRequestSentIcon, true);
            Safe.SetActive(addFriendButton, false);
        }
        // Not Friends
        else
        {
            Safe.SetActive(alreadyFriendsIndicator, false);
            Safe.SetActive(friendRequestSentIcon, false);
            Safe.SetActive(addFriendButton, true);
        }
    }

    public void Init(ChatWrapper.RemotePlayer player)
    {
        if (player == null)
            return;

        // Each Init clears the previous player's sent-request flag and returns the crib list and
        // the visit button to their closed state.
        friendRequestSent = false;
        inited = true;

        Safe.SetActive(visitCribsButton, false);
        Safe.SetActive(cribsGroup, false);
        Safe.SetActive(visitCribButtonSelected, false);
        Safe.SetActive(visitCribButtonUnSelected, true);

        if (StarGameManager.Instance != null)
        {
            starSocialUtil = StarGameManager.Instance.GetComponent<StarSocialUtil>();
        }

        // Socials
        if (starSocialUtil != null)
        {
            starSocialUtil.OnFriendInviteSent.AddListener(OnFriendRequestSent);
            starSocialUtil.OnPlayerBlocked.AddListener(OnPlayerBlocked);
            starSocialUtil.OnPlayerUnblocked.AddListener(OnPlayerUnblocked);
            starSocialUtil.OnFriendRemoved.AddListener(OnFriendRemoved);

            // Clears the previous owned-cribs list before requesting this player's;
            // OnRemotePlayerCribsFound shows the visit button when the lookup calls back.
            starSocialUtil.ClearListOfCribsOwned();
            starSocialUtil.GetListOfCribsOwned(player.ZenmetorID, OnRemotePlayerCribsFound);
        }

        profilePlayer = player;
        Safe.SetText(playerName, profilePlayer.Name);

        if (StarChatManager.Instance.IsMuted(player.ZenmetorID))
        {
            Safe.SetActive(muteButton, false);
            Safe.SetActive(unMuteButton, true);
        }
        else
        {
            Safe.SetActive(muteButton, true);
            Safe.SetActive(unMuteButton, false);
        }

        // An admin viewer gets kick and block; any other viewer gets neither, but sees the admin
        // badge when this player is the remote crib chat host.
        if (IsAdminViewingThisProfile())
        {
            Safe.SetActive(kickButton, true);
            Safe.SetActive(blockButton, true);
        }
        else
        {
            Safe.SetActive(kickButton, false);
            Safe.SetActive(blockButton, false);

            bool isAdmin = !string.IsNullOrEmpty(StarChatManager.Instance.RemoteCribChatHostID) && StarChatManager.Instance.RemoteCribChatHostID == player.ZenmetorID;
            Safe.SetActive(adminIndicator, isAdmin);
        }

        // This branch sets the block and unblock pair whenever StarPlayerInfo exists, overriding
        // the block visibility set just above: an unblocked player shows block and a blocked one
        // shows unblock.
        if (StarPlayerInfo.Instance != null)
        {
            if (StarPlayerInfo.Instance.IsBlockedPlayerId(profilePlayer.ZenmetorID))
            {
                Safe.SetActive(blockButton, false);
                Safe.SetActive(unblockButton, true);
            }
            else
            {
                Safe.SetActive(blockButton, true);
                Safe.SetActive(unblockButton, false);
            }

            UpdateFriendButtonsStates();
        }

        // The motto parts stay hidden until UpdateMotto has finished its lookup.
        Safe.SetActive(mottoGroup, false);
        Safe.SetActive(emptyMottoHolder, false);

        // Uses whatever base info is available at this point; a null result is handled in the fame
        // step below.
        var userBaseInfo = StarFindUserBaseInfoProcess.GetUserBaseInfo(profilePlayer.ZenmetorID);
        if (rankIconPrefab != null)
        {
            GameObject temp = Instantiate(rankIconPrefab);
            if (temp != null)
            {
                temp.transform.SetParent(rankIconParent);
                temp.transform.localPosition = Vector3.zero;
                temp.transform.localScale = Vector3.one;
                // Resets the local transform after parenting so the icon sits at the parent's
                // origin at unit scale and without rotation.
                temp.transform.localRotation = Quaternion.identity;

                RectTransform rt = (temp.transform as RectTransform);
                if (rt != null)
                {
                    rt.anchoredPosition = Vector2.zero;
                }
                rankIcon = temp.GetComponent<DialogRanksView>();
                if (rankIcon != null)
                {
                    // Stored fame is divided by 100, e.g. 2500 gives 25.0; missing info or zero
                    // fame counts as 1.
                    float fame = (userBaseInfo == null || userBaseInfo.fame == 0) ? 1 : userBaseInfo.fame / 100.0f;
                    int fameRankIndex = StarUtilities.GetPreviousFameRankIndex(fame);
                    FameRankData.RankInfo rankInfo = StarUtilities.FameData.GetRankInfo(fameRankIndex);

                    if (rankInfo != null)
                    {
                        rankIcon.SetFameRank(rankInfo.letterRank);
                    }
                }
            }
        }

        StartCoroutine(UpdateMotto());

        // Registers this card so the back key invokes its btn_back child's click; CloseDialog
        // removes the entry.
        BackKeyManager.Instance.AddToStack(this.gameObject, transform.Find("btn_back").GetComponent<Button>().onClick.Invoke);
    }

    private void OnRemotePlayerCribsFound()
    {
        Safe.SetActive(visitCribsButton, true);
    }

    public void ClickedVisitCrib()
    {
        if (cribScrollList == null || starSocialUtil == null || profilePlayer == null)
            return;

        // Fills the scroll list with the player's cribs and shows the visit button as selected
        // while the list is open.
        starSocialUtil.PopulateCribsList(cribScrollList, profilePlayer.ZenmetorID);

        Safe.SetActive(visitCribButtonSelected, true);
        Safe.SetActive(visitCribButtonUnSelected, false);

        Safe.SetActive(cribsGroup, true);
    }

    public void ClickedCloseCribRoomsList()
    {
        Safe.SetActive(cribsGroup, false);
        Safe.SetActive(visitCribButtonSelected, false);
        Safe.SetActive(visitCribButtonUnSelected, true);
    }

    /// <summary>
    /// Waits for any lookup already running, starts one for this player, waits for it to finish,
    /// and then shows the motto or the empty placeholder.
    /// </summary>
    private IEnumerator UpdateMotto()
    {
        List<string> zenmetorIDs = new List<string>();
        zenmetorIDs.Add(profilePlayer.ZenmetorID);

        while (StarFindUserBaseInfoProcess.InProgress)
            yield return null;

        StarFindUserBaseInfoProcess.FindUserBaseInfo(zenmetorIDs);

        while (StarFindUserBaseInfoProcess.InProgress)
            yield return null;

        AppProtos.UserBaseInfo userBaseInfo = StarFindUserBaseInfoProcess.GetUserBaseInfo(profilePlayer.ZenmetorID);

        if (userBaseInfo != null && !string.IsNullOrEmpty(userBaseInfo.motto))
        {
            Safe.SetText(motto, userBaseInfo.motto);
            Safe.SetActive(mottoGroup, true);
            Safe.SetActive(emptyMottoHolder, false);
        }
        else
        {
            Safe.SetActive(mottoGroup, false);
            Safe.SetActive(emptyMottoHolder, true);
        }
    }

    /// <summary>
    /// Returns ChatWrapper.IsChatRoomAdmin for the current room, which does not depend on the
    /// viewed player; returns false when there is no ChatWrapper.
    /// </summary>
    public bool IsAdminViewingThisProfile()
    {
        if (ChatWrapper.Instance == null)
            return false;
        else
        {
            return ChatWrapper.Instance.IsChatRoomAdmin();
        }
    }

    public void OnViewProfileClicked()
    {
        if (ChatWrapper.Instance != null)
        {
            ChatWrapper.Instance.ViewPlayerProfile(profilePlayer.ZenmetorID);
        }
    }

    public void AddFriendClicked()
    {
        // Does nothing for an existing friend; otherwise the buttons change only when
        // StarSocialUtil raises OnFriendInviteSent.
        if (StarPlayerInfo.Instance.IsFriendPlayerId(profilePlayer.ZenmetorID))
            return;

        if (starSocialUtil != null)
        {
            starSocialUtil.AddFriend(profilePlayer.ZenmetorID, profilePlayer.Name, StarSocialUtil.FriendRequestSource.MiniProfilePage, null, true);
        }
    }

    private void OnFriendRequestSent()
    {
        friendRequestSent = true;
        UpdateFriendButtonsStates();
    }

    public void SendMessageClicked()
    {
        if (starSocialUtil != null)
        {
            starSocialUtil.SendMessageToPlayer(profilePlayer.ZenmetorID, OnSendMessageResult);
        }
    }

    /// <summary>
    /// The card closes only after a successful send and stays open on failure.
    /// </summary>
    private void OnSendMessageResult(bool success)
    {
        if (success)
        {           
            CloseDialog();
        }
    }

    /// <summary>
    /// The buttons swap at once, before StarChatManager applies the mute; unmute works the same
    /// way.
    /// </summary>
    public void OnMuteClicked()
    {
        Safe.SetActive(muteButton, false);
        Safe.SetActive(unMuteButton, true);
        StarChatManager.Instance.MutePlayer(profilePlayer.ZenmetorID, true);
    }

    public void OnUnMuteClicked()
    {
        Safe.SetActive(muteButton, true);
        Safe.SetActive(unMuteButton, false);
        StarChatManager.Instance.MutePlayer(profilePlayer.ZenmetorID, false);
    }

    public void OnKickClicked()
    {
        if (ChatWrapper.Instance != null)
        {
            ChatWrapper.Instance.ForceRemovePlayerFromChat(profilePlayer);
        }
    }

    /// <summary>
    /// Unlike mute, the block buttons change only when StarSocialUtil raises OnPlayerBlocked or
    /// OnPlayerUnblocked.
    /// </summary>
    public void OnBlockClicked()
    {
        if (starSocialUtil != null)
        {
            starSocialUtil.BlockPlayer(profilePlayer.ZenmetorID, profilePlayer.Name, true);
        }
    }

    private void OnPlayerBlocked()
    {
        Safe.SetActive(blockButton, false);
        Safe.SetActive(unblockButton, true);
    }

    public void OnUnblockClicked()
    {
        if (starSocialUtil != null)
        {
            starSocialUtil.UnblockPlayer(profilePlayer.ZenmetorID, profilePlayer.Name, true, null);
        }
    }

    private void OnPlayerUnblocked()
    {
        Safe.SetActive(blockButton, true);
        Safe.SetActive(unblockButton, false);
    }

    /// <summary>
    /// Re-runs the friend button choice, which returns to add-friend unless a request was sent from
    /// this card since the last Init.
    /// </summary>
    private void OnFriendRemoved()
    {
        UpdateFriendButtonsStates();
    }

    public void CloseDialog()
    {
        // this needs to be delayed, so if this method is called by one of the buttons on this panel,
        // this gameobject doesn't get deactivated in the middle of the onClick handling
        StartCoroutine(DelayClose());

        BackKeyManager.Instance.RemoveFromStack(this.gameObject);
    }

    /// <summary>
    /// Waits one frame before asking ChatWrapper to hide the card.
    /// </summary>
    private IEnumerator DelayClose()
    {
        yield return null;
        if (ChatWrapper.Instance != null)
        {
            ChatWrapper.Instance.HideMiniProfile();
        }
    }
    void Update()
    {
        if (ChatWrapper.Instance == null)
            return;

    }
}
