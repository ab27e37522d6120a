/*
 * Handles social actions: friending, unfriending, blocking, reporting, opening the beatbook,
 * gifting, and visiting or listing cribs. Actions that need consent raise a SocialRequest event;
 * its SocialRequestUserData carries an onResult callback that does the real work, and the public
 * UnityEvents report outcomes. Player lookups start a server process, and a coroutine polls its
 * InProgress flag every 0.25 seconds before reading the cached result. curPlayerCribsOwned links
 * GetListOfCribsOwned to PopulateCribsList, so the owned list must be fetched before the crib list
 * is populated.
 */
using AppProtos;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using pellaNo;
using pellaNo.Objects;
using pellaNo.Manager;
using pellaNo.Collections;

public class StarSocialUtil : MonoBehaviour
{
	/// <summary>
	/// Both prefabs are optional; the methods that use them return without doing anything when they
	/// are unset.
	/// </summary>
	[SerializeField] private GameObject findPlayerDialogPrefab = null;
	[SerializeField] private GameObject shareLyricsDialogPrefab = null;

	/// <summary>
	/// Listener hooks fired after the matching action; a block can also fire OnFriendRemoved,
	/// because blocking removes the friend.
	/// </summary>
	public UnityEvent OnFriendInviteSent;
	public UnityEvent OnFriendInviteSent_Fail;
	public UnityEvent OnFriendRemoved;
	public UnityEvent OnFriendRemoved_Fail;
	public UnityEvent OnPlayerBlocked;
	public UnityEvent OnPlayerUnblocked;

	public enum FriendEvent
	{
		ShowFindFriendDialog,
	}

	public enum FriendRequestSource
	{
		FriendFinder,
		FriendCode,
		BeatbookPage,
		MiniProfilePage
	}

	/// <summary>
	/// Payload of a SocialRequest event. onResult receives the user's choice, and every caller in
	/// this class acts only on true.
	/// </summary>
	public class SocialRequestUserData
	{
		public string titleText;
		public string bodyText;
		public Transform confirmationDialogParent;
		public Action<bool> onResult;
	}

	/// <summary>
	/// Payload of the ShowFindFriendDialog event built by OpenFindPlayerDialog.
	/// </summary>
	public class RequestFindPlayerUserData
	{
		public GameObject dialogPrefab;
		public StarSocialUtil socialUtil;
		public Transform parent;
		public string defaultInputString;
	}

	/// <summary>
	/// Passed unchanged by DoSendGiftMenu as the payload of the ShowClothingShop event.
	/// </summary>
	public class FriendGiftInfo
	{
		public string zenmetorID;
		public UserBaseInfo userBaseInfo;
		public gtHashTable<StarPlayerInfo.Customization> currentClothes;
		public gtHashTable<List<StarPlayerInfo.Customization>> ownedClothes;
	}

	/// <summary>
	/// With the dialog, the invite is sent only when onResult gets true, and a refusal does
	/// nothing; without the dialog, the invite goes out at once.
	/// </summary>
	public void AddFriend(string zenmetorID, string name, FriendRequestSource friendRequestSrc, Transform parentTransform = null, bool showConfirmationDialog = true)
	{
		if (showConfirmationDialog)
		{
			SocialRequestUserData userData = new SocialRequestUserData();
			userData.titleText = "Add Friend?";
			userData.bodyText = "Do you want to send a friend request to " + name + "?";
			userData.confirmationDialogParent = parentTransform;
			userData.onResult = (bool success) =>
			{
				if (success)
				{
					SendFriendInvite(zenmetorID, friendRequestSrc);
				}
			};
			gtGameManager.instance.EventHandler.Raise(new gtEvent(ESocialRequest_Type.SocialRequest, userData));
		}
		else
		{
			SendFriendInvite(zenmetorID, friendRequestSrc);
		}
	}

