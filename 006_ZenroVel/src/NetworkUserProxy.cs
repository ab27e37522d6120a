/*
 * Mirrors the local player's profile and save data to and from a server-side User record, and
 * turns sync payloads from the server into a local inbox and album feed. SaveUserObject copies
 * save-group files and live player stats into m_User and returns a bitmask of DirtyFlag bits
 * naming the fields it filled; LoadUserObject writes m_User's save groups back into a caller's
 * dictionary. RecieveMsgs walks each notification list of a SyncResponse, validating gifts and
 * friend invites, adding accepted ones to the inbox and rejecting or acknowledging the rest, then
 * asynchronously requests the player's albums to create vote and bracket messages.
 * NetworkUserProxy is a lazily created singleton that persists login identifiers in PlayerPrefs
 * and holds the payload security received from the server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using pellaNo;
using AppProtos;
using AppProtoSerializers;
using static StarLogger;
using PlayerSave;

/// <summary>
/// Per-player state shared by save upload, save restore and message sync: m_User is filled by
/// SaveUserObject and by ProcessLoginRespone and read by LoadUserObject, while the inbox and album
/// feed are built up incrementally by RecieveMsgs and its callbacks.
/// </summary>
public class UserWebInfo
{
    /// <summary>
    /// Each member's ordinal is a bit position in the mask SaveUserObject returns, so Energy is 1
    /// &lt;&lt; 0 = 1 and GameSave is 1 &lt;&lt; 10 = 1024. The thirty members use bits 0 to 29; C#
    /// masks an int shift count to five bits, so a member at position 32 or beyond would land on
    /// the same bit as its position minus 32. Reordering members changes every bit a receiver of
    /// the mask sees. SaveUserObject sets no bit for StreetCredValue, the RelationType members or
    /// GuildName.
    /// </summary>
    public enum DirtyFlag
    {
        Energy,
        XP,
        Level,
        SoftCurrency,
        HardCurrency,
        ClothingInfo,
        CurrentClothing,
        QuestData,
        ProjectData,
        NpcData,
        GameSave,
        FriendList,
        UserName,
        IsBoy,
        Style,
        Fame,
        StreetCredValue,
        RelationTypeOne,
        RelationTypeTwo,
        RelationTypeThree,
        RelationTypeFour,
        RelationTypeFive,
        Description,
        Motto,
        Fans,
        GuildName,
        CribData,
        LockedCribList,
        ThirdCurrency,
        BlackList
    }

    public string userId = string.Empty;
    public List<Pair<string, byte[]>> UserSaveInfo = new List<Pair<string, byte[]>>();
    public User m_User = new User();

    /// <summary>
    /// Kept sorted newest first by DateCreated and unique by msgID, because AddToInbox is the only
    /// method in this class that appends to it.
    /// </summary>
    public List<InboxMessage> userInbox = new List<InboxMessage>();
    /// <summary>
    /// Feed entries in arrival order; both producers in this class check msgID before appending, so
    /// an id they add appears at most once.
    /// </summary>
    public LinkedList<AlbumFeedMsg> albumMsgs = new LinkedList<AlbumFeedMsg>();

    /// <summary>
    /// The last payload passed to RecieveMsgs, stored before any of its lists are processed.
    /// </summary>
    public SyncResponse messageInboxPayload = null;
    // DEBUG
    public static int DebugFakeInboxMessages = 0;

    /// <summary>
    /// While false, RecieveMsgs skips album broadcasts entirely, including the leaderboard
    /// fallback.
    /// </summary>
    private bool debugEnableAlbumBroadcastMessages = true;

    /// <summary>
    /// Linear scan returning the first feed entry whose albumID matches, or null. It reads the list
    /// held by NetworkManager.Instance.userInfo rather than this instance's albumMsgs, so the
    /// result comes from whichever UserWebInfo the manager currently holds.
    /// </summary>
    public AlbumFeedMsg FindAlbumFeedMessage(string albumID)
    {
        foreach (AlbumFeedMsg msg in NetworkManager.Instance.userInfo.albumMsgs)
        {
            if (msg.albumID == albumID)
            {
                return msg;
            }
        }

        return null;
    }

    // DEBUG
    public void DebugEnableAlbumBroadcastMessages(bool enable)
    {
        // Disabling also empties the feed at once; re-enabling restores nothing, and entries
        // return only through later RecieveMsgs calls.
        debugEnableAlbumBroadcastMessages = enable;
        if (enable == false)
        {
            albumMsgs.Clear();
        }
    }

    /// <summary>
    /// Builds the upload record and returns a bitmask of DirtyFlag bits, one per field it filled.
    /// Save-group files are read from StarProtoBufSerialization.savePath; when a file is absent the
    /// field keeps whatever m_User already held, so a value from an earlier call or from login
    /// still sets its bit. Stats, crib lists and the block list are copied from StarPlayerInfo on
    /// every call and their bits are always set. With only the game-info file present and no
    /// earlier group data, the mask includes GameSave (1024) alongside Energy (1) and the other
    /// stat bits.
    /// </summary>
    public int SaveUserObject()
    {
        int count = 0;

        // grab game info
        if (File.Exists(StarProtoBufSerialization.savePath + "GROUP_GAMEINFO"))
        {
            m_User.gameSave = File.ReadAllBytes(StarProtoBufSerialization.savePath + "GROUP_GAMEINFO");
        }

        if (m_User.gameSave != null)
        {
            count |= 1 << (int)DirtyFlag.GameSave;
        }

        // grab clothing info
        if (File.Exists(StarProtoBufSerialization.savePath + "GROUP_CLOTHINGINFO"))
        {
            m_User.clothingInfo = File.ReadAllBytes(StarProtoBufSerialization.savePath + "GROUP_CLOTHINGINFO");
        }

        if (m_User.clothingInfo != null)
        {
            count |= 1 << (int)DirtyFlag.ClothingInfo;

            // Current clothing is sent only alongside clothing info, so the CurrentClothing bit is
            // set exactly when the ClothingInfo bit is.
            m_User.currentClothing = StarPlayerInfo.Instance.getSendableCurrentClothing();

            count |= 1 << (int)DirtyFlag.CurrentClothing;
        }


        // grab project info
        if (File.Exists(StarProtoBufSerialization.savePath + "GROUP_PROJECTINFO"))
        {
            m_User.projectData = File.ReadAllBytes(StarProtoBufSerialization.savePath + "GROUP_PROJECTINFO");
        }

        if (m_User.projectData != null)
        {
            count |= 1 << (int)DirtyFlag.ProjectData;
        }

        // grab quest info
        if (File.Exists(StarProtoBufSerialization.savePath + "GROUP_QUESTINFO"))
        {
            m_User.questData = File.ReadAllBytes(StarProtoBufSerialization.savePath + "GROUP_QUESTINFO");
        }

        if (m_User.questData != null)
        {
            count |= 1 << (int)DirtyFlag.QuestData;
        }

        //friend list
        m_User.friends.Clear();
        // Friends are the union of social-platform friend ids and locally added friend ids, sorted
        // and de-duplicated, so an id present in both sources is sent once.
        List<string> friendPlayerIds = new List<string>();
        if (StarFindIDProcess.FriendSocialIDs != null && StarFindIDProcess.FriendSocialIDs.Count > 0)
        {
            var alllUserFriendZenmetorIDs = StarFindIDProcess.FriendSocialIDs.Values.Select(x => x.zenmetorId).ToList();
            friendPlayerIds.AddRange(alllUserFriendZenmetorIDs);
        }

        friendPlayerIds.AddRange(StarPlayerInfo.Instance.LocalFriendPlayerZenmetorIDs);
        friendPlayerIds.Sort();
        m_User.friends.AddRange(friendPlayerIds.Distinct().ToList());

        if (m_User.friends != null)
        {
            count |= 1 << (int)DirtyFlag.FriendList;
        }

        //locked cribs
        m_User.lockedCribId.Clear();
        // The crib lock list, and below it the block list, are cleared and refilled rather than
        // appended to, so repeated calls do not accumulate stale ids.
        m_User.lockedCribId.AddRange(StarPlayerInfo.Instance.LockedCribs);
        count |= 1 << (int)DirtyFlag.LockedCribList;

        // blackList
        m_User.blackList.Clear();
        m_User.blackList.AddRange(StarPlayerInfo.Instance.BlockedPlayers);
        count |= 1 << (int)DirtyFlag.BlackList;

        // NPC data is not read from disk here; its bit is set only if m_User already carries NPC
        // data, for example from the login User stored by ProcessLoginRespone.
        if (m_User.npcData != null)
        {
            count |= 1 << (int)DirtyFlag.NpcData;
        }
        // player level & xp
        m_User.level = StarPlayerInfo.Instance.m_CurLevel;
        count |= 1 << (int)DirtyFlag.Level;

        m_User.xp = StarPlayerInfo.Instance.m_CurXP;
        count |= 1 << (int)DirtyFlag.XP;

        // player prem
        m_User.hardCurrency = StarPlayerInfo.Instance.m_Prem;
        count |= 1 << (int)DirtyFlag.HardCurrency;

        // player cash
        m_User.softCurrency = StarPlayerInfo.Instance.m_Cash;
        count |= 1 << (int)DirtyFlag.SoftCurrency;

        // player energy
        m_User.energy = StarPlayerInfo.Instance.m_CurEnergy;
        count |= 1 << (int)DirtyFlag.Energy;

        // player name
        m_User.username = StarPlayerInfo.Instance.m_CharacterFirstName;
        count |= 1 << (int)DirtyFlag.UserName;

        // player gender
        m_User.isBoy = StarPlayerInfo.Instance.m_isBoy;
        count |= 1 << (int)DirtyFlag.IsBoy;

        // player motto
        m_User.motto = StarPlayerInfo.Instance.m_CurMotto;
        count |= 1 << (int)DirtyFlag.Motto;

        // player description
        m_User.description = StarPlayerInfo.Instance.m_CurAboutMe;
        count |= 1 << (int)DirtyFlag.Description;

        // player style
        m_User.style = StarPlayerInfo.Instance.m_CurStyle;
        count |= 1 << (int)DirtyFlag.Style;

        // player fame
        m_User.fame = (int)(100 * StarPlayerInfo.Instance.m_CurFame + 0.0001);
        // Fame, assigned just above, is sent as an integer in hundredths. The 0.0001 guards the
        // truncating cast: if 100 times the fame comes out as 56.99999 through floating-point
        // error, adding 0.0001 gives 57.00009 and the cast keeps 57 instead of 56.
        count |= 1 << (int)DirtyFlag.Fame;

        // player fans
        m_User.fans = StarPlayerInfo.Instance.m_CurFans;
        count |= 1 << (int)DirtyFlag.Fans;

        // thirdCurrency
        m_User.thirdCurrency = StarPlayerInfo.Instance.m_ThirdCurrency;
        count |= 1 << (int)DirtyFlag.ThirdCurrency;

        // cribData
        m_User.cribId.Clear();
        // Refilled after clearing, so the sent crib ids match the player's current list exactly.
        m_User.cribId.AddRange(StarPlayerInfo.Instance.GetCribList());
        count |= 1 << (int)DirtyFlag.CribData;

        return count;
    }

    /// <summary>
    /// Merges the server record into the caller's save-group dictionary. For each of the four
    /// groups, useWebSave makes the server bytes replace any local entry; otherwise they only fill
    /// a group the dictionary lacks. A null field on m_User is stored as a null value under its key
    /// rather than skipped.
    /// </summary>
    public void LoadUserObject(ref Dictionary<string, byte[]> saveGroups, bool useWebSave)
    {
        if ((useWebSave == true) || (saveGroups.ContainsKey("GROUP_GAMEINFO") == false))
        {
            if (saveGroups.ContainsKey("GROUP_GAMEINFO"))
            {
                // Removal comes first because Dictionary.Add throws ArgumentException on an
                // existing key.
                saveGroups.Remove("GROUP_GAMEINFO");
            }

            saveGroups.Add("GROUP_GAMEINFO", m_User.gameSave);
        }

        if ((useWebSave == true) || (saveGroups.ContainsKey("GROUP_CLOTHINGINFO") == false))
        {
            if (saveGroups.ContainsKey("GROUP_CLOTHINGINFO"))
            {
                saveGroups.Remove("GROUP_CLOTHINGINFO");
            }

            saveGroups.Add("GROUP_CLOTHINGINFO", m_User.clothingInfo);
        }

        if ((useWebSave == true) || (saveGroups.ContainsKey("GROUP_PROJECTINFO") == false))
        {
            if (saveGroups.ContainsKey("GROUP_PROJECTINFO"))
            {
                saveGroups.Remove("GROUP_PROJECTINFO");
            }

            saveGroups.Add("GROUP_PROJECTINFO", m_User.projectData);
        }

        if ((useWebSave == true) || (saveGroups.ContainsKey("GROUP_QUESTINFO") == false))
        {
            if (saveGroups.ContainsKey("GROUP_QUESTINFO"))
            {
                saveGroups.Remove("GROUP_QUESTINFO");
            }

            saveGroups.Add("GROUP_QUESTINFO", m_User.questData);
        }

        // AddCrib runs for every crib id in the record whether or not the web save is used.
        foreach (int cribId in m_User.cribId)
        {
            StarPlayerInfo.Instance.AddCrib(cribId);
        }

        // NPC data is unpacked only when the web save wins or no NPC folder exists yet, so an
        // existing local folder is left untouched when useWebSave is false.
        string directoryName = StarGameManager.Instance.persistentDataPath + "/NPC";
        bool doesDirectoryExist = Directory.Exists(directoryName);

        if ((useWebSave == true) || (doesDirectoryExist == false))
        {
            // CreateDirectory returns without error when the folder already exists, which covers
            // the useWebSave case where it may.
            Directory.CreateDirectory(directoryName);

            if (m_User.npcData != null)
            {
                StarFileManager.DecompressToDirectory(m_User.npcData, directoryName, null);
            }
        }
    }

    public void WipeWebSave()
    {
    }

    /// <summary>
    /// Null messages and ones whose msgID is already present are dropped, and after each insert the
    /// list is re-sorted newest first: with DateCreated values 5 and 9 present, adding 7 yields 9,
    /// 7, 5. A second message sharing an id is discarded even if its content differs.
    /// </summary>
    private void AddToInbox(InboxMessage inboxMsg)
    {
        if (inboxMsg == null)
        {
            return;
        }

        // Don't allow duplicate messages
        if (LivesInInbox(inboxMsg.msgID))
        {
            return;
        }

        userInbox.Add(inboxMsg);
        userInbox.Sort((x, y) => { return y.DateCreated.CompareTo(x.DateCreated); });
    }

    /// <summary>
    /// Linear scan by msgID, so each AddToInbox costs time proportional to the inbox size plus a
    /// full sort.
    /// </summary>
    private bool LivesInInbox(string messageID)
    {
        if (userInbox.Any(x => { return x.msgID == messageID; }))
        {
            return true;
        }

        return false;
    }

    public void ClearInbox()
    {
        userInbox.Clear();
    }

    /// <summary>
    /// Parses a gift id and builds the matching inbox message, returning null for anything it
    /// cannot or will not deliver; every caller in this class rejects the notification on null.
    /// Forms are recognised by prefix: clothing%gender%name and furniture%name, and any id with
    /// neither prefix is treated as currency in the form name%amount.
    /// </summary>
    private InboxMessage CreateGiftInboxMessage(
        string messageID,
        string messageBodyLocTag,
        List<string> messageBodyParams,
        string titleLocTag,
        string giftID,
        AckEntry.NotificationType notificationType,
        long dateCreated)
    {
        if (giftID.StartsWith("clothing%"))
        {
            // Clothing gift
            string[] parseBuffer = giftID.Split('%');
            // Exactly three parts are required, so a clothing name containing '%' splits further
            // and is rejected.
            if (parseBuffer.Length != 3)
            {
                // Not valid message body.
                // Malformed parse.
                return null;
            }

            string genderString = parseBuffer[1];
            string clothingName = parseBuffer[2];

            // Only the literal lowercase strings male and female pass; anything else, including
            // other casing, refuses the gift.
            if ((genderString != "male") &&
                (genderString != "female"))
            {
                // Malformed gender
                return null;
            }

            // Clothing for the other gender is refused rather than delivered, so such a gift never
            // reaches the inbox.
            if (StarPlayerInfo.Instance.m_isBoy == true &&
                genderString == "female")
            {
                // Player is male, and clothing is meant for a female
                return null;
            }
            else if (StarPlayerInfo.Instance.m_isBoy == false &&
                     genderString == "male")
            {
                // Player is female, and clothing is meant for a male
                return null;
            }

            // Lookup already for the player
            StarPlayerInfo.Customization customization = StarPlayerInfo.Instance.storeData.GetCustomizationForName(clothingName);
            // A name the store data does not know yields null.
            if (customization == null)
            {
                // Bogus clothing name
                return null;
            }

            // Items the player already owns are refused, so this path never grants the same item
            // twice.
            if (StarPlayerInfo.Instance.DoesOwnCustomization(false, customization) == true)
            {
                // Already have this item.
                return null;
            }

            WebMsgClothingGift outputMsg = new WebMsgClothingGift(notificationType, messageID, messageBodyLocTag, messageBodyParams, titleLocTag, clothingName, dateCreated);

            return outputMsg;
        }
        else if (giftID.StartsWith("furniture%"))
        {
            // Furniture gift
            string[] parseBuffer = giftID.Split('%');
            // Exactly two parts are required; unlike clothing, the furniture name is passed on
            // with no store lookup or ownership check.
            if (parseBuffer.Length != 2)
            {
                // Not valid message body.
                // Malformed parse.
                return null;
            }

            string furnitureName = parseBuffer[1];

            WebMsgFurnitureGift outputMsg = new WebMsgFurnitureGift(notificationType, messageID, messageBodyLocTag, messageBodyParams, titleLocTag, furnitureName, dateCreated);

            return outputMsg;
        }
        else
        {
            // Currency gift
            string[] parseBuffer = giftID.Split('%');
            // Trace: an id of the form <name>%250 splits into two parts, giving currency name
            // <name> and amount 250. An amount that is not a valid 32-bit integer, whether
            // non-numeric or too large, makes TryParse fail and the gift is refused; a leading
            // minus sign does parse.
            if (parseBuffer.Length != 2)
            {
                // Not valid message body.
                // Malformed parse.
                return null;
            }

            string currencyName = parseBuffer[0];
            int currencyAmount;
            if (Int32.TryParse(parseBuffer[1], out currencyAmount) == false)
            {
                // Can't parse the amount.
                return null;
            }

            WebMsgCurrencyGift outputMsg = new WebMsgCurrencyGift(notificationType, messageID, messageBodyLocTag, messageBodyParams, titleLocTag, currencyName, currencyAmount, dateCreated);

            return outputMsg;
        }
    }

    // DEBUG
    private void AddRandomAlbumsFeedMessages()
    {
        // Fallback used when a payload carries no broadcasts: fetches the top 10 entries of the
        // global leaderboard, then those albums, and appends a feed entry per album. Both requests
        // complete asynchronously, so entries appear after RecieveMsgs has returned.
        RestLeaderboard restLeaderboard = new RestLeaderboard(DesignVariables.GlobalLeaderboardKey, 10, (RestLeaderboard restLeaderboard2) =>
        {
            LeaderboardResponse leaderboardResponse = restLeaderboard2.PayloadReply;

            List<String> albumIDs = leaderboardResponse.leaderboardEntries.Select(x => x.albumId).ToList();

            RestFindAlbums.Send(albumIDs, (FindAlbumsResponse albumResponses) =>
            {
                // An empty album response leaves the feed unchanged.
                if (albumResponses.albums.Count == 0)
                {
                    return;
                }

                for (int i = 0; i < albumResponses.albums.Count; i++)
                {
                    Album album = albumResponses.albums[i];

                    // Rank and score come from the leaderboard entry with the same album id; a
                    // negative rank or score, or an album already in the feed, is skipped. The
                    // album id doubles as msgID so duplicate checks match across calls and against
                    // broadcast entries.
                    LeaderboardEntry leaderboardEntry = leaderboardResponse.leaderboardEntries.Find(x => x.albumId == album.id);
                    int rank = leaderboardEntry.rank;
                    long votes = (long)leaderboardEntry.score;

                    if ((rank < 0) ||
                        (votes < 0) ||
                        albumMsgs.Any(x => x.msgID == album.id))
                    {
                        continue;
                    }

                    AlbumFeedMsg albumFeedMsg = new AlbumFeedMsg();
                    albumFeedMsg.senderID = album.authorId;
                    albumFeedMsg.albumID = album.id;
                    albumFeedMsg.msgID = album.id;
                    albumFeedMsg.deliveryType = AlbumFeedMsg.DeliveryType.ServerMessage;

                    albumMsgs.AddLast(new LinkedListNode<AlbumFeedMsg>(albumFeedMsg));
                }
            },
            null);
        },
        null);

        // The leaderboard request runs only once started as a coroutine on the game manager; the
        // album lookup is sent from its callback.
        StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restLeaderboard));
    }

    /// <summary>
    /// Handles one sync payload in a fixed order: server events, general messages, server gifts,
    /// gem grants, user-specific gifts and messages, album broadcasts, friend invites and user
    /// gifts, then a request for the player's own albums. Rejections and acknowledgements go out
    /// through StarAckProcess or a message's AckMessage as each item is judged. The album request
    /// and everything it triggers finish later, in callbacks.
    /// </summary>
    public void RecieveMsgs(SyncResponse p_Payload)
    {
        messageInboxPayload = p_Payload;

        foreach (NotificationServerEvent notificationServerEvent in p_Payload.notificationServerEvents)
        {
            if (TelrotecEventManager.Instance != null)
            {
                // Each event is handled inside its own try, so an exception from one handler is
                // logged and the remaining events still run. Without a TelrotecEventManager no
                // event is handled.
                try
                {
                    TelrotecEventManager.Instance.HandleServerMessage(notificationServerEvent);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        foreach (NotificationServerGeneral notificationServerGeneral in p_Payload.notificationServerGenerals)
        {
            const AckEntry.NotificationType notifiyType = AckEntry.NotificationType.message;

            // General messages carry no gift and go straight to the inbox; a repeated id is
            // dropped by AddToInbox.
            WebInboxMessage inboxMsg = new WebInboxMessage(notifiyType, notificationServerGeneral.id.ToString(), notificationServerGeneral.message, notificationServerGeneral.parameters, notificationServerGeneral.title, notificationServerGeneral.dateCreated);
            AddToInbox(inboxMsg);
        }

        // DEBUG
        for (int i = 0; i < DebugFakeInboxMessages; ++i)
        {
            // Fake messages are added only when DebugFakeInboxMessages is above zero. Their
            // DateCreated is 999999 + 10000 * i, so message 0 gets 999999 and message 2 gets
            // 1019999, and later fakes sort ahead of earlier ones.
            const AckEntry.NotificationType notifiyType = AckEntry.NotificationType.message;

            WebInboxMessage inboxMsg = new WebInboxMessage(notifiyType, "fake_message_" + i, "fake_message_body_" + i, null, "fake_message_title_" + i, 999999 + (10000 * i));
            AddToInbox(inboxMsg);
        }

        foreach (NotificationServerGift notificationServerGift in p_Payload.notificationServerGifts)
        {
            // An id already in the inbox is skipped before any validation, so a gift redelivered
            // in a later sync is neither rebuilt nor rejected.
            if (LivesInInbox(notificationServerGift.id.ToString()) == true)
            {
                continue;
            }

            const AckEntry.NotificationType notifiyType = AckEntry.NotificationType.serverGift;

            // A gift notification with no gift ids cannot be delivered and is rejected to the
            // server.
            if (notificationServerGift.giftIds.Count == 0)
            {
                StarAckProcess.RejectMessage(notificationServerGift.id.ToString(), AckEntry.NotificationType.serverGift);
                continue;
            }

            // Only parse the first gift.
            string giftID = notificationServerGift.giftIds[0];

            // Only the first gift id is used; a null result from CreateGiftInboxMessage rejects
            // the whole notification.
            InboxMessage inboxMsg = CreateGiftInboxMessage(notificationServerGift.id.ToString(), notificationServerGift.message, notificationServerGift.parameters, notificationServerGift.title, giftID, notifiyType, notificationServerGift.dateCreated);
            if (inboxMsg != null)
            {
                AddToInbox(inboxMsg);
            }
            else
            {
                StarAckProcess.RejectMessage(notificationServerGift.id.ToString(), AckEntry.NotificationType.serverGift);
            }
        }

        foreach (NotificationServerSpecificGems notificationServerSpecificGems in p_Payload.notificationServerSpecificGemses)
        {
            const AckEntry.NotificationType notifiyType = AckEntry.NotificationType.serverSpecificGems;

            // Gem grants bypass CreateGiftInboxMessage and all its checks; the payload amount is
            // cast to int.
            WebMsgCurrencyGift webMsgCurrencyGift = new WebMsgCurrencyGift(notifiyType, notificationServerSpecificGems.id, notificationServerSpecificGems.message, notificationServerSpecificGems.parameters, notificationServerSpecificGems.title, notificationServerSpecificGems.currencyName, (int)notificationServerSpecificGems.currencyAmount, notificationServerSpecificGems.dateCreated);
            AddToInbox(webMsgCurrencyGift);
        }

        foreach (NotificationServerSpecificGift notificationServerSpecificGift in p_Payload.notificationServerSpecificGifts)
        {
            const AckEntry.NotificationType notifiyType = AckEntry.NotificationType.userSpecificGift;

            // Unlike the server-gift loop, this one also handles a null giftIds list and has no
            // early inbox check, so a repeated id that still parses reaches AddToInbox and is
            // dropped there.
            if (notificationServerSpecificGift.giftIds == null || notificationServerSpecificGift.giftIds.Count == 0)
            {
                StarAckProcess.RejectMessage(notificationServerSpecificGift.id, AckEntry.NotificationType.userSpecificGift);
            }
            else
            {
                // Only parse the first gift.
                string giftID = notificationServerSpecificGift.giftIds[0];

                InboxMessage inboxMsg = CreateGiftInboxMessage(notificationServerSpecificGift.id.ToString(), notificationServerSpecificGift.message, notificationServerSpecificGift.parameters, notificationServerSpecificGift.title, giftID, notifiyType, notificationServerSpecificGift.dateCreated);
                if (inboxMsg != null)
                {
                    AddToInbox(inboxMsg);
                }
                else
                {
                    StarAckProcess.RejectMessage(notificationServerSpecificGift.id, AckEntry.NotificationType.userSpecificGift);
                }
            }
        }

        foreach (NotificationServerSpecific notificationServerSpecific in p_Payload.notificationServerSpecifics)
        {
            const AckEntry.NotificationType notifiyType = AckEntry.NotificationType.userSpecific;

            WebInboxMessage inboxMsg = new WebInboxMessage(notifiyType, notificationServerSpecific.id, notificationServerSpecific.message, notificationServerSpecific.parameters, notificationServerSpecific.title, notificationServerSpecific.dateCreated);
            AddToInbox(inboxMsg);
        }

        if (debugEnableAlbumBroadcastMessages == true)
        {
            // When the payload has no broadcasts, the top leaderboard albums are requested
            // instead; the loop below then has nothing to do.
            List<NotificationUserAlbumBroadcast> notificationUserAlbumBroadcasts = p_Payload.notificationUserAlbumBroadcasts;

            if (notificationUserAlbumBroadcasts.Count == 0)
            {
                AddRandomAlbumsFeedMessages();
            }

            foreach (NotificationUserAlbumBroadcast userAlbumBroadcast in notificationUserAlbumBroadcasts)
            {
                // Broadcasts whose msgID is already in the feed are skipped, and only the first
                // album id of each broadcast is kept.
                bool isNewMsg = !albumMsgs.Any(album => album.msgID == userAlbumBroadcast.id);

                if (isNewMsg == false)
                {
                    continue;
                }

                AlbumFeedMsg albumFeedMsg = new AlbumFeedMsg();
                albumFeedMsg.senderID = userAlbumBroadcast.senderId;
                albumFeedMsg.albumID = userAlbumBroadcast.albumIds[0];
                albumFeedMsg.msgID = userAlbumBroadcast.id;
                albumFeedMsg.deliveryType = AlbumFeedMsg.DeliveryType.ServerMessage;

                albumMsgs.AddLast(new LinkedListNode<AlbumFeedMsg>(albumFeedMsg));
            }
        }
        // Each invite either waits in the inbox for the player, is settled immediately, or, when
        // unfriend is set, removes the sender at once.
        foreach (NotificationUserFriendInvite notificationUserFriendInvite in p_Payload.notificationUserFriendInvites)
        {
            if (notificationUserFriendInvite.unfriend == false)
            {
                WebMsgFriendInvite friendWebMessage = new WebMsgFriendInvite(notificationUserFriendInvite.source, notificationUserFriendInvite.id, notificationUserFriendInvite.senderId, notificationUserFriendInvite.senderName, notificationUserFriendInvite.dateCreated);

                // A Facebook request is applied only when its message equals the Hash of "<sender
                // id>::<own ZenmetorId>". A mismatch is neither acknowledged nor put in the inbox.
                if (notificationUserFriendInvite.source == SourceType.FacebookFriendRequest)
                {
                    // check if user exists, add to friends list
                    string loginId = NetworkUserProxy.Instance.ZenmetorId;
                    // Compared against the string form of gtHelpers.Hash's result. A matching,
                    // unblocked sender is added as a local friend if not one already, and the
                    // message still goes to the inbox; a matching blocked sender is rejected.
                    string hashed = gtHelpers.Hash(friendWebMessage.FriendZenmetorID + "::" + loginId).ToString();

                    if (string.Equals(hashed, notificationUserFriendInvite.message))
                    {
                        bool isblockedPlayer = StarPlayerInfo.Instance.IsBlockedPlayerId(friendWebMessage.FriendZenmetorID);
                        if (isblockedPlayer == false)
                        {
                            if (StarPlayerInfo.Instance.IsFriendPlayerId(friendWebMessage.FriendZenmetorID) == false)
                            {
                                StarPlayerInfo.Instance.AddLocalFriendPlayerId(friendWebMessage.FriendZenmetorID);
                                StarAnalyticsEvents.FriendAcceptEvent(friendWebMessage.FriendZenmetorID);
                            }

                            AddToInbox(friendWebMessage);
                        }
                        else
                        {
                            friendWebMessage.AckMessage(AckEntry.AckType.reject, null);
                        }
                    }
                }
                else
                {
                    // Requests from existing friends are accepted and from blocked players
                    // rejected without reaching the inbox; only undecided requests wait for the
                    // player.
                    if (StarPlayerInfo.Instance.IsFriendPlayerId(friendWebMessage.FriendZenmetorID))
                    {
                        // If we already have the player as a friend
                        friendWebMessage.AckMessage(AckEntry.AckType.accept, null);
                    }
                    else if (StarPlayerInfo.Instance.IsBlockedPlayerId(friendWebMessage.FriendZenmetorID))
                    {
                        // If the player was blocked
                        friendWebMessage.AckMessage(AckEntry.AckType.reject, null);
                    }
                    else
                    {
                        // Left in the inbox so the player decides; no acknowledgement is sent for
                        // it here.
                        AddToInbox(friendWebMessage);
                    }
                }
            }
            else
            {
                // Special case.  We need to process this immediately.

                // This is only used to ack the message.
                StarAckProcess.AckMessage(notificationUserFriendInvite.id, AckEntry.NotificationType.userDelete);

                // The delete is acknowledged before the friend is removed locally, and both happen
                // during this sync rather than through the inbox.
                StarPlayerInfo.Instance.RemoveFriend(notificationUserFriendInvite.senderId);
            }
        }

        foreach (NotificationUserGiftGive notificationUserGiftGive in p_Payload.notificationUserGiftGives)
        {
            // Already-queued gifts are skipped before any gift is parsed, so a redelivered
            // notification is neither re-added nor rejected.
            if (LivesInInbox(notificationUserGiftGive.id.ToString()) == true)
            {
                continue;
            }

            const AckEntry.NotificationType notifiyType = AckEntry.NotificationType.giftFromUser;

            bool atLeastOneGiftAdded = false;
            // One message is built per gift id, but all share the notification id, so AddToInbox
            // keeps only the first that parses and drops the rest as duplicates. The notification
            // is rejected only when none of its gift ids parses.
            foreach (string giftID in notificationUserGiftGive.giftIds)
            {
                List<string> messageBodyParams = new List<string>();
                messageBodyParams.Add(notificationUserGiftGive.senderName);

                InboxMessage inboxMsg = CreateGiftInboxMessage(notificationUserGiftGive.id.ToString(), "notification_gift_from_friend_body", messageBodyParams, "notification_gift_from_friend_title", giftID, notifiyType, notificationUserGiftGive.dateCreated);
                if (inboxMsg != null)
                {
                    int stylePointsAmount;
                    // When the title parses as an integer it is attached as a stylePoints extra
                    // parameter; an empty or non-numeric title attaches nothing.
                    if (string.IsNullOrEmpty(notificationUserGiftGive.title) == false &&
                        Int32.TryParse(notificationUserGiftGive.title, out stylePointsAmount) == true)
                    {
                        inboxMsg.AddExtraParam("stylePoints", stylePointsAmount);
                    }

                    AddToInbox(inboxMsg);
                    atLeastOneGiftAdded = true;
                }
            }

            if (atLeastOneGiftAdded == false)
            {
                StarAckProcess.RejectMessage(notificationUserGiftGive.id.ToString(), AckEntry.NotificationType.giftFromUser);
            }
        }

        foreach (NotificationUserPartyInvite notificationUserPartyInvite in p_Payload.notificationUserPartyInvites)
        {
        }

        // The player's own albums are fetched by ZenmetorId only after every payload list has been
        // processed; the inbox changes below happen when the response arrives.
        RestFindUserAlbums.Send(NetworkUserProxy.Instance.ZenmetorId, (FindUserAlbumsResponse findUserAlbumsSuccess) =>
        {
            long curTimestamp = gtHelpers.GetCurrentTimeMilliSeconds();

            List<Album> albums = findUserAlbumsSuccess.albums;
            List<string> albumIDsBatch = new List<string>();
            foreach (Album album in albums)
            {
                string songID = album.id;

                // Albums with no matching local song are skipped.
                StarPlayerInfo.SongInfo song = StarGameManager.Instance.m_Player.FindSongByAlbumID(songID);
                if (song == null)
                {
                    continue;
                }

                //
                // BRACKET CHANGE.
                // Do we congrats/commiserate?
                //
                bool isPlayerFinished = (album.finalBracketAlbumCount != -1);
                // A finalBracketAlbumCount other than -1 marks the album as finished; a bracket
                // message is created only if none is saved for the song, so repeated syncs create
                // it once.
                SongFinishedBracketChangeMessageSaveData bracketRawData;
                if (isPlayerFinished == true &&
                    StarPlayerInfo.Instance.TryGetSongFinishedMessageData(songID, out bracketRawData) == false)
                {
                    // Create a bracket change message if it doesn't exist and is needed.
                    StarPlayerInfo.Instance.CreateAlbumFinishedBracketChangeMessage(songID, album.finalBracketRank, album.finalGlobalRank, album.finalBracketAlbumCount);
                }

                //
                // VOTE RECEIVED
                //
                bool isPlayerFinished2 = (album.finalVoteCounter != -1);
                // With a final vote count, a vote message is created when none exists, when the
                // count has grown, or when the latest message's SongExpired is false. Albums
                // without a final count may join the refresh batch instead.
                if (isPlayerFinished2 == true)
                {
                    SongVoteReceivedMessageSaveData lastMessage = StarPlayerInfo.Instance.LatestVoteReceivedMessage(songID);
                    if (lastMessage == null ||
                        lastMessage.CurrentVotes < album.finalVoteCounter ||
                        lastMessage.SongExpired == false)
                    {
                        StarPlayerInfo.Instance.CreateVoteReceivedMessage(
                            songID,
                            album.finalVoteCounter,
                            album.finalScore,
                            true);
                    }
                }
                else
                {
                    // Player has neither been bumped nor finished.

                    bool doesMessageNeedRefresh =
                        (curTimestamp > album.dateCreated + (DesignVariables.VotesReceivedRefreshTimeMinutes * StarConstants.MINUTES_TO_MILLISECONDS)) ? true : false;
                    // An album created at time T joins the batch only once the current millisecond
                    // time exceeds T plus VotesReceivedRefreshTimeMinutes scaled by
                    // MINUTES_TO_MILLISECONDS; younger albums wait for a later sync.
                    if (doesMessageNeedRefresh == true)
                    {
                        albumIDsBatch.Add(songID);
                    }
                }
            }

            // Unacknowledged vote messages are pushed into the inbox now and again after the rank
            // response, so messages created in either step appear.
            RefreshClientSideInboxMessages();

            // Batch all of these guys into a list
            // Extract lists of songs where needed.
            if (albumIDsBatch.Count > 0)
            {
                // One rank request covers the whole batch, and only the first leaderboard list in
                // the response is read.
                RestRankLeaderboard.Send(DesignVariables.GlobalLeaderboardKey, albumIDsBatch, (RankLeaderboardResponse findRanksSuccess) =>
                {
                    List<LeaderboardEntry> leaderboardEntryList = findRanksSuccess.rankLeaderboardList[0].leaderboardEntries;

                    foreach (LeaderboardEntry leaderboardEntry in leaderboardEntryList)
                    {
                        string songID = leaderboardEntry.albumId;
                        int totalVotes = leaderboardEntry.voteCounter;

                        //
                        // VOTE RECEIVED
                        //

                        if (totalVotes <= 0)
                        {
                            continue;
                        }

                        // Entries with no votes were skipped above; a vote message is created only
                        // when none exists or the vote total has grown, so an unchanged total adds
                        // nothing.
                        SongVoteReceivedMessageSaveData voteReceivedRawData = StarPlayerInfo.Instance.LatestVoteReceivedMessage(songID);
                        if (voteReceivedRawData == null ||
                            voteReceivedRawData.CurrentVotes < totalVotes)
                        {
                            long projectSales = (long)leaderboardEntry.score;
                            StarPlayerInfo.SongInfo song = StarGameManager.Instance.m_Player.FindSongByAlbumID(songID);
                            if (song != null)
                            {
                                // The sales passed on are the leaderboard score minus the sales
                                // already counted on the client: a score of 1200 with 200 counted
                                // gives 1000. Without a local song the full score is used.
                                projectSales = (long)leaderboardEntry.score - song.ClientSideProjectSales;
                            }

                            StarPlayerInfo.Instance.CreateVoteReceivedMessage(songID, totalVotes, projectSales, false);
                        }
                    }

                    RefreshClientSideInboxMessages();
                },
                (Error findRanksFail) =>
                {
                });
            }
        },
        (Error findUserAlbumsFail) =>
        {
        });
    }

    /// <summary>
    /// Turns every unacknowledged saved vote message into a client-side inbox message. AddToInbox
    /// drops any whose msgID is already present, so calling this after each step does not duplicate
    /// entries sharing an id.
    /// </summary>
    private void RefreshClientSideInboxMessages()
    {
        foreach (List<SongVoteReceivedMessageSaveData> messageList in StarPlayerInfo.Instance.SongVoteReceivedMessageDictionary.Values)
        {
            foreach (SongVoteReceivedMessageSaveData messageSaveData in messageList)
            {
                if (messageSaveData.Acknowledged == true)
                {
                    continue;
                }

                ClientMsgVotesReceived clientMsgVotesReceived = new ClientMsgVotesReceived(messageSaveData);
                AddToInbox(clientMsgVotesReceived);
            }
        }
    }
}

/// <summary>
/// Process-wide holder of login identity: its identifiers live in PlayerPrefs and so persist across
/// sessions, while the payload security is held only in memory.
/// </summary>
public class NetworkUserProxy
{
    private static NetworkUserProxy instance;

    private MySerializer _mySerializer; //protobuffer encoder/decoder
    /// <summary>
    /// Lock taken while the payload security and the persisted player id are replaced together.
    /// </summary>
    private object _incomingMonitor = new object(); //incomingMonitor is for threads to wait on each others work

    private string _thirdPartyKey = string.Empty;

    private AppProtos.PayloadSecurity _payloadSecurity;

    public string GuildId = null;

    public NetworkUserProxy()
    {
    }

    /// <summary>
    /// Created on first access, with no locking around the creation.
    /// </summary>
    public static NetworkUserProxy Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new NetworkUserProxy();
            }

            return instance;
        }
    }

    public MySerializer MySerializer
    {
        get
        {
            return _mySerializer;
        }
    }

    public string ThirdPartyKey
    {
        get
        {
            return _thirdPartyKey;
        }
    }

    public AppProtos.PayloadSecurity PayloadSecurity
    {
        get
        {
            return _payloadSecurity;
        }
    }

    /// <summary>
    /// Prefers the user id from the current payload security and otherwise falls back to the
    /// persisted playerId preference. A missing value comes back as an empty string, never null.
    /// </summary>
    public string ClientLoginId
    {
        get
        {
            string value = string.Empty;

            if (_payloadSecurity != null && !string.IsNullOrEmpty(_payloadSecurity.userId))
            {
                return _payloadSecurity.userId;
            }

            value = PlayerPrefs.GetString("playerId");

            if (string.IsNullOrEmpty(value))
            {
                value = string.Empty;
            }

            return value;
        }
        set
        {
            // Setting only writes the preference; while a payload security with a user id is held,
            // the getter keeps returning that id instead.
            PlayerPrefs.SetString("playerId", value);
        }
    }

    /// <summary>
    /// Like the other identifier properties below, reads a PlayerPrefs key, turns null or empty
    /// into an empty string, and writes the key directly on set.
    /// </summary>
    public string FacebookLoginId
    {
        get
        {
            string value = string.Empty;
            value = PlayerPrefs.GetString("fbId");

            if (string.IsNullOrEmpty(value))
            {
                value = string.Empty;
            }

            return value;
        }
        set
        {
            PlayerPrefs.SetString("fbId", value);
        }
    }

    public string FacebookToken
    {
        get
        {
            string value = string.Empty;
            value = PlayerPrefs.GetString("fbat");

            if (string.IsNullOrEmpty(value))
            {
                value = string.Empty;
            }

            return value;
        }
        set
        {
            PlayerPrefs.SetString("fbat", value);
        }
    }

    //FBBT STANDS FOR FACEBOOK BUSINESS TOKEN
    public string FacebookBusinesToken
    {
        get
        {
            string value = string.Empty;
            value = PlayerPrefs.GetString("fbbt");

            if (string.IsNullOrEmpty(value))
            {
                value = string.Empty;
            }

            return value;
        }
        set
        {
            PlayerPrefs.SetString("fbbt", value);
        }
    }

    /// <summary>
    /// The player's server id, read by the album request and the friend-invite hash in RecieveMsgs
    /// and set by ProcessLoginRespone.
    /// </summary>
    public string ZenmetorId
    {
        get
        {
            string value = string.Empty;
            value = PlayerPrefs.GetString("zenmetorId");

            if (string.IsNullOrEmpty(value))
            {
                value = string.Empty;
            }

            return value;
        }
        set
        {
            string current = PlayerPrefs.GetString("zenmetorId");

            // Switching from one non-empty id to a different one flags the next long-poll call as
            // initial; the first assignment and reassigning the same id do not.
            if (!string.IsNullOrEmpty(current) && (value != current))
            {
                StarLongPollingProcess.SetIsInitialLongPollingCall();
            }

            PlayerPrefs.SetString("zenmetorId", value);
            // Mirrors the id into the variable table under gluid by reading it back through the
            // getter, so an empty value is mirrored as an empty string.
            gtVariableTable.SetString("gluid", NetworkUserProxy.Instance.ZenmetorId);
        }
    }

    public string GameCenterLoginId
    {
        get
        {
            string value = string.Empty;
            value = PlayerPrefs.GetString("gcId");

            if (string.IsNullOrEmpty(value))
            {
                value = string.Empty;
            }

            return value;
        }
        set
        {
            PlayerPrefs.SetString("gcId", value);
        }
    }

    public string GooglePlayLoginId
    {
        get
        {
            string value = string.Empty;
            value = PlayerPrefs.GetString("gpId");

            if (string.IsNullOrEmpty(value))
            {
                value = string.Empty;
            }

            return value;
        }
        set
        {
            PlayerPrefs.SetString("gpId", value);
        }
    }

    /// <summary>
    /// Adopts a login response: the User replaces the record held by NetworkManager's userInfo, its
    /// zenmetorId goes through the ZenmetorId setter and may reset long polling, and the guild name
    /// is stored lowercased with the invariant culture, or null when empty. A null User changes
    /// nothing.
    /// </summary>
    public void ProcessLoginRespone(User p_User)
    {
        if (p_User != null)
        {
            NetworkManager.Instance.userInfo.m_User = p_User;

            NetworkUserProxy.Instance.ZenmetorId = p_User.zenmetorId;

            NetworkUserProxy.Instance.GuildId = !String.IsNullOrEmpty(p_User.guildName) ? p_User.guildName.ToLowerInvariant() : null;
        }
    }

    /// <summary>
    /// Ignores a null security or one without a user id, so an earlier valid security is kept.
    /// Otherwise it replaces the security and persists its user id as playerId under the lock, so
    /// ClientLoginId can still return that id in later sessions before any security arrives.
    /// </summary>
    public void AssignPayloadSecurity(AppProtos.PayloadSecurity p_PayloadSecurity)
    {
        if (p_PayloadSecurity != null && !string.IsNullOrEmpty(p_PayloadSecurity.userId))
        {
            lock (_incomingMonitor)
            {
                _payloadSecurity = p_PayloadSecurity;

                NetworkUserProxy.Instance.ClientLoginId = p_PayloadSecurity.userId;
            }
        }
    }
}
