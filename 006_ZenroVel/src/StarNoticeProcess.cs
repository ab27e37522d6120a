/*
 * Sends notifications to other users through REST notice requests: gifts, album broadcasts, friend
 * invites or unfriends, guild and party invites, and private messages. Queued gifts are not sent
 * at once. SendGiftToPlayer adds them to the player's gift list, and Update drains that list from
 * the front, one request at a time, on a five-second timer. The static senders share InProgress,
 * which their success handlers clear or the failure dialog clears on dismissal. Private messages
 * use their own flag and the send queue in the messaging history. Queued gifts only go out while
 * this component is active in a scene.
 */
using AppProtos;
using PlayerSave;
using System;
using UnityEngine;
using pellaNo;
using pellaNo.Objects;

public class StarNoticeProcess : MonoBehaviour
{
    /// <summary>
    /// Shared by the album broadcast, friend invite, gift, guild and party senders; whichever
    /// handler runs last decides its value.
    /// </summary>
    public static bool InProgress = false;

    /// <summary>
    /// Covers private messages only; set in NotificationSendPrivateMessage and cleared by either of
    /// its handlers.
    /// </summary>
    static public bool PrivateMessageSendInProgress = false;

    /// <summary>
    /// True while a queued gift request is in flight, so UpdateGiftSends starts no second one.
    /// </summary>
    private bool isDoingSendGift = false;
    /// <summary>
    /// Seconds left before the queue is checked again. SendGiftToPlayer sets it to zero so that a
    /// new gift goes out on the next frame when nothing is in flight.
    /// </summary>
    private float sendTimer = 5f;

    public void SendGiftToPlayer(string zenmetorId, string customizationKey, int stylePoints)
    {
        // Some basic sanity
        if (string.IsNullOrEmpty(zenmetorId) || string.IsNullOrEmpty(customizationKey))
        {
            return;
        }

        GiftToSend newGiftToSend = new GiftToSend();
        newGiftToSend.targetZenmetorId = zenmetorId;
        // Points outside 1..10000 are pulled into range, e.g. 0 becomes 1 and 25000 becomes 10000.
        newGiftToSend.stylePoints = Mathf.Clamp(stylePoints, 1, 10000);
        newGiftToSend.customizationKeys.Add(customizationKey);

        StarPlayerInfo.Instance.m_GiftsToSend.Add(newGiftToSend);
        // A save is requested right after queueing, before any send attempt.
        StarGameManager.Instance.DemandSave();
        // A key like a%b%c splits into three parts, and only then is the third part recorded as a
        // gift sent to this user. Keys of other shapes skip that record, but the gift stays
        // queued.
        string[] keyParts = customizationKey.Split('%');
        // The last index has the asset GUID 
        if (keyParts != null && keyParts.Length == 3 && !string.IsNullOrEmpty(keyParts[2]))
        {
            StarPlayerInfo.Instance.AddSentGift(zenmetorId, keyParts[2]);
        }

        // Clear timer
        sendTimer = 0f;
    }

    public void Update()
    {
        UpdateGiftSends();
    }