	/// <summary>
	/// A friend-banned account gets an error dialog showing its login ID, and no request is sent.
	/// Otherwise, on success a notice appears, analytics are logged if StarAnalytics exists, and
	/// OnFriendInviteSent fires; on failure OnFriendInviteSent_Fail fires.
	/// </summary>
	private void SendFriendInvite(string zenmetorID, FriendRequestSource friendRequestSrc)
	{
		if (StarGameManager.Instance.friendBan)
		{
			gtStaticComponent<StarDialogManager>.Instance.SetupDialog(string.Empty, "Unable to send the friend request..\n Please contact support for more information \n User ID: " + NetworkUserProxy.Instance.ClientLoginId, "Okay");
		}
		else
		{
			StarNoticeProcess.NotificationFriendInvite(zenmetorID, SourceType.User, success =>
			{
				DialogQuickNoticeView.ShowQuickNotice("Friend Request Sent!");

				if (StarAnalytics.exists())
				{
					// Every FriendRequestSource value maps to a label, so the empty default would
					// be sent only for a value outside the enum.
					string requestSource = string.Empty;
					if (friendRequestSrc == FriendRequestSource.FriendCode)
					{
						requestSource = "FRIEND_CODE";
					}
					else if (friendRequestSrc == FriendRequestSource.FriendFinder)
					{
						requestSource = "FRIEND_FINDER";
					}
					else if (friendRequestSrc == FriendRequestSource.MiniProfilePage)
					{
						requestSource = "PROFILE_PAGE";
					}
					else if (friendRequestSrc == FriendRequestSource.BeatbookPage)
					{
						requestSource = "BEATBOOK_PAGE";
					}
					StarAnalyticsEvents.FriendInviteEvent(requestSource, zenmetorID);
				}

				OnFriendInviteSent.Invoke();
			}, fail =>
			{
				OnFriendInviteSent_Fail.Invoke();
			}, false);
		}
	}

	/// <summary>
	/// Both branches send the same request, with true as the last argument, and remove the friend
	/// locally on success. Only the branch without a dialog records FriendRemovedEvent. A refused
	/// dialog fires OnFriendRemoved_Fail, while a request error shows the generic failure dialog
	/// instead.
	/// </summary>
	public void RemoveFriend(string zenmetorID, string name, Transform parentTransform = null, bool showConfirmationDialog = true)
	{
		if (showConfirmationDialog)
		{
			SocialRequestUserData userData = new SocialRequestUserData();
			userData.titleText = "Remove Friend?";
			userData.bodyText = "Do you want to remove " + name + " as a friend?";
			userData.confirmationDialogParent = parentTransform;
			userData.onResult = (bool success) =>
			{
				if (success)
				{
					StarNoticeProcess.NotificationFriendInvite(zenmetorID, SourceType.User, restNotice =>
					{
						DoRemoveFriend(zenmetorID);
					}, error =>
					{
						var data = new DialogPopupsController.GenericDialogData();
						data.messageHeader = gtVariableTable.GetString("general_failed_to_remove_friend_title");
						data.messageBody = gtVariableTable.GetString("general_failed_to_remove_friend_body");
						gtGameManager.instance.EventHandler.Raise(new gtEvent(EDialogPopups.Generic, data));
					}, true);
				}
				else
				{
					OnFriendRemoved_Fail.Invoke();
				}
			};

			gtGameManager.instance.EventHandler.Raise(new gtEvent(ESocialRequest_Type.SocialRequest, userData));
		}
		else
		{
			StarNoticeProcess.NotificationFriendInvite(zenmetorID, SourceType.User, restNotice =>
			{
				DoRemoveFriend(zenmetorID);

				// this was a deletion from the player's profile, so record stat
				StarAnalyticsEvents.FriendRemovedEvent();
			}, error =>
			{
				var data = new DialogPopupsController.GenericDialogData();
				data.messageHeader = gtVariableTable.GetString("general_failed_to_remove_friend_title");
				data.messageBody = gtVariableTable.GetString("general_failed_to_remove_friend_body");
				gtGameManager.instance.EventHandler.Raise(new gtEvent(EDialogPopups.Generic, data));
			}, true);
		}
	}

	/// <summary>
	/// Removes the friend from the local player record, then deletes each inbox friend invite whose
	/// source is Friend and whose sender has this ID, before firing OnFriendRemoved.
	/// </summary>
	private void DoRemoveFriend(string zenmetorID)
	{
		//remove the friend
		StarPlayerInfo.Instance.RemoveFriend(zenmetorID);

		//ack the message
		foreach (var item in NetworkManager.Instance.userInfo.userInbox)
		{
			if (item is WebMsgFriendInvite)
			{
				WebMsgFriendInvite msg = (WebMsgFriendInvite)item;
				if (msg.SourceType == SourceType.Friend && msg.FriendZenmetorID == zenmetorID)
				{
					msg.AckMessage(AckEntry.AckType.Delete, null);
				}
			}
		}
		OnFriendRemoved.Invoke();
	}

