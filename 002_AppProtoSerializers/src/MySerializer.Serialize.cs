/*
 * Serializes the application's protobuf message and enum types by overriding protobuf-net's
 * TypeModel write hook. An integer key picks the type: Serialize casts the untyped value to the
 * type paired with that key and hands it, with the same ProtoWriter, to that type's Write method
 * in this class. Keys run without gaps from 0 to 178. Each nested enum takes the key directly
 * after the message that contains it.
 */
using System;
using ProtoBuf;
using AppProtos;
namespace AppProtoSerializers;

public sealed partial class MySerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Called by the protobuf-net TypeModel base with a key that names the runtime type of value.
    /// The method writes nothing itself; it only sends the value on to the Write method for that
    /// type. The value must be an instance of the type paired with the key. For message types, a
    /// reference of the wrong type throws InvalidCastException at the cast, before the writer is
    /// touched.
    /// </summary>
    protected override void Serialize(int key, object value, ProtoWriter dest)
    {
        // There is no default branch. A key outside 0 to 178 drops through the switch, and the
        // method returns without writing anything and without throwing. Each key names exactly one
        // type, so renumbering a case changes which writer receives the values sent under that
        // key.
        switch (key)
        {
            // Message case: the cast is a reference conversion, so a null value reaches
            // WriteAckEntry as null and is not rejected here. Keys 1 and 2 are the two enums
            // nested in AckEntry, which is why they sit directly after it.
            case 0: WriteAckEntry((AppProtos.AckEntry)value, dest); break;
            // Enum case: the cast unboxes value to AckEntry.AckType. A null value therefore throws
            // NullReferenceException here, unlike the message cases, which let null through.
            case 1: WriteAckType((AppProtos.AckEntry.AckType)value, dest); break;
            case 2: WriteNotificationType((AppProtos.AckEntry.NotificationType)value, dest); break;
            case 3: WriteAckRequest((AppProtos.AckRequest)value, dest); break;
            case 4: WriteAckResponse((AppProtos.AckResponse)value, dest); break;
            case 5: WriteAlbum((AppProtos.Album)value, dest); break;
            // Keys 19 and 20 are the AudioType and ImageType enums nested in CreateRealRapRequest.
            // They come before CreateRealRapResponse at 21, following the rule that nested types
            // directly follow their container.
            case 6: WriteAnalyticsDataV2((AppProtos.AnalyticsDataV2)value, dest); break;
            case 7: WriteAppstoreIapValidationRequest((AppProtos.AppstoreIapValidationRequest)value, dest); break;
            case 8: WriteAwardPlayerRequest((AppProtos.AwardPlayerRequest)value, dest); break;
            case 9: WriteAwardPlayerResponse((AppProtos.AwardPlayerResponse)value, dest); break;
            case 10: WriteAwardSubscriberRequest((AppProtos.AwardSubscriberRequest)value, dest); break;
            case 11: WriteAwardSubscriberResponse((AppProtos.AwardSubscriberResponse)value, dest); break;
            case 12: WriteCheckUserSubscrRequest((AppProtos.CheckUserSubscrRequest)value, dest); break;
            case 13: WriteCheckUserSubscrResponse((AppProtos.CheckUserSubscrResponse)value, dest); break;
            case 14: WriteCheckVotesRequest((AppProtos.CheckVotesRequest)value, dest); break;
            // CurrencyType is nested in Currency (27), so it takes the next key, 28.
            case 15: WriteCheckVotesResponse((AppProtos.CheckVotesResponse)value, dest); break;
            case 16: WriteCreateGuildRequest((AppProtos.CreateGuildRequest)value, dest); break;
            case 17: WriteCreateGuildResponse((AppProtos.CreateGuildResponse)value, dest); break;
            case 18: WriteCreateRealRapRequest((AppProtos.CreateRealRapRequest)value, dest); break;
            case 19: WriteAudioType((AppProtos.CreateRealRapRequest.AudioType)value, dest); break;
            case 20: WriteImageType((AppProtos.CreateRealRapRequest.ImageType)value, dest); break;
            case 21: WriteCreateRealRapResponse((AppProtos.CreateRealRapResponse)value, dest); break;
            case 22: WriteCreateUserFeedRequest((AppProtos.CreateUserFeedRequest)value, dest); break;
            case 23: WriteCreateUserFeedResponse((AppProtos.CreateUserFeedResponse)value, dest); break;
            // ErrorMessage is nested in Error and is cast to AppProtos.Error.ErrorMessage. It is a
            // separate type from ErrorCode at 38, which sits at namespace level.
            case 24: WriteCribItem((AppProtos.CribItem)value, dest); break;
            case 25: WriteCribRequest((AppProtos.CribRequest)value, dest); break;
            case 26: WriteCribResponse((AppProtos.CribResponse)value, dest); break;
            // WriteFeedType is overloaded. This call binds to the overload taking Feed.FeedType
            // because of the cast's static type. Key 175 uses the same method name with
            // UserFeed.FeedType, and overload resolution keeps the two apart.
            case 27: WriteCurrency((AppProtos.Currency)value, dest); break;
            case 28: WriteCurrencyType((AppProtos.Currency.CurrencyType)value, dest); break;
            case 29: WriteDataMap((AppProtos.DataMap)value, dest); break;
            case 30: WriteDeleteRealRapRequest((AppProtos.DeleteRealRapRequest)value, dest); break;
            case 31: WriteDeleteRealRapResponse((AppProtos.DeleteRealRapResponse)value, dest); break;
            case 32: WriteDeviceType((AppProtos.DeviceType)value, dest); break;
            case 33: WriteDisplayUserRequest((AppProtos.DisplayUserRequest)value, dest); break;
            case 34: WriteDisplayUserResponse((AppProtos.DisplayUserResponse)value, dest); break;
            case 35: WriteEnvironment((AppProtos.Environment)value, dest); break;
            case 36: WriteError((AppProtos.Error)value, dest); break;
            // FindFeedsRequest (49) contains two nested enums, which take keys 50 and 51.
            // FindFeedsResponse therefore moves to 52.
            case 37: WriteErrorMessage((AppProtos.Error.ErrorMessage)value, dest); break;
            case 38: WriteErrorCode((AppProtos.ErrorCode)value, dest); break;
            case 39: WriteFeed((AppProtos.Feed)value, dest); break;
            // Keys 53 and 54 pair the FindZenmetorIds request and response. The key order here
            // does not follow the type names strictly alphabetically, so the number for a type has
            // to be read from its case, not inferred from its name.
            case 40: WriteFeedType((AppProtos.Feed.FeedType)value, dest); break;
            case 41: WriteFindAlbumsRequest((AppProtos.FindAlbumsRequest)value, dest); break;
            case 42: WriteFindAlbumsResponse((AppProtos.FindAlbumsResponse)value, dest); break;
            case 43: WriteFindClothingInfoRequest((AppProtos.FindClothingInfoRequest)value, dest); break;
            case 44: WriteFindClothingInfoResponse((AppProtos.FindClothingInfoResponse)value, dest); break;
            case 45: WriteFindCurrentClothingRequest((AppProtos.FindCurrentClothingRequest)value, dest); break;
            case 46: WriteFindCurrentClothingResponse((AppProtos.FindCurrentClothingResponse)value, dest); break;
            case 47: WriteFindFeedPageRequest((AppProtos.FindFeedPageRequest)value, dest); break;
            case 48: WriteFindFeedPageResponse((AppProtos.FindFeedPageResponse)value, dest); break;
            case 49: WriteFindFeedsRequest((AppProtos.FindFeedsRequest)value, dest); break;
            case 50: WriteHotBeatsFilterType((AppProtos.FindFeedsRequest.HotBeatsFilterType)value, dest); break;
            case 51: WriteRequestFeedType((AppProtos.FindFeedsRequest.RequestFeedType)value, dest); break;
            case 52: WriteFindFeedsResponse((AppProtos.FindFeedsResponse)value, dest); break;
            case 53: WriteFindZenmetorIdsRequest((AppProtos.FindZenmetorIdsRequest)value, dest); break;
            case 54: WriteFindZenmetorIdsResponse((AppProtos.FindZenmetorIdsResponse)value, dest); break;
            // ZenmetorIdClothing sits between the GetRoomCribItem pair and
            // GoogleplayIapValidationRequest. Its key comes from this position in the switch, not
            // from the type name.
            case 55: WriteFindRealRapRequest((AppProtos.FindRealRapRequest)value, dest); break;
            case 56: WriteFindRealRapResponse((AppProtos.FindRealRapResponse)value, dest); break;
            case 57: WriteFindUserActiveAlbumsRequest((AppProtos.FindUserActiveAlbumsRequest)value, dest); break;
            case 58: WriteFindUserActiveAlbumsResponse((AppProtos.FindUserActiveAlbumsResponse)value, dest); break;
            case 59: WriteFindUserAlbumsRequest((AppProtos.FindUserAlbumsRequest)value, dest); break;
            case 60: WriteFindUserAlbumsResponse((AppProtos.FindUserAlbumsResponse)value, dest); break;
            case 61: WriteFindUserBaseInfoRequest((AppProtos.FindUserBaseInfoRequest)value, dest); break;
            case 62: WriteFindUserBaseInfoResponse((AppProtos.FindUserBaseInfoResponse)value, dest); break;
            case 63: WriteFindUserFeedsRequest((AppProtos.FindUserFeedsRequest)value, dest); break;
            case 64: WriteFindUserFeedsResponse((AppProtos.FindUserFeedsResponse)value, dest); break;
            case 65: WriteFriendsOnlineStatus((AppProtos.FriendsOnlineStatus)value, dest); break;
            case 66: WriteGetRoomCribItemRequest((AppProtos.GetRoomCribItemRequest)value, dest); break;
            case 67: WriteGetRoomCribItemResponse((AppProtos.GetRoomCribItemResponse)value, dest); break;
            case 68: WriteZenmetorIdClothing((AppProtos.ZenmetorIdClothing)value, dest); break;
            case 69: WriteGoogleplayIapValidationRequest((AppProtos.GoogleplayIapValidationRequest)value, dest); break;
            case 70: WriteGuild((AppProtos.Guild)value, dest); break;
            case 71: WriteGuildCode((AppProtos.GuildCode)value, dest); break;
            case 72: WriteGuildUtilityRequest((AppProtos.GuildUtilityRequest)value, dest); break;
            case 73: WriteGuildUtilityResponse((AppProtos.GuildUtilityResponse)value, dest); break;
            case 74: WriteGvsValidationRequest((AppProtos.GvsValidationRequest)value, dest); break;
            case 75: WriteGvsValidationResponse((AppProtos.GvsValidationResponse)value, dest); break;
            case 76: WriteIapAttribute((AppProtos.IapAttribute)value, dest); break;
            case 77: WriteIdentifierV2((AppProtos.IdentifierV2)value, dest); break;
            // WriteStatus receives LoginResponse.Status, the enum nested in LoginResponse (90).
            // The cast fixes which nested Status type is meant.
            case 78: WriteInitRequest((AppProtos.InitRequest)value, dest); break;
            case 79: WriteInitResponse((AppProtos.InitResponse)value, dest); break;
            case 80: WriteInventory((AppProtos.Inventory)value, dest); break;
            case 81: WriteItemPurchasesRequest((AppProtos.ItemPurchasesRequest)value, dest); break;
            case 82: WriteItemPurchasesResponse((AppProtos.ItemPurchasesResponse)value, dest); break;
            case 83: WriteItemQuantity((AppProtos.ItemQuantity)value, dest); break;
            case 84: WriteJoinGuildRequest((AppProtos.JoinGuildRequest)value, dest); break;
            case 85: WriteJoinGuildResponse((AppProtos.JoinGuildResponse)value, dest); break;
            case 86: WriteLeaderboardEntry((AppProtos.LeaderboardEntry)value, dest); break;
            case 87: WriteLeaderboardRequest((AppProtos.LeaderboardRequest)value, dest); break;
            case 88: WriteLeaderboardResponse((AppProtos.LeaderboardResponse)value, dest); break;
            case 89: WriteLoginRequest((AppProtos.LoginRequest)value, dest); break;
            case 90: WriteLoginResponse((AppProtos.LoginResponse)value, dest); break;
            case 91: WriteStatus((AppProtos.LoginResponse.Status)value, dest); break;
            // NotificationServerGiftType is nested in NotificationServerGift (104), so it takes
            // the next key before NotificationServerSpecific at 106.
            case 92: WriteLongPollingRequest((AppProtos.LongPollingRequest)value, dest); break;
            case 93: WriteLongPollingResponse((AppProtos.LongPollingResponse)value, dest); break;
            case 94: WriteMapEntry((AppProtos.MapEntry)value, dest); break;
            case 95: WriteMember((AppProtos.Member)value, dest); break;
            case 96: WriteMergeRequest((AppProtos.MergeRequest)value, dest); break;
            case 97: WriteMergeResponse((AppProtos.MergeResponse)value, dest); break;
            case 98: WriteNotification((AppProtos.Notification)value, dest); break;
            case 99: WriteNotificationEnum((AppProtos.NotificationEnum)value, dest); break;
            case 100: WriteNotificationRequest((AppProtos.NotificationRequest)value, dest); break;
            case 101: WriteNotificationResponse((AppProtos.NotificationResponse)value, dest); break;
            case 102: WriteNotificationServerEvent((AppProtos.NotificationServerEvent)value, dest); break;
            case 103: WriteNotificationServerGeneral((AppProtos.NotificationServerGeneral)value, dest); break;
            case 104: WriteNotificationServerGift((AppProtos.NotificationServerGift)value, dest); break;
            case 105: WriteNotificationServerGiftType((AppProtos.NotificationServerGift.NotificationServerGiftType)value, dest); break;
            // MsgType is nested in NotificationUserPartyInvite (118). Key 120 then continues with
            // the next top-level message.
            case 106: WriteNotificationServerSpecific((AppProtos.NotificationServerSpecific)value, dest); break;
            case 107: WriteNotificationServerSpecificGems((AppProtos.NotificationServerSpecificGems)value, dest); break;
            case 108: WriteNotificationServerSpecificGift((AppProtos.NotificationServerSpecificGift)value, dest); break;
            case 109: WriteNotificationUserAlbumBroadcast((AppProtos.NotificationUserAlbumBroadcast)value, dest); break;
            case 110: WriteNotificationUserFriendInvite((AppProtos.NotificationUserFriendInvite)value, dest); break;
            case 111: WriteNotificationUserGiftGive((AppProtos.NotificationUserGiftGive)value, dest); break;
            case 112: WriteNotificationUserGuildApply((AppProtos.NotificationUserGuildApply)value, dest); break;
            case 113: WriteNotificationUserGuildInvite((AppProtos.NotificationUserGuildInvite)value, dest); break;
            case 114: WriteNotificationUserGuildJoined((AppProtos.NotificationUserGuildJoined)value, dest); break;
            case 115: WriteNotificationUserGuildLeft((AppProtos.NotificationUserGuildLeft)value, dest); break;
            case 116: WriteNotificationUserGuildProject((AppProtos.NotificationUserGuildProject)value, dest); break;
            case 117: WriteNotificationUserGuildUpdate((AppProtos.NotificationUserGuildUpdate)value, dest); break;
            case 118: WriteNotificationUserPartyInvite((AppProtos.NotificationUserPartyInvite)value, dest); break;
            case 119: WriteMsgType((AppProtos.NotificationUserPartyInvite.MsgType)value, dest); break;
            case 120: WriteNotificationUserPrivateMsg((AppProtos.NotificationUserPrivateMsg)value, dest); break;
            case 121: WriteOnlineStatus((AppProtos.OnlineStatus)value, dest); break;
            case 122: WriteOnlineStatusRequest((AppProtos.OnlineStatusRequest)value, dest); break;
            case 123: WriteOnlineStatusResponse((AppProtos.OnlineStatusResponse)value, dest); break;
            case 124: WriteOperateType((AppProtos.OperateType)value, dest); break;
            case 125: WriteOsEnum((AppProtos.OsEnum)value, dest); break;
            case 126: WritePayloadSecurity((AppProtos.PayloadSecurity)value, dest); break;
            case 127: WritePriority((AppProtos.Priority)value, dest); break;
            case 128: WriteProject((AppProtos.Project)value, dest); break;
            case 129: WriteProjectMember((AppProtos.ProjectMember)value, dest); break;
            case 130: WriteProjectStatus((AppProtos.ProjectStatus)value, dest); break;
            // ReportType is nested in ReportRequest (143), so it separates the request at 143 from
            // ReportResponse at 145.
            case 131: WritePublishAlbumsRequest((AppProtos.PublishAlbumsRequest)value, dest); break;
            case 132: WritePublishAlbumsResponse((AppProtos.PublishAlbumsResponse)value, dest); break;
            case 133: WriteRankLeaderboard((AppProtos.RankLeaderboard)value, dest); break;
            case 134: WriteRankLeaderboardList((AppProtos.RankLeaderboardList)value, dest); break;
            case 135: WriteRankLeaderboardRequest((AppProtos.RankLeaderboardRequest)value, dest); break;
            case 136: WriteRankLeaderboardResponse((AppProtos.RankLeaderboardResponse)value, dest); break;
            case 137: WriteRealRap((AppProtos.RealRap)value, dest); break;
            case 138: WriteRecentAlbums((AppProtos.RecentAlbums)value, dest); break;
            case 139: WriteRecentAlbumsRequest((AppProtos.RecentAlbumsRequest)value, dest); break;
            case 140: WriteRecentAlbumsResponse((AppProtos.RecentAlbumsResponse)value, dest); break;
            case 141: WriteRegPushRequest((AppProtos.RegPushRequest)value, dest); break;
            case 142: WriteRegPushResponse((AppProtos.RegPushResponse)value, dest); break;
            case 143: WriteReportRequest((AppProtos.ReportRequest)value, dest); break;
            case 144: WriteReportType((AppProtos.ReportRequest.ReportType)value, dest); break;
            case 145: WriteReportResponse((AppProtos.ReportResponse)value, dest); break;
            case 146: WriteResetDBsRequest((AppProtos.ResetDBsRequest)value, dest); break;
            case 147: WriteResetDBsResponse((AppProtos.ResetDBsResponse)value, dest); break;
            case 148: WriteResetPlayerRequest((AppProtos.ResetPlayerRequest)value, dest); break;
            // SocialIdTypeEnum is nested in SocialId (161). SocialIdZenmetorId, a separate
            // top-level type, follows at 163.
            case 149: WriteResetPlayerResponse((AppProtos.ResetPlayerResponse)value, dest); break;
            case 150: WriteRoom((AppProtos.Room)value, dest); break;
            case 151: WriteRoomCribItem((AppProtos.RoomCribItem)value, dest); break;
            case 152: WriteSaveCribItemRequest((AppProtos.SaveCribItemRequest)value, dest); break;
            case 153: WriteSaveCribItemResponse((AppProtos.SaveCribItemResponse)value, dest); break;
            case 154: WriteSearchAlbumsRequest((AppProtos.SearchAlbumsRequest)value, dest); break;
            case 155: WriteSearchAlbumsResponse((AppProtos.SearchAlbumsResponse)value, dest); break;
            case 156: WriteSearchGuildRequest((AppProtos.SearchGuildRequest)value, dest); break;
            case 157: WriteSearchGuildResponse((AppProtos.SearchGuildResponse)value, dest); break;
            case 158: WriteSearchInventoryRequest((AppProtos.SearchInventoryRequest)value, dest); break;
            case 159: WriteSearchInventoryResponse((AppProtos.SearchInventoryResponse)value, dest); break;
            case 160: WriteSearchType((AppProtos.SearchType)value, dest); break;
            case 161: WriteSocialId((AppProtos.SocialId)value, dest); break;
            // Second WriteFeedType overload, chosen by the cast to UserFeed.FeedType. It has the
            // same name as the one at key 40 but a different parameter type.
            case 162: WriteSocialIdTypeEnum((AppProtos.SocialId.SocialIdTypeEnum)value, dest); break;
            case 163: WriteSocialIdZenmetorId((AppProtos.SocialIdZenmetorId)value, dest); break;
            // VoteType is nested in VoteAlbumsRequest (176), which pushes VoteAlbumsResponse to
            // 178.
            case 164: WriteSortType((AppProtos.SortType)value, dest); break;
            // Highest key handled. Any value sent under a larger key falls past this case and is
            // not written.
            case 165: WriteSourceType((AppProtos.SourceType)value, dest); break;
            case 166: WriteStrangerMatchRequest((AppProtos.StrangerMatchRequest)value, dest); break;
            case 167: WriteStrangerMatchResponse((AppProtos.StrangerMatchResponse)value, dest); break;
            case 168: WriteSyncRequest((AppProtos.SyncRequest)value, dest); break;
            case 169: WriteSyncResponse((AppProtos.SyncResponse)value, dest); break;
            case 170: WriteUpsertAlbumsRequest((AppProtos.UpsertAlbumsRequest)value, dest); break;
            case 171: WriteUpsertAlbumsResponse((AppProtos.UpsertAlbumsResponse)value, dest); break;
            case 172: WriteUser((AppProtos.User)value, dest); break;
            case 173: WriteUserBaseInfo((AppProtos.UserBaseInfo)value, dest); break;
            case 174: WriteUserFeed((AppProtos.UserFeed)value, dest); break;
            case 175: WriteFeedType((AppProtos.UserFeed.FeedType)value, dest); break;
            case 176: WriteVoteAlbumsRequest((AppProtos.VoteAlbumsRequest)value, dest); break;
            case 177: WriteVoteType((AppProtos.VoteAlbumsRequest.VoteType)value, dest); break;
            case 178: WriteVoteAlbumsResponse((AppProtos.VoteAlbumsResponse)value, dest); break;
        }
    }
}