    private void UpdateGiftSends()
    {
        // Don't time if we can't do it for other reasons
        if ((sendTimer -= Time.deltaTime) > 0f)
        {
            return;
        }

        if (isDoingSendGift)
        {
            return;
        }

        // Reset timer
        sendTimer = 5f;

        var giftsToSend = StarPlayerInfo.Instance.m_GiftsToSend;
        if (giftsToSend == null || giftsToSend.Count == 0)
        {
            // Nothing to send
            return;
        }

        // Do the 0 index thing so order is maintained
        isDoingSendGift = true;
        // The gift stays at the front of the queue until a reply comes back, which is what keeps
        // gifts in order.
        var gift = giftsToSend[0];

        AppProtos.NotificationRequest reqSend = new AppProtos.NotificationRequest();
        NotificationUserGiftGive giftUserInfo = new NotificationUserGiftGive();

        reqSend.notificationUserGiftGives.Add(giftUserInfo);

        foreach (string key in gift.customizationKeys)
        {
            giftUserInfo.giftIds.Add(key);
        }

        giftUserInfo.receiverIds.Add(gift.targetZenmetorId);
        giftUserInfo.senderId = NetworkUserProxy.Instance.ZenmetorId;
        giftUserInfo.source = SourceType.NODE;
        // Milliseconds here, while the album broadcast sends seconds.
        giftUserInfo.dateCreated = gtHelpers.GetCurrentTimeMilliSeconds();
        giftUserInfo.senderName = (StarGameManager.Instance.m_Player.m_CharacterFirstName + " " + StarGameManager.Instance.m_Player.m_CharacterLastName);
        // The title field carries the style points as text, e.g. 250 becomes "250".
        giftUserInfo.title = gift.stylePoints.ToString();

        RestNotice restNoticeRequest = new RestNotice(
            reqSend,
            // Success
            (RestNotice restNotice) =>
            {
                isDoingSendGift = false;
                giftsToSend.RemoveAt(0);                
            },
            // Failure
            (error) =>
            {
                isDoingSendGift = false;
                // if run into duplicate upsert error, remove first element.
                if (error != null)
                {
                    // A duplicate-upsert error removes the gift just as success does. Any other
                    // error, or a null error, keeps it at the front to be retried on a later
                    // check.
                    if (error.message == Error.ErrorMessage.DUPLICATE_UPSERT)
                    {
                        giftsToSend.RemoveAt(0);
                    }
                }
            },
            null
            );

        StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restNoticeRequest));
    }

    
    static public void NotificationUserAlbumBroadcast( string albumID, string songName)
    {
        InProgress = true;

        NotificationRequest reqSend = new NotificationRequest();
        NotificationUserAlbumBroadcast notificationUserAlbumBroadcast = new NotificationUserAlbumBroadcast();

        notificationUserAlbumBroadcast.albumIds.Add(albumID);
        notificationUserAlbumBroadcast.senderId = NetworkUserProxy.Instance.ZenmetorId;
        notificationUserAlbumBroadcast.source = SourceType.NODE;
        // Timestamp in seconds, unlike the gift and friend-invite senders, which send
        // milliseconds.
        notificationUserAlbumBroadcast.dateCreated = (long)gtHelpers.GetCurrentTimeSeconds();
        // Only the first name is sent here, while queued gifts send first and last name.
        notificationUserAlbumBroadcast.senderName = StarGameManager.Instance.m_Player.m_CharacterFirstName;
		notificationUserAlbumBroadcast.title = songName;

        reqSend.notificationUserAlbumBroadcasts.Add(notificationUserAlbumBroadcast);

        RestNotice restNoticeRequest = new RestNotice(
            reqSend,
            new RestNotice.Success(SuccessNotice),
            new RestNotice.Failure(FailureNotice),
            null
            );
        StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restNoticeRequest));
        

    }
    static public void NotificationFriendInvite(string zenmetorID, SourceType sourceType, RestNotice.Success onSuccess = null, RestNotice.Failure onFail = null, bool unfriend = false)
    {
        // Inviting yourself shows a localized dialog and returns without a request and without
        // setting InProgress.
        if (zenmetorID == NetworkUserProxy.Instance.ZenmetorId)
        {
			if (gtStaticComponent<StarDialogManager>.Instance != null) {
			gtStaticComponent<StarDialogManager>.Instance.SetupDialog(string.Empty, gtVariableTable.GetStringWithFailedLoc("friend_invite_cannot_send_to_self"), "Okay", DialogOkay, null,null,-1,-1);
			}
            return;
        }

        InProgress = true;

        NotificationRequest reqSend = new NotificationRequest();
        NotificationUserFriendInvite userFriendInvite = new NotificationUserFriendInvite();

        string fromID = NetworkUserProxy.Instance.ZenmetorId;

        string messageString = fromID + "::" + zenmetorID;
        // The message field holds a hash of the text sender::receiver rather than readable text.
        userFriendInvite.message = (gtHelpers.Hash(messageString).ToString());
        userFriendInvite.receiverIds.Add(zenmetorID);

        userFriendInvite.senderName = StarGameManager.Instance.m_Player.m_CharacterFirstName;

        userFriendInvite.senderId = NetworkUserProxy.Instance.ZenmetorId;
        // Whole seconds scaled to milliseconds.
        userFriendInvite.dateCreated = 1000L * gtHelpers.GetCurrentTimeSeconds();
        userFriendInvite.source = sourceType;
        userFriendInvite.unfriend = unfriend;
        reqSend.notificationUserFriendInvites.Add(userFriendInvite);

        RestNotice restNoticeRequest;

        // Invites pick a default success handler by source. For NODE it shows a confirmation
        // dialog; for any other source it only clears InProgress. Unfriend requests pass only the
        // caller's callbacks, which may be null.
        if (!unfriend)
        {
            if (sourceType == SourceType.NODE)
            {

                restNoticeRequest = new RestNotice(
                    reqSend,
                    (onSuccess != null) ? onSuccess : OriginalFriendInviteSuccess,
                    (onFail != null) ? onFail : FailureNotice,
                    null
                    );


            }
            else
            {
                restNoticeRequest = new RestNotice(
                   reqSend,
                   (onSuccess != null) ? onSuccess : FollowupFriendInviteSuccess,
                   (onFail != null) ? onFail : FailureNotice,
                   null
                   );
            }
        }
        else
        {
            // Nothing in this class clears InProgress after an unfriend; only the caller's
            // callbacks run.
            restNoticeRequest = new RestNotice(
                reqSend,
                onSuccess,
                onFail,
                null
                );
        }

        StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restNoticeRequest));
    }


    /// <summary>
    /// Sends one gift immediately, outside the timed queue, with no date, name, source or style
    /// points set.
    /// </summary>
    static public void NotificationGiveGift(string zenmetorID, string giftID)
    {
        InProgress = true;

        NotificationRequest reqSend = new NotificationRequest();
        NotificationUserGiftGive userGiftGive = new NotificationUserGiftGive();

        userGiftGive.giftIds.Add(giftID);
        userGiftGive.receiverIds.Add(zenmetorID);
        userGiftGive.senderId = NetworkUserProxy.Instance.ZenmetorId;

        reqSend.notificationUserGiftGives.Add(userGiftGive);

        RestNotice restNoticeRequest = new RestNotice(
            reqSend,
            new RestNotice.Success(SuccessNotice),
            new RestNotice.Failure(FailureNotice),
            null
            );
        StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restNoticeRequest));
    }

    /// <summary>
    /// Guild and party invites carry only receiver and sender ids and use the shared success and
    /// failure handlers.
    /// </summary>
    static public void NotificationGuildInvite(string zenmetorID, string guildID)
    {
        InProgress = true;

        NotificationRequest reqSend = new NotificationRequest();
        NotificationUserGuildInvite userGuildInvite = new NotificationUserGuildInvite();

        userGuildInvite.receiverIds.Add(zenmetorID);
        userGuildInvite.senderId = NetworkUserProxy.Instance.ZenmetorId;

        reqSend.notificationUserGuildInvites.Add(userGuildInvite);

        RestNotice restNoticeRequest = new RestNotice(
            reqSend,
            new RestNotice.Success(SuccessNotice),
            new RestNotice.Failure(FailureNotice),
            null
            );
        StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restNoticeRequest));
    }

    static public void NotificationPartyInvite(string zenmetorID)
    {
        InProgress = true;

        NotificationRequest reqSend = new NotificationRequest();
        NotificationUserPartyInvite userPartyInvite = new NotificationUserPartyInvite();

        userPartyInvite.receiverIds.Add(zenmetorID);
        userPartyInvite.senderId = NetworkUserProxy.Instance.ZenmetorId;

        reqSend.notificationUserPartyInvites.Add(userPartyInvite);

        RestNotice restNoticeRequest = new RestNotice(
            reqSend,
            new RestNotice.Success(SuccessNotice),
            new RestNotice.Failure(FailureNotice),
            null
            );
        StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restNoticeRequest));
    }

    static public void NotificationSendPrivateMessage(StarPrivateMessagingHistory.MessageToSendInfo messageToSendInfo)
    {
        if (messageToSendInfo == null)
        {
            return;
        }
        PrivateMessageSendInProgress = true;

        NotificationUserPrivateMsg notificationUserPrivateMsgs = new NotificationUserPrivateMsg();
        notificationUserPrivateMsgs.message = messageToSendInfo.message;
        notificationUserPrivateMsgs.receiverIds.Add(messageToSendInfo.toZenmetorID);
        notificationUserPrivateMsgs.senderId = NetworkUserProxy.Instance.ZenmetorId;
        // The message's creation time travels as a text parameter.
        notificationUserPrivateMsgs.parameters.Add(messageToSendInfo.dateCreated.ToString());

        NotificationRequest reqSend = new NotificationRequest();
        reqSend.notificationUserPrivateMsgs.Add(notificationUserPrivateMsgs);

        // Passes the long-polling host name where the other notices pass null.
        RestNotice restNoticeRequest = new RestNotice(
            reqSend,
            new RestNotice.Success(SuccessPrivateMessageNotice),
            new RestNotice.Failure(FailurePrivateMessageNotice),
            NetworkManager.Instance.LongPollingHostname
            );
        StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restNoticeRequest));
    }

    static public void SuccessPrivateMessageNotice(RestNotice restNotice)
    {
        // Success removes a message from the history's send queue; failure leaves the queue alone
        // and only clears the flag.
        gtSingleton<StarPrivateMessagingHistory>.Instance.RemoveMessageToSend();
        PrivateMessageSendInProgress = false;
    }

    static public void FailurePrivateMessageNotice(Error error)
    {
        string errorString = string.Empty;

        if (error != null)
        {
            errorString = error.message.ToString();
        }

        PrivateMessageSendInProgress = false;
    }

    static public void SuccessNotice(RestNotice restNotice)
    {
        InProgress = false;
    }

    static public void OriginalFriendInviteSuccess(RestNotice restNotice)
    {
        InProgress = false;

        // The confirmation dialog appears only when a dialog manager exists; its button runs
        // DialogOkay.
        if (gtStaticComponent<StarDialogManager>.Instance != null)
        {
            string body = gtVariableTable.GetStringWithFailedLoc("friend_invite_has_been_sent");
            string buttonText = gtVariableTable.GetStringWithFailedLoc("general_ok");
            gtStaticComponent<StarDialogManager>.Instance.SetupDialog(string.Empty, body, buttonText, DialogOkay, null, null, -1, -1);
        }
    }

    static public void FollowupFriendInviteSuccess(RestNotice restNotice)
    {
        InProgress = false;
    }


    static public void FailureNotice(Error error)
    {
        string errorString = string.Empty;

        if (error != null)
        {
            errorString = error.message.ToString();
        }

        // Without a dialog manager, the failure is silent and InProgress stays true.
        if (gtStaticComponent<StarDialogManager>.Instance != null)
            gtStaticComponent<StarDialogManager>.Instance.SetupDialog(string.Empty, "Notice Fail \n" + errorString, "Okay", DialogOkay, null, null, -1, -1);
    }

    /// <summary>
    /// Also used as the button handler for the self-invite and invite-sent dialogs, so it clears
    /// InProgress even when no request failed.
    /// </summary>
    private static void DialogOkay(System.Object empty)
    {
        InProgress = false;
        gtStaticComponent<StarDialogManager>.Instance.Hide();
    }

    
}