	/// <summary>
	/// Title and body come from the variable table, with playerName filling the body's format
	/// placeholder. This dialog gets no parent transform.
	/// </summary>
	public void BlockPlayer(string zenmetorID, string playerName, bool showConfirmDialog = true)
	{
		if (showConfirmDialog)
		{
			SocialRequestUserData userData = new SocialRequestUserData();
			userData.titleText = gtVariableTable.GetString("block_user_title");
			userData.bodyText = string.Format(gtVariableTable.GetString("block_user_body"), playerName);
			userData.onResult = (bool success) =>
			{
				if (success)
				{
					DoBlockPlayer(zenmetorID);
				}
			};

			gtGameManager.instance.EventHandler.Raise(new gtEvent(ESocialRequest_Type.SocialRequest, userData));
		}
		else
		{
			DoBlockPlayer(zenmetorID);
		}
	}

	/// <summary>
	/// Skipped entirely when StarPlayerInfo has no instance. Blocking also removes the friend
	/// without a dialog, which records the removal stat, and files a username report with an empty
	/// second argument.
	/// </summary>
	private void DoBlockPlayer(string zenmetorID)
	{
		if (StarPlayerInfo.Instance != null)
		{
			StarPlayerInfo.Instance.BlockPlayerId(zenmetorID);
			RemoveFriend(zenmetorID, string.Empty, null, false);
			StarReportProcess.ReportID(zenmetorID, string.Empty, ReportRequest.ReportType.userName, null);
			OnPlayerBlocked.Invoke();
		}
	}

	/// <summary>
	/// Follows the same confirm-or-run pattern as BlockPlayer, but the dialog text is fixed English
	/// and the dialog can take a parent.
	/// </summary>
	public void UnblockPlayer(string zenmetorID, string playerName, bool showConfirmDialog = true, Transform parentTransform = null)
	{
		if (showConfirmDialog)
		{
			SocialRequestUserData userData = new SocialRequestUserData();
			userData.titleText = "Unblock Player?";
			userData.bodyText = "Are you sure you want to unblock " + playerName + "?";
			userData.confirmationDialogParent = parentTransform;
			userData.onResult = (bool success) =>
			{
				if (success)
				{
					DoUnblockPlayer(zenmetorID);
				}
			};

			gtGameManager.instance.EventHandler.Raise(new gtEvent(ESocialRequest_Type.SocialRequest, userData));
		}
		else
		{
			DoUnblockPlayer(zenmetorID);
		}
	}

	/// <summary>
	/// Like DoBlockPlayer, does nothing without a StarPlayerInfo instance.
	/// </summary>
	private void DoUnblockPlayer(string zenmetorID)
	{
		if (StarPlayerInfo.Instance != null)
		{
			StarPlayerInfo.Instance.UnblockPlayerId(zenmetorID);
			OnPlayerUnblocked.Invoke();
		}
	}

	/// <summary>
	/// When a BeatBookManager is passed in, it switches straight to the messages tab. Otherwise the
	/// beatbook opens through the confirmation path with onResult attached.
	/// </summary>
	public void SendMessageToPlayer(string zenmetorID, Action<bool> onResult = null, BeatBookManager beatbookManager = null, bool updatePageState = false)
	{
		if (beatbookManager != null)
		{
			beatbookManager.ShowTabWithSelectedPlayer("messages", zenmetorID, updatePageState);
		} 
		else
		{
			OpenBeatbook("messages", zenmetorID, true, onResult);
		}
	}

	/// <summary>
	/// If a BeatBookManager already exists in the scene, only its tab and selected player change,
	/// and onResult, feedId, subTab and the intro flags go unused. Otherwise these values travel in
	/// a ShowBeatbookUserData payload.
	/// </summary>
	public void OpenBeatbook(string startingTab, string zenmetorID = null, bool showConfirmDialog = true, Action<bool> onResult = null, bool showIntroAnim = false, bool showRecentlyUploadedRapInfoDialog = false, string feedId = null, string subTab = null)
	{
		BeatBookManager exists = FindObjectOfType<BeatBookManager>();

		if (exists != null)
		{
			exists.ShowTabWithSelectedPlayer(startingTab, zenmetorID, false);
		}
		else
		{
			BeatBookManager.ShowBeatbookUserData userData = new BeatBookManager.ShowBeatbookUserData();
			userData.startingTab = startingTab;
			userData.selectedZenmetorID = zenmetorID;
			userData.selectedFeedID = feedId;
			userData.onResult = onResult;
			userData.showIntroAnim = showIntroAnim;
			userData.showRecentlyUploadedRapInfoDialog = showRecentlyUploadedRapInfoDialog;
			userData.subTab = subTab;

			if (showConfirmDialog)
			{
				gtGameManager.instance.EventHandler.Raise(new gtEvent(BeatBookManager.BeatBookEvent.RequestBeatbook, userData)); //confirm whether user wants to go to beatbook
			}
			else
			{
				gtGameManager.instance.EventHandler.Raise(new gtEvent(BeatBookManager.BeatBookEvent.ShowBeatBook, userData)); //just straight up open the beatbook without asking
			}
		}
	}

