/*
 * Maps each AppProtos contract type to a fixed integer key, and turns such a key back into a typed
 * read call, as one part of a partial TypeModel subclass. The static knownTypes table is the
 * shared state: GetKeyImpl looks a Type up in it, and Deserialize switches on the same integers,
 * so entry N in the table and case N in the switch must name the same type. A caller gets the key
 * for a type first, then passes that key to Deserialize with an optional existing value and a
 * ProtoReader. Deserialize casts the value to the keyed type and hands it, with the reader, to
 * that type's Read method. Message types pass a possibly null reference straight through, while
 * value-type cases put a default in place of null before unboxing.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using AppProtos;
namespace AppProtoSerializers;

public sealed partial class MySerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// The key of each contract type, in the order of the Serialize switch: 0 (AckEntry) to 178
    /// (VoteAlbumsResponse), each nested enum right after its parent.
    /// </summary>
    private static readonly Dictionary<Type, int> knownTypes = new Dictionary<Type, int>(179)
    {
        { typeof(AppProtos.AckEntry), 0 },
        { typeof(AppProtos.AckEntry.AckType), 1 },
        { typeof(AppProtos.AckEntry.NotificationType), 2 },
        { typeof(AppProtos.AckRequest), 3 },
        { typeof(AppProtos.AckResponse), 4 },
        { typeof(AppProtos.Album), 5 },
        { typeof(AppProtos.AnalyticsDataV2), 6 },
        { typeof(AppProtos.AppstoreIapValidationRequest), 7 },
        { typeof(AppProtos.AwardPlayerRequest), 8 },
        { typeof(AppProtos.AwardPlayerResponse), 9 },
        { typeof(AppProtos.AwardSubscriberRequest), 10 },
        { typeof(AppProtos.AwardSubscriberResponse), 11 },
        { typeof(AppProtos.CheckUserSubscrRequest), 12 },
        { typeof(AppProtos.CheckUserSubscrResponse), 13 },
        { typeof(AppProtos.CheckVotesRequest), 14 },
        { typeof(AppProtos.CheckVotesResponse), 15 },
        { typeof(AppProtos.CreateGuildRequest), 16 },
        { typeof(AppProtos.CreateGuildResponse), 17 },
        { typeof(AppProtos.CreateRealRapRequest), 18 },
        { typeof(AppProtos.CreateRealRapRequest.AudioType), 19 },
        { typeof(AppProtos.CreateRealRapRequest.ImageType), 20 },
        { typeof(AppProtos.CreateRealRapResponse), 21 },
        { typeof(AppProtos.CreateUserFeedRequest), 22 },
        { typeof(AppProtos.CreateUserFeedResponse), 23 },
        { typeof(AppProtos.CribItem), 24 },
        { typeof(AppProtos.CribRequest), 25 },
        { typeof(AppProtos.CribResponse), 26 },
        { typeof(AppProtos.Currency), 27 },
        { typeof(AppProtos.Currency.CurrencyType), 28 },
        { typeof(AppProtos.DataMap), 29 },
        { typeof(AppProtos.DeleteRealRapRequest), 30 },
        { typeof(AppProtos.DeleteRealRapResponse), 31 },
        { typeof(AppProtos.DeviceType), 32 },
        { typeof(AppProtos.DisplayUserRequest), 33 },
        { typeof(AppProtos.DisplayUserResponse), 34 },
        { typeof(AppProtos.Environment), 35 },
        { typeof(AppProtos.Error), 36 },
        { typeof(AppProtos.Error.ErrorMessage), 37 },
        { typeof(AppProtos.ErrorCode), 38 },
        { typeof(AppProtos.Feed), 39 },
        { typeof(AppProtos.Feed.FeedType), 40 },
        { typeof(AppProtos.FindAlbumsRequest), 41 },
        { typeof(AppProtos.FindAlbumsResponse), 42 },
        { typeof(AppProtos.FindClothingInfoRequest), 43 },
        { typeof(AppProtos.FindClothingInfoResponse), 44 },
        { typeof(AppProtos.FindCurrentClothingRequest), 45 },
        { typeof(AppProtos.FindCurrentClothingResponse), 46 },
        { typeof(AppProtos.FindFeedPageRequest), 47 },
        { typeof(AppProtos.FindFeedPageResponse), 48 },
        { typeof(AppProtos.FindFeedsRequest), 49 },
        { typeof(AppProtos.FindFeedsRequest.HotBeatsFilterType), 50 },
        { typeof(AppProtos.FindFeedsRequest.RequestFeedType), 51 },
        { typeof(AppProtos.FindFeedsResponse), 52 },
        { typeof(AppProtos.FindZenmetorIdsRequest), 53 },
        { typeof(AppProtos.FindZenmetorIdsResponse), 54 },
        { typeof(AppProtos.FindRealRapRequest), 55 },
        { typeof(AppProtos.FindRealRapResponse), 56 },
        { typeof(AppProtos.FindUserActiveAlbumsRequest), 57 },
        { typeof(AppProtos.FindUserActiveAlbumsResponse), 58 },
        { typeof(AppProtos.FindUserAlbumsRequest), 59 },
        { typeof(AppProtos.FindUserAlbumsResponse), 60 },
        { typeof(AppProtos.FindUserBaseInfoRequest), 61 },
        { typeof(AppProtos.FindUserBaseInfoResponse), 62 },
        { typeof(AppProtos.FindUserFeedsRequest), 63 },
        { typeof(AppProtos.FindUserFeedsResponse), 64 },
        { typeof(AppProtos.FriendsOnlineStatus), 65 },
        { typeof(AppProtos.GetRoomCribItemRequest), 66 },
        { typeof(AppProtos.GetRoomCribItemResponse), 67 },
        { typeof(AppProtos.ZenmetorIdClothing), 68 },
        { typeof(AppProtos.GoogleplayIapValidationRequest), 69 },
        { typeof(AppProtos.Guild), 70 },
        { typeof(AppProtos.GuildCode), 71 },
        { typeof(AppProtos.GuildUtilityRequest), 72 },
        { typeof(AppProtos.GuildUtilityResponse), 73 },
        { typeof(AppProtos.GvsValidationRequest), 74 },
        { typeof(AppProtos.GvsValidationResponse), 75 },
        { typeof(AppProtos.IapAttribute), 76 },
        { typeof(AppProtos.IdentifierV2), 77 },
        { typeof(AppProtos.InitRequest), 78 },
        { typeof(AppProtos.InitResponse), 79 },
        { typeof(AppProtos.Inventory), 80 },
        { typeof(AppProtos.ItemPurchasesRequest), 81 },
        { typeof(AppProtos.ItemPurchasesResponse), 82 },
        { typeof(AppProtos.ItemQuantity), 83 },
        { typeof(AppProtos.JoinGuildRequest), 84 },
        { typeof(AppProtos.JoinGuildResponse), 85 },
        { typeof(AppProtos.LeaderboardEntry), 86 },
        { typeof(AppProtos.LeaderboardRequest), 87 },
        { typeof(AppProtos.LeaderboardResponse), 88 },
        { typeof(AppProtos.LoginRequest), 89 },
        { typeof(AppProtos.LoginResponse), 90 },
        { typeof(AppProtos.LoginResponse.Status), 91 },
        { typeof(AppProtos.LongPollingRequest), 92 },
        { typeof(AppProtos.LongPollingResponse), 93 },
        { typeof(AppProtos.MapEntry), 94 },
        { typeof(AppProtos.Member), 95 },
        { typeof(AppProtos.MergeRequest), 96 },
        { typeof(AppProtos.MergeResponse), 97 },
        { typeof(AppProtos.Notification), 98 },
        { typeof(AppProtos.NotificationEnum), 99 },
        { typeof(AppProtos.NotificationRequest), 100 },
        { typeof(AppProtos.NotificationResponse), 101 },
        { typeof(AppProtos.NotificationServerEvent), 102 },
        { typeof(AppProtos.NotificationServerGeneral), 103 },
        { typeof(AppProtos.NotificationServerGift), 104 },
        { typeof(AppProtos.NotificationServerGift.NotificationServerGiftType), 105 },
        { typeof(AppProtos.NotificationServerSpecific), 106 },
        { typeof(AppProtos.NotificationServerSpecificGems), 107 },
        { typeof(AppProtos.NotificationServerSpecificGift), 108 },
        { typeof(AppProtos.NotificationUserAlbumBroadcast), 109 },
        { typeof(AppProtos.NotificationUserFriendInvite), 110 },
        { typeof(AppProtos.NotificationUserGiftGive), 111 },
        { typeof(AppProtos.NotificationUserGuildApply), 112 },
        { typeof(AppProtos.NotificationUserGuildInvite), 113 },
        { typeof(AppProtos.NotificationUserGuildJoined), 114 },
        { typeof(AppProtos.NotificationUserGuildLeft), 115 },
        { typeof(AppProtos.NotificationUserGuildProject), 116 },
        { typeof(AppProtos.NotificationUserGuildUpdate), 117 },
        { typeof(AppProtos.NotificationUserPartyInvite), 118 },
        { typeof(AppProtos.NotificationUserPartyInvite.MsgType), 119 },
        { typeof(AppProtos.NotificationUserPrivateMsg), 120 },
        { typeof(AppProtos.OnlineStatus), 121 },
        { typeof(AppProtos.OnlineStatusRequest), 122 },
        { typeof(AppProtos.OnlineStatusResponse), 123 },
        { typeof(AppProtos.OperateType), 124 },
        { typeof(AppProtos.OsEnum), 125 },
        { typeof(AppProtos.PayloadSecurity), 126 },
        { typeof(AppProtos.Priority), 127 },
        { typeof(AppProtos.Project), 128 },
        { typeof(AppProtos.ProjectMember), 129 },
        { typeof(AppProtos.ProjectStatus), 130 },
        { typeof(AppProtos.PublishAlbumsRequest), 131 },
        { typeof(AppProtos.PublishAlbumsResponse), 132 },
        { typeof(AppProtos.RankLeaderboard), 133 },
        { typeof(AppProtos.RankLeaderboardList), 134 },
        { typeof(AppProtos.RankLeaderboardRequest), 135 },
        { typeof(AppProtos.RankLeaderboardResponse), 136 },
        { typeof(AppProtos.RealRap), 137 },
        { typeof(AppProtos.RecentAlbums), 138 },
        { typeof(AppProtos.RecentAlbumsRequest), 139 },
        { typeof(AppProtos.RecentAlbumsResponse), 140 },
        { typeof(AppProtos.RegPushRequest), 141 },
        { typeof(AppProtos.RegPushResponse), 142 },
        { typeof(AppProtos.ReportRequest), 143 },
        { typeof(AppProtos.ReportRequest.ReportType), 144 },
        { typeof(AppProtos.ReportResponse), 145 },
        { typeof(AppProtos.ResetDBsRequest), 146 },
        { typeof(AppProtos.ResetDBsResponse), 147 },
        { typeof(AppProtos.ResetPlayerRequest), 148 },
        { typeof(AppProtos.ResetPlayerResponse), 149 },
        { typeof(AppProtos.Room), 150 },
        { typeof(AppProtos.RoomCribItem), 151 },
        { typeof(AppProtos.SaveCribItemRequest), 152 },
        { typeof(AppProtos.SaveCribItemResponse), 153 },
        { typeof(AppProtos.SearchAlbumsRequest), 154 },
        { typeof(AppProtos.SearchAlbumsResponse), 155 },
        { typeof(AppProtos.SearchGuildRequest), 156 },
        { typeof(AppProtos.SearchGuildResponse), 157 },
        { typeof(AppProtos.SearchInventoryRequest), 158 },
        { typeof(AppProtos.SearchInventoryResponse), 159 },
        { typeof(AppProtos.SearchType), 160 },
        { typeof(AppProtos.SocialId), 161 },
        { typeof(AppProtos.SocialId.SocialIdTypeEnum), 162 },
        { typeof(AppProtos.SocialIdZenmetorId), 163 },
        { typeof(AppProtos.SortType), 164 },
        { typeof(AppProtos.SourceType), 165 },
        { typeof(AppProtos.StrangerMatchRequest), 166 },
        { typeof(AppProtos.StrangerMatchResponse), 167 },
        { typeof(AppProtos.SyncRequest), 168 },
        { typeof(AppProtos.SyncResponse), 169 },
        { typeof(AppProtos.UpsertAlbumsRequest), 170 },
        { typeof(AppProtos.UpsertAlbumsResponse), 171 },
        { typeof(AppProtos.User), 172 },
        { typeof(AppProtos.UserBaseInfo), 173 },
        { typeof(AppProtos.UserFeed), 174 },
        { typeof(AppProtos.UserFeed.FeedType), 175 },
        { typeof(AppProtos.VoteAlbumsRequest), 176 },
        { typeof(AppProtos.VoteAlbumsRequest.VoteType), 177 },
        { typeof(AppProtos.VoteAlbumsResponse), 178 },
    };

    /// <summary>
    /// Returns -1 for a type this model does not know, so TypeModel can tell it from key 0.
    /// </summary>
    protected override int GetKeyImpl(Type value)
    {
        // Holds the result of the lookup. On a miss TryGetValue sets it to 0, which is a real key
        // (AckEntry), so the miss branch has to return before key is used.
        int key;
        // The dictionary uses its default comparer, so only the exact Type listed matches. A
        // subclass of a listed message, a Nullable<T> of a listed enum, or an array of a listed
        // type all miss. A null Type makes TryGetValue throw ArgumentNullException.
        if (!knownTypes.TryGetValue(value, out key))
        {
            // Example: typeof(string) is not in the table, so the result is -1 and not the 0 left
            // in key. That 0 would otherwise map an unknown type onto AckEntry's reader.
            return -1;
        }
        // Example: typeof(AppProtos.Album) gives 5 and typeof(AppProtos.UserFeed.FeedType) gives
        // 175, exactly as written in the table initializer. Nothing is computed, so changing a
        // type's key means editing only its entry, plus the matching case below.
        return key;
    }

    /// <summary>
    /// Reads one value with the reader chosen by key, merging into value when one is passed. The
    /// keys are those of Serialize and GetKeyImpl. An enum key with a null value reads into the
    /// enum's default.
    /// </summary>
    protected override object Deserialize(int key, object value, ProtoReader source)
    {
        // Dispatch uses the integer alone; nothing here checks that value really is of the keyed
        // type before the cast. Case N has to keep naming the same type as entry N of knownTypes.
        // If one side is shifted without the other, the data goes to the wrong reader or fails the
        // cast.
        switch (key)
        {
            // Message case: the cast is a reference conversion, so a null value reaches
            // ReadAckEntry unchanged. A non-null object of any other class throws
            // InvalidCastException before this method reads any bytes from source.
            case 0: return ReadAckEntry((AppProtos.AckEntry)value, source);
            // Enum case: unboxing a null object to an enum throws NullReferenceException, so value
            // ?? default(...) first supplies a boxed default, whose numeric value is 0. The cast
            // then unboxes it. Without the ?? a null value would fail here instead of reaching
            // ReadAckType.
            case 1: return ReadAckType((AppProtos.AckEntry.AckType)(value ?? default(AppProtos.AckEntry.AckType)), source);
            // Example trace: Deserialize(2, null, source) evaluates null ??
            // default(AckEntry.NotificationType), giving a boxed zero value. It unboxes that and
            // returns whatever ReadNotificationType returns for it and source.
            case 2: return ReadNotificationType((AppProtos.AckEntry.NotificationType)(value ?? default(AppProtos.AckEntry.NotificationType)), source);
            // Keys 3 and 4 are separate types with separate casts. Passing an AckResponse instance
            // with key 3 throws InvalidCastException and is not read as a request.
            case 3: return ReadAckRequest((AppProtos.AckRequest)value, source);
            case 4: return ReadAckResponse((AppProtos.AckResponse)value, source);
            // Example: key 5 is what GetKeyImpl returns for typeof(AppProtos.Album), so an Album
            // or null goes to ReadAlbum with the same source reader.
            case 5: return ReadAlbum((AppProtos.Album)value, source);
            case 6: return ReadAnalyticsDataV2((AppProtos.AnalyticsDataV2)value, source);
            case 7: return ReadAppstoreIapValidationRequest((AppProtos.AppstoreIapValidationRequest)value, source);
            case 8: return ReadAwardPlayerRequest((AppProtos.AwardPlayerRequest)value, source);
            case 9: return ReadAwardPlayerResponse((AppProtos.AwardPlayerResponse)value, source);
            case 10: return ReadAwardSubscriberRequest((AppProtos.AwardSubscriberRequest)value, source);
            case 11: return ReadAwardSubscriberResponse((AppProtos.AwardSubscriberResponse)value, source);
            case 12: return ReadCheckUserSubscrRequest((AppProtos.CheckUserSubscrRequest)value, source);
            case 13: return ReadCheckUserSubscrResponse((AppProtos.CheckUserSubscrResponse)value, source);
            case 14: return ReadCheckVotesRequest((AppProtos.CheckVotesRequest)value, source);
            case 15: return ReadCheckVotesResponse((AppProtos.CheckVotesResponse)value, source);
            case 16: return ReadCreateGuildRequest((AppProtos.CreateGuildRequest)value, source);
            case 17: return ReadCreateGuildResponse((AppProtos.CreateGuildResponse)value, source);
            // CreateRealRapRequest is at 18 and its two nested types are at 19 and 20. This is why
            // CreateRealRapResponse is 21 and not 19: each nested type takes a key of its own in
            // the sequence.
            case 18: return ReadCreateRealRapRequest((AppProtos.CreateRealRapRequest)value, source);
            // Nested types are named here by their full path. CreateRealRapRequest.AudioType is a
            // different type from any other AudioType, and the cast picks the ReadAudioType
            // overload for this one.
            case 19: return ReadAudioType((AppProtos.CreateRealRapRequest.AudioType)(value ?? default(AppProtos.CreateRealRapRequest.AudioType)), source);
            case 20: return ReadImageType((AppProtos.CreateRealRapRequest.ImageType)(value ?? default(AppProtos.CreateRealRapRequest.ImageType)), source);
            case 21: return ReadCreateRealRapResponse((AppProtos.CreateRealRapResponse)value, source);
            case 22: return ReadCreateUserFeedRequest((AppProtos.CreateUserFeedRequest)value, source);
            case 23: return ReadCreateUserFeedResponse((AppProtos.CreateUserFeedResponse)value, source);
            case 24: return ReadCribItem((AppProtos.CribItem)value, source);
            case 25: return ReadCribRequest((AppProtos.CribRequest)value, source);
            case 26: return ReadCribResponse((AppProtos.CribResponse)value, source);
            case 27: return ReadCurrency((AppProtos.Currency)value, source);
            // Currency.CurrencyType is at key 28, right after its parent Currency at 27. It gets
            // the null-to-default substitution because it goes through the same value ??
            // default(...) pattern as the other enum cases.
            case 28: return ReadCurrencyType((AppProtos.Currency.CurrencyType)(value ?? default(AppProtos.Currency.CurrencyType)), source);
            case 29: return ReadDataMap((AppProtos.DataMap)value, source);
            case 30: return ReadDeleteRealRapRequest((AppProtos.DeleteRealRapRequest)value, source);
            case 31: return ReadDeleteRealRapResponse((AppProtos.DeleteRealRapResponse)value, source);
            // Top-level value types such as DeviceType use the same substitution as nested ones.
            // The pattern depends on the target being unboxed, not on where the type is declared.
            case 32: return ReadDeviceType((AppProtos.DeviceType)(value ?? default(AppProtos.DeviceType)), source);
            case 33: return ReadDisplayUserRequest((AppProtos.DisplayUserRequest)value, source);
            case 34: return ReadDisplayUserResponse((AppProtos.DisplayUserResponse)value, source);
            // The namespace prefix is required here. With both System and AppProtos imported, a
            // bare Environment would be ambiguous with System.Environment and would not compile.
            case 35: return ReadEnvironment((AppProtos.Environment)(value ?? default(AppProtos.Environment)), source);
            case 36: return ReadError((AppProtos.Error)value, source);
            // Key 37 is cast with the default pattern, like the enum keys. A null value therefore
            // reaches ReadErrorMessage as default(Error.ErrorMessage).
            case 37: return ReadErrorMessage((AppProtos.Error.ErrorMessage)(value ?? default(AppProtos.Error.ErrorMessage)), source);
            case 38: return ReadErrorCode((AppProtos.ErrorCode)(value ?? default(AppProtos.ErrorCode)), source);
            case 39: return ReadFeed((AppProtos.Feed)value, source);
            // Keys 40 and 175 both call a method named ReadFeedType. Feed.FeedType and
            // UserFeed.FeedType are distinct types, so the cast in each case selects a different
            // overload.
            case 40: return ReadFeedType((AppProtos.Feed.FeedType)(value ?? default(AppProtos.Feed.FeedType)), source);
            case 41: return ReadFindAlbumsRequest((AppProtos.FindAlbumsRequest)value, source);
            case 42: return ReadFindAlbumsResponse((AppProtos.FindAlbumsResponse)value, source);
            case 43: return ReadFindClothingInfoRequest((AppProtos.FindClothingInfoRequest)value, source);
            case 44: return ReadFindClothingInfoResponse((AppProtos.FindClothingInfoResponse)value, source);
            case 45: return ReadFindCurrentClothingRequest((AppProtos.FindCurrentClothingRequest)value, source);
            case 46: return ReadFindCurrentClothingResponse((AppProtos.FindCurrentClothingResponse)value, source);
            case 47: return ReadFindFeedPageRequest((AppProtos.FindFeedPageRequest)value, source);
            case 48: return ReadFindFeedPageResponse((AppProtos.FindFeedPageResponse)value, source);
            // FindFeedsRequest is at 49 and is followed by its two nested types at 50 and 51. The
            // response therefore lands at 52.
            case 49: return ReadFindFeedsRequest((AppProtos.FindFeedsRequest)value, source);
            // Example: Deserialize(50, null, source) reads into
            // default(FindFeedsRequest.HotBeatsFilterType). A boxed HotBeatsFilterType value
            // passed instead is unboxed and read as is.
            case 50: return ReadHotBeatsFilterType((AppProtos.FindFeedsRequest.HotBeatsFilterType)(value ?? default(AppProtos.FindFeedsRequest.HotBeatsFilterType)), source);
            // The second nested enum of FindFeedsRequest. Swapping keys 50 and 51 here but not in
            // the table would unbox one enum as the other and fail the cast.
            case 51: return ReadRequestFeedType((AppProtos.FindFeedsRequest.RequestFeedType)(value ?? default(AppProtos.FindFeedsRequest.RequestFeedType)), source);
            case 52: return ReadFindFeedsResponse((AppProtos.FindFeedsResponse)value, source);
            case 53: return ReadFindZenmetorIdsRequest((AppProtos.FindZenmetorIdsRequest)value, source);
            case 54: return ReadFindZenmetorIdsResponse((AppProtos.FindZenmetorIdsResponse)value, source);
            case 55: return ReadFindRealRapRequest((AppProtos.FindRealRapRequest)value, source);
            case 56: return ReadFindRealRapResponse((AppProtos.FindRealRapResponse)value, source);
            case 57: return ReadFindUserActiveAlbumsRequest((AppProtos.FindUserActiveAlbumsRequest)value, source);
            case 58: return ReadFindUserActiveAlbumsResponse((AppProtos.FindUserActiveAlbumsResponse)value, source);
            case 59: return ReadFindUserAlbumsRequest((AppProtos.FindUserAlbumsRequest)value, source);
            case 60: return ReadFindUserAlbumsResponse((AppProtos.FindUserAlbumsResponse)value, source);
            case 61: return ReadFindUserBaseInfoRequest((AppProtos.FindUserBaseInfoRequest)value, source);
            case 62: return ReadFindUserBaseInfoResponse((AppProtos.FindUserBaseInfoResponse)value, source);
            case 63: return ReadFindUserFeedsRequest((AppProtos.FindUserFeedsRequest)value, source);
            case 64: return ReadFindUserFeedsResponse((AppProtos.FindUserFeedsResponse)value, source);
            case 65: return ReadFriendsOnlineStatus((AppProtos.FriendsOnlineStatus)value, source);
            case 66: return ReadGetRoomCribItemRequest((AppProtos.GetRoomCribItemRequest)value, source);
            case 67: return ReadGetRoomCribItemResponse((AppProtos.GetRoomCribItemResponse)value, source);
            // ZenmetorIdClothing sits at 68, between GetRoomCribItemResponse and
            // GoogleplayIapValidationRequest. Keys follow table position and not alphabetical
            // order, so sorting the entries would renumber every later key.
            case 68: return ReadZenmetorIdClothing((AppProtos.ZenmetorIdClothing)value, source);
            case 69: return ReadGoogleplayIapValidationRequest((AppProtos.GoogleplayIapValidationRequest)value, source);
            case 70: return ReadGuild((AppProtos.Guild)value, source);
            // GuildCode is at 71, between the Guild message at 70 and GuildUtilityRequest at 72.
            // It uses the value-type default so that a null value does not throw during the
            // unboxing.
            case 71: return ReadGuildCode((AppProtos.GuildCode)(value ?? default(AppProtos.GuildCode)), source);
            case 72: return ReadGuildUtilityRequest((AppProtos.GuildUtilityRequest)value, source);
            case 73: return ReadGuildUtilityResponse((AppProtos.GuildUtilityResponse)value, source);
            case 74: return ReadGvsValidationRequest((AppProtos.GvsValidationRequest)value, source);
            case 75: return ReadGvsValidationResponse((AppProtos.GvsValidationResponse)value, source);
            case 76: return ReadIapAttribute((AppProtos.IapAttribute)value, source);
            case 77: return ReadIdentifierV2((AppProtos.IdentifierV2)value, source);
            case 78: return ReadInitRequest((AppProtos.InitRequest)value, source);
            case 79: return ReadInitResponse((AppProtos.InitResponse)value, source);
            case 80: return ReadInventory((AppProtos.Inventory)value, source);
            case 81: return ReadItemPurchasesRequest((AppProtos.ItemPurchasesRequest)value, source);
            case 82: return ReadItemPurchasesResponse((AppProtos.ItemPurchasesResponse)value, source);
            case 83: return ReadItemQuantity((AppProtos.ItemQuantity)value, source);
            case 84: return ReadJoinGuildRequest((AppProtos.JoinGuildRequest)value, source);
            case 85: return ReadJoinGuildResponse((AppProtos.JoinGuildResponse)value, source);
            // LeaderboardEntry at 86 is a separate type from RankLeaderboard at 133. Similar names
            // do not share a key or a reader.
            case 86: return ReadLeaderboardEntry((AppProtos.LeaderboardEntry)value, source);
            case 87: return ReadLeaderboardRequest((AppProtos.LeaderboardRequest)value, source);
            case 88: return ReadLeaderboardResponse((AppProtos.LeaderboardResponse)value, source);
            case 89: return ReadLoginRequest((AppProtos.LoginRequest)value, source);
            case 90: return ReadLoginResponse((AppProtos.LoginResponse)value, source);
            // LoginResponse.Status is read by a method named ReadStatus. The overload is chosen by
            // the nested type in the cast, so another type named Status would need its own key and
            // its own cast.
            case 91: return ReadStatus((AppProtos.LoginResponse.Status)(value ?? default(AppProtos.LoginResponse.Status)), source);
            case 92: return ReadLongPollingRequest((AppProtos.LongPollingRequest)value, source);
            case 93: return ReadLongPollingResponse((AppProtos.LongPollingResponse)value, source);
            // MapEntry at 94 is a message type and is passed through as a reference. As with every
            // message case, a null value is not replaced here.
            case 94: return ReadMapEntry((AppProtos.MapEntry)value, source);
            case 95: return ReadMember((AppProtos.Member)value, source);
            case 96: return ReadMergeRequest((AppProtos.MergeRequest)value, source);
            case 97: return ReadMergeResponse((AppProtos.MergeResponse)value, source);
            case 98: return ReadNotification((AppProtos.Notification)value, source);
            // Key 99 is the top-level NotificationEnum and key 98 is the Notification message.
            // Only 99 gets the default substitution, because only 99 is cast through value ??
            // default(...).
            case 99: return ReadNotificationEnum((AppProtos.NotificationEnum)(value ?? default(AppProtos.NotificationEnum)), source);
            case 100: return ReadNotificationRequest((AppProtos.NotificationRequest)value, source);
            case 101: return ReadNotificationResponse((AppProtos.NotificationResponse)value, source);
            case 102: return ReadNotificationServerEvent((AppProtos.NotificationServerEvent)value, source);
            case 103: return ReadNotificationServerGeneral((AppProtos.NotificationServerGeneral)value, source);
            case 104: return ReadNotificationServerGift((AppProtos.NotificationServerGift)value, source);
            // NotificationServerGift is at 104 and its nested gift type at 105. A null value is
            // read into default(NotificationServerGift.NotificationServerGiftType).
            case 105: return ReadNotificationServerGiftType((AppProtos.NotificationServerGift.NotificationServerGiftType)(value ?? default(AppProtos.NotificationServerGift.NotificationServerGiftType)), source);
            // The NotificationServer and NotificationUser message keys from 106 to 120 are all
            // plain reference casts. Apart from 119, a null value in this range passes through
            // unchanged.
            case 106: return ReadNotificationServerSpecific((AppProtos.NotificationServerSpecific)value, source);
            case 107: return ReadNotificationServerSpecificGems((AppProtos.NotificationServerSpecificGems)value, source);
            case 108: return ReadNotificationServerSpecificGift((AppProtos.NotificationServerSpecificGift)value, source);
            case 109: return ReadNotificationUserAlbumBroadcast((AppProtos.NotificationUserAlbumBroadcast)value, source);
            case 110: return ReadNotificationUserFriendInvite((AppProtos.NotificationUserFriendInvite)value, source);
            case 111: return ReadNotificationUserGiftGive((AppProtos.NotificationUserGiftGive)value, source);
            case 112: return ReadNotificationUserGuildApply((AppProtos.NotificationUserGuildApply)value, source);
            case 113: return ReadNotificationUserGuildInvite((AppProtos.NotificationUserGuildInvite)value, source);
            case 114: return ReadNotificationUserGuildJoined((AppProtos.NotificationUserGuildJoined)value, source);
            case 115: return ReadNotificationUserGuildLeft((AppProtos.NotificationUserGuildLeft)value, source);
            case 116: return ReadNotificationUserGuildProject((AppProtos.NotificationUserGuildProject)value, source);
            case 117: return ReadNotificationUserGuildUpdate((AppProtos.NotificationUserGuildUpdate)value, source);
            case 118: return ReadNotificationUserPartyInvite((AppProtos.NotificationUserPartyInvite)value, source);
            // Key 119 is the one value-type case inside the run of notification messages, nested
            // in NotificationUserPartyInvite. It takes the default pattern like the other enums.
            case 119: return ReadMsgType((AppProtos.NotificationUserPartyInvite.MsgType)(value ?? default(AppProtos.NotificationUserPartyInvite.MsgType)), source);
            case 120: return ReadNotificationUserPrivateMsg((AppProtos.NotificationUserPrivateMsg)value, source);
            // OnlineStatus at 121 is read with the default pattern, while FriendsOnlineStatus at
            // 65 is a message cast. The two are unrelated keys despite the shared word in their
            // names.
            case 121: return ReadOnlineStatus((AppProtos.OnlineStatus)(value ?? default(AppProtos.OnlineStatus)), source);
            case 122: return ReadOnlineStatusRequest((AppProtos.OnlineStatusRequest)value, source);
            case 123: return ReadOnlineStatusResponse((AppProtos.OnlineStatusResponse)value, source);
            // Keys 124 and 125 are consecutive top-level value types. Each casts null to its own
            // default before calling its reader.
            case 124: return ReadOperateType((AppProtos.OperateType)(value ?? default(AppProtos.OperateType)), source);
            case 125: return ReadOsEnum((AppProtos.OsEnum)(value ?? default(AppProtos.OsEnum)), source);
            // PayloadSecurity at 126 is a message cast, between two value-type keys (125 and 127).
            // Each case follows its own type, not its neighbours.
            case 126: return ReadPayloadSecurity((AppProtos.PayloadSecurity)value, source);
            case 127: return ReadPriority((AppProtos.Priority)(value ?? default(AppProtos.Priority)), source);
            case 128: return ReadProject((AppProtos.Project)value, source);
            case 129: return ReadProjectMember((AppProtos.ProjectMember)value, source);
            // ProjectStatus at 130 follows ProjectMember at 129 and takes the null-to-default
            // pattern. Project and ProjectMember are reference casts.
            case 130: return ReadProjectStatus((AppProtos.ProjectStatus)(value ?? default(AppProtos.ProjectStatus)), source);
            case 131: return ReadPublishAlbumsRequest((AppProtos.PublishAlbumsRequest)value, source);
            case 132: return ReadPublishAlbumsResponse((AppProtos.PublishAlbumsResponse)value, source);
            case 133: return ReadRankLeaderboard((AppProtos.RankLeaderboard)value, source);
            case 134: return ReadRankLeaderboardList((AppProtos.RankLeaderboardList)value, source);
            case 135: return ReadRankLeaderboardRequest((AppProtos.RankLeaderboardRequest)value, source);
            case 136: return ReadRankLeaderboardResponse((AppProtos.RankLeaderboardResponse)value, source);
            case 137: return ReadRealRap((AppProtos.RealRap)value, source);
            case 138: return ReadRecentAlbums((AppProtos.RecentAlbums)value, source);
            case 139: return ReadRecentAlbumsRequest((AppProtos.RecentAlbumsRequest)value, source);
            case 140: return ReadRecentAlbumsResponse((AppProtos.RecentAlbumsResponse)value, source);
            case 141: return ReadRegPushRequest((AppProtos.RegPushRequest)value, source);
            case 142: return ReadRegPushResponse((AppProtos.RegPushResponse)value, source);
            case 143: return ReadReportRequest((AppProtos.ReportRequest)value, source);
            // ReportRequest.ReportType is at 144, between ReportRequest at 143 and ReportResponse
            // at 145. This is one more nested type that shifts the response key up by one.
            case 144: return ReadReportType((AppProtos.ReportRequest.ReportType)(value ?? default(AppProtos.ReportRequest.ReportType)), source);
            case 145: return ReadReportResponse((AppProtos.ReportResponse)value, source);
            case 146: return ReadResetDBsRequest((AppProtos.ResetDBsRequest)value, source);
            case 147: return ReadResetDBsResponse((AppProtos.ResetDBsResponse)value, source);
            case 148: return ReadResetPlayerRequest((AppProtos.ResetPlayerRequest)value, source);
            case 149: return ReadResetPlayerResponse((AppProtos.ResetPlayerResponse)value, source);
            case 150: return ReadRoom((AppProtos.Room)value, source);
            case 151: return ReadRoomCribItem((AppProtos.RoomCribItem)value, source);
            case 152: return ReadSaveCribItemRequest((AppProtos.SaveCribItemRequest)value, source);
            case 153: return ReadSaveCribItemResponse((AppProtos.SaveCribItemResponse)value, source);
            case 154: return ReadSearchAlbumsRequest((AppProtos.SearchAlbumsRequest)value, source);
            case 155: return ReadSearchAlbumsResponse((AppProtos.SearchAlbumsResponse)value, source);
            case 156: return ReadSearchGuildRequest((AppProtos.SearchGuildRequest)value, source);
            case 157: return ReadSearchGuildResponse((AppProtos.SearchGuildResponse)value, source);
            case 158: return ReadSearchInventoryRequest((AppProtos.SearchInventoryRequest)value, source);
            case 159: return ReadSearchInventoryResponse((AppProtos.SearchInventoryResponse)value, source);
            // SearchType at 160 is a top-level value type, read into its default when value is
            // null.
            case 160: return ReadSearchType((AppProtos.SearchType)(value ?? default(AppProtos.SearchType)), source);
            case 161: return ReadSocialId((AppProtos.SocialId)value, source);
            // SocialIdTypeEnum is nested in SocialId (161) and sits at 162. SocialIdZenmetorId at
            // 163 is a separate message type, not a nested one.
            case 162: return ReadSocialIdTypeEnum((AppProtos.SocialId.SocialIdTypeEnum)(value ?? default(AppProtos.SocialId.SocialIdTypeEnum)), source);
            case 163: return ReadSocialIdZenmetorId((AppProtos.SocialIdZenmetorId)value, source);
            // Keys 164 and 165 are adjacent top-level value types, each substituting its own
            // default for null before unboxing.
            case 164: return ReadSortType((AppProtos.SortType)(value ?? default(AppProtos.SortType)), source);
            case 165: return ReadSourceType((AppProtos.SourceType)(value ?? default(AppProtos.SourceType)), source);
            case 166: return ReadStrangerMatchRequest((AppProtos.StrangerMatchRequest)value, source);
            case 167: return ReadStrangerMatchResponse((AppProtos.StrangerMatchResponse)value, source);
            case 168: return ReadSyncRequest((AppProtos.SyncRequest)value, source);
            case 169: return ReadSyncResponse((AppProtos.SyncResponse)value, source);
            case 170: return ReadUpsertAlbumsRequest((AppProtos.UpsertAlbumsRequest)value, source);
            case 171: return ReadUpsertAlbumsResponse((AppProtos.UpsertAlbumsResponse)value, source);
            // User at 172 and UserBaseInfo at 173 are separate message types with separate
            // readers. Passing one where the other's key is expected throws InvalidCastException.
            case 172: return ReadUser((AppProtos.User)value, source);
            case 173: return ReadUserBaseInfo((AppProtos.UserBaseInfo)value, source);
            case 174: return ReadUserFeed((AppProtos.UserFeed)value, source);
            // Second ReadFeedType call, here for UserFeed.FeedType at 175. Example: null becomes
            // default(UserFeed.FeedType) and goes to this overload, not to the Feed.FeedType one
            // used for key 40.
            case 175: return ReadFeedType((AppProtos.UserFeed.FeedType)(value ?? default(AppProtos.UserFeed.FeedType)), source);
            case 176: return ReadVoteAlbumsRequest((AppProtos.VoteAlbumsRequest)value, source);
            // VoteAlbumsRequest.VoteType at 177 is the last value-type key. A null value reads
            // into its default.
            case 177: return ReadVoteType((AppProtos.VoteAlbumsRequest.VoteType)(value ?? default(AppProtos.VoteAlbumsRequest.VoteType)), source);
            // Highest key: 178 is the table's 179 entries minus one. Any larger key falls past the
            // switch, and so does any negative key, including the -1 that GetKeyImpl returns for
            // an unknown type.
            case 178: return ReadVoteAlbumsResponse((AppProtos.VoteAlbumsResponse)value, source);
        }
        // Reached for every key outside 0 to 178. The method returns null without calling a
        // reader, without touching source and without throwing.
        return null;
    }
}