	/// <summary>
	/// Does nothing without the prefab. The event payload carries this component, the parent and
	/// the prefilled search text.
	/// </summary>
	public void OpenFindPlayerDialog(Transform dialogParent = null, string defaultSearchString = "")
	{
		if (findPlayerDialogPrefab == null)
		{
			return;
		}

		RequestFindPlayerUserData findPlayerDialogData = new RequestFindPlayerUserData();
		findPlayerDialogData.dialogPrefab = findPlayerDialogPrefab;
		findPlayerDialogData.parent = dialogParent;
		findPlayerDialogData.socialUtil = this;
		findPlayerDialogData.defaultInputString = defaultSearchString;
		gtGameManager.instance.EventHandler.Raise(new gtEvent(FriendEvent.ShowFindFriendDialog, findPlayerDialogData));
	}

	/// <summary>
	/// Silently skipped when there is no gtGameManager instance.
	/// </summary>
	public void DoSendGiftMenu(FriendGiftInfo friendGiftInfo)
	{
		if (gtGameManager.instance != null)
		{
			gtGameManager.instance.EventHandler.Raise(new gtEvent(BeatBookManager.BeatBookEvent.ShowClothingShop, friendGiftInfo));
		}
	}
		
	/// <summary>
	/// The callback receives whether the player was found, the ID and the username. An empty ID
	/// reports (false, empty string, null) at once, and no request is sent.
	/// </summary>
	public void FindPlayer(string zenmetorID, Action<bool, string, string> resultCallback)
	{
		if (string.IsNullOrEmpty(zenmetorID))
		{
			if (resultCallback != null)
			{
				resultCallback(false, string.Empty, null);
			}
			return;
		}

		// The lookup callbacks are null; the result is read from the process cache once polling
		// ends.
		StarFindUserBaseInfoProcess.FindUserBaseInfo(new List<string>() { zenmetorID }, null, null);

		StartCoroutine(WaitForUserBaseInfo(zenmetorID, resultCallback));
	}

	/// <summary>
	/// InProgress is a shared flag, so this also waits out any other lookup running at the time. If
	/// no entry exists afterwards, the callback gets (false, ID, null).
	/// </summary>
	private IEnumerator WaitForUserBaseInfo(string zenmetorID, Action<bool, string, string> resultCallback)
	{
		while (StarFindUserBaseInfoProcess.InProgress)
		{
			yield return new WaitForSeconds(0.25f);
		}

		UserBaseInfo userInfo = StarFindUserBaseInfoProcess.GetUserBaseInfo(zenmetorID);
		if (userInfo == null)
		{
			if (resultCallback != null)
			{
				resultCallback(false, zenmetorID, null);
			}
		}
		else
		{
			if (resultCallback != null)
			{
				resultCallback(true, zenmetorID, userInfo.username);
			}
		}
	}

	/// <summary>
	/// For another player's ID, records that player as chat host and sets the remote-visit flag;
	/// for the local ID, marks entry into the player's own room. The current project is then
	/// carried over as the next one, and the scene loads.
	/// </summary>
	public void VisitRemotePlayerCrib(string zenmetorID, string cribSceneName)
	{
		if (zenmetorID != NetworkUserProxy.Instance.ZenmetorId)
		{
			StarChatManager.Instance.RemoteCribChatHostID = zenmetorID;
			TransitionSceneLoader.visitingRemoteCrib = true;
		}
		else
		{
			StarChatManager.Instance.justEnteredOwnRoomFromCribVisit = true;
		}

		ScriptManager.Instance.SetLastPriority();

		TelrotecProjectManager.Instance.NextCurrentProject = TelrotecProjectManager.Instance.GetCurrentProject();

		TransitionSceneLoader.LoadScene(cribSceneName);
	}

	/// <summary>
	/// Returns -1 for an empty name or a scene with no room schema; otherwise returns the schema's
	/// cribId.
	/// </summary>
	public int GetCribID(string sceneName)
	{
		if (string.IsNullOrEmpty(sceneName))
		{
			return -1;
		}

		var schema = StarCribRoomManager.Instance.FindRoomSchema(sceneName);
		if (schema == null)
		{
			return -1;
		} 
		else
		{
			return schema.cribId;
		}
	}

	/// <summary>
	/// Crib IDs owned by the most recently fetched player. Null means nothing is known, so
	/// DoesPlayerOwnCrib returns false for every scene.
	/// </summary>
	private List<int> curPlayerCribsOwned = null;

	/// <summary>
	/// Clears and drops the list, so PopulateCribsList shows no cribs until GetListOfCribsOwned
	/// runs again.
	/// </summary>
	public void ClearListOfCribsOwned()
	{
		if (curPlayerCribsOwned != null)
		{
			curPlayerCribsOwned.Clear();
			curPlayerCribsOwned = null;
		}
	}

	/// <summary>
	/// For the local player, the list comes from StarPlayerInfo and the callback runs at once. For
	/// anyone else, a server lookup starts and the callback runs after polling, so callers should
	/// populate the crib list inside that callback.
	/// </summary>
	public void GetListOfCribsOwned(string zenmetorID, Action onCribDataFound = null)
	{
		if (NetworkUserProxy.Instance.ZenmetorId == zenmetorID)
		{
			curPlayerCribsOwned = StarPlayerInfo.Instance.GetCribList();

			if (onCribDataFound != null)
			{
				onCribDataFound();
			}
		}
		else
		{
			StarGetCribsOwnedProcess.FindUserCribsOwned(zenmetorID);

			StartCoroutine(WaitForCribsOwned(zenmetorID, onCribDataFound));
		}
	}

	/// <summary>
	/// As with WaitForUserBaseInfo, the wait covers any lookup in progress, and the list is then
	/// replaced with whatever the process returns.
	/// </summary>
	private IEnumerator WaitForCribsOwned(string zenmetorID, Action onCribDataFound)
	{
		while (StarGetCribsOwnedProcess.InProgress)
		{
			yield return new WaitForSeconds(0.25f);
		}

		curPlayerCribsOwned = StarGetCribsOwnedProcess.GetUserCribsOwned(zenmetorID);

		if (onCribDataFound != null)
		{
			onCribDataFound();
		}
	}

	/// <summary>
	/// Returns false when no list is loaded or the scene has no schema; otherwise checks whether
	/// the list contains the scene's cribId.
	/// </summary>
	private bool DoesPlayerOwnCrib(string cribSceneName)
	{
		if (curPlayerCribsOwned == null)
		{
			return false;
		}

		var schema = StarCribRoomManager.Instance.FindRoomSchema(cribSceneName);
		if (schema == null)
		{
			return false;
		}

		return curPlayerCribsOwned.Contains(schema.cribId);
	}

	/// <summary>
	/// Missing names, an unknown schema or missing base info all count as locked. Another player's
	/// room is locked when their lockedCribId contains its cribId.
	/// </summary>
	private bool IsCribRoomLocked(string zenmetorID, string cribSceneName)
	{
		if (string.IsNullOrEmpty(cribSceneName) || string.IsNullOrEmpty(zenmetorID))
		{
			return true;
		}

		//if this is the player's own crib, ask StarPlayerInfo for the locked status of the room.
		//otherwise, lookup the target user's base info and ask the cribLockedList
		var schema = StarCribRoomManager.Instance.FindRoomSchema(cribSceneName);
		if (schema == null)
		{
			return true; //should never get here. we should have a schema for every cribscene
		}

		if (zenmetorID == NetworkUserProxy.Instance.ZenmetorId)
		{
			//owner, always check owner's sources seeing as owner might be cribsceneinfo designated
			return StarPlayerInfo.Instance.IsCribLocked(schema.cribId);
		}
		else
		{
			UserBaseInfo info = StarFindUserBaseInfoProcess.GetUserBaseInfo(zenmetorID);
			if (info == null)
			{
				return true; //should never get here. we should have base info for all users
			}
			return info.lockedCribId.Contains(schema.cribId);
		}
	}

	/// <summary>
	/// Builds one row for each crib scene in the local player's cribSceneData that the fetched
	/// owner list contains, so GetListOfCribsOwned must have completed for zenmetorID first.
	/// </summary>
	public void PopulateCribsList(StarScrollListUI scrollList, string zenmetorID, BeatBookManager manager = null)
	{
		if (scrollList == null)
		{
			return;
		}

		var dataArray = new List<BeatBookCribsScrollItem.Data>();
		BeatBookCribsScrollItem.Data data = null;

		foreach (var cribSceneinfo in StarPlayerInfo.Instance.cribSceneData.cribSceneInfos)
		{
			var playerOwns = DoesPlayerOwnCrib(cribSceneinfo.cribSceneName);
			if (!playerOwns)
			{
				continue; //only add cribs that we know the player owns
			}

			// The local player's own cribs are locked only by the first-time-user flag. Another
			// player's crib is locked if that player locked it or the flag is set; for example, a
			// friend who locked crib 3 gives that row isLocked true even with the flag off.
			var isLocked = false;
			if (playerOwns)
			{
				if (zenmetorID == NetworkUserProxy.Instance.ZenmetorId)
				{
					isLocked = StarPlayerInfo.Instance.AreCibsLockedForFTUE();
				}
				else
				{
					isLocked = IsCribRoomLocked(zenmetorID, cribSceneinfo.cribSceneName) || StarPlayerInfo.Instance.AreCibsLockedForFTUE();
				}
			}

			// Every row for another player is marked when that player's blackList contains the
			// local player's ID.
			var isBlacklisted = false;
			if (zenmetorID != NetworkUserProxy.Instance.ZenmetorId)
			{
				UserBaseInfo info = StarFindUserBaseInfoProcess.GetUserBaseInfo(zenmetorID);
				if (info != null && info.blackList.Contains(NetworkUserProxy.Instance.ZenmetorId))
				{
					isBlacklisted = true;
				}
			}			

			data = new BeatBookCribsScrollItem.Data(
				zenmetorID, 
				cribSceneinfo.cribName, 
				cribSceneinfo.cribSceneName, 
				StarChatManager.Instance.GetCribChatRoomName(cribSceneinfo.chatRoomName, zenmetorID), 
				playerOwns, 
				isLocked,
				manager,
				isBlacklisted);
			dataArray.Add(data);
		}

		scrollList.SetData(dataArray.ToArray(), true);
	}

	/// <summary>
	/// Returns early without a prefab or share data. After parenting, the dialog's local position,
	/// scale and rotation are reset so it sits at the parent's origin whatever the prefab's own
	/// values. A null parent leaves it at the scene root.
	/// </summary>
	public void OfferToShareLyrics(StarShareRapDialogController.RapShareData shareData, Transform parent = null)
	{
		if (shareLyricsDialogPrefab == null)
		{
			return;
		}

		if (shareData == null)
		{
			return;
		}

		var obj = Instantiate(shareLyricsDialogPrefab);
		obj.transform.SetParent(parent);
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		obj.transform.localRotation = Quaternion.identity;

		var dialogController = obj.GetComponent<StarShareRapDialogController>();
		dialogController.Init(shareData);
	}

	/// <summary>
	/// The title is fixed English, and the body is the localized report_confirm string with
	/// %song_name% replaced by rapName. Confirming files a rap report for realRapID, and onResult
	/// receives the choice either way.
	/// </summary>
	public void ReportPlayer(string zenmetorID, string userName, string realRapID = "", string rapName = "", ReportRequest.ReportType reportType = ReportRequest.ReportType.userName, Transform parentTransform = null, Action<bool> onResult = null)
	{
		SocialRequestUserData userData = new SocialRequestUserData();
		userData.titleText = "Report Rap";

		var loc = gtVariableTable.GetStringWithFailedLoc("report_confirm");
		var replaced = loc.Replace("%song_name%", rapName);

		userData.bodyText = replaced;
		userData.confirmationDialogParent = parentTransform;
		userData.onResult = (bool success) =>
		{
			if (success)
			{
				StarReportProcess.ReportID(zenmetorID, realRapID, ReportRequest.ReportType.rap, parentTransform);
			}

			if (onResult != null)
			{
				onResult(success);
			}
		};

		gtGameManager.instance.EventHandler.Raise(new gtEvent(ESocialRequest_Type.SocialRequest, userData));
	}
}
