/*
 * Describes, for protobuf-net, a request for one page of feed entries. Each property's ProtoMember
 * attribute ties it to a wire tag, and the serializer moves values through the properties into the
 * private fields. An optional field whose value equals its DefaultValue is left off the wire. A
 * receiver that finds no such field keeps the initializer value, so a zero page number and an
 * empty string cost no bytes. The two nested enums give several names to each wire value, so only
 * the number, never the chosen name, reaches the other side.
 */
using System;
using ProtoBuf;

namespace AppProtos
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FindFeedsRequest")]
    public partial class FindFeedsRequest : global::ProtoBuf.IExtensible
    {
        private AppProtos.PayloadSecurity _payloadSecurity = default(AppProtos.PayloadSecurity);

        /// <summary>
        /// Tag 1, embedded as a nested message; it is not written while it still equals its
        /// default.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(AppProtos.PayloadSecurity))]
        public AppProtos.PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }
        private string _zenmetorId = string.Empty;
        /// <summary>
        /// Tag 2; an empty string matches the DefaultValue and is not written, so empty and absent
        /// read back the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"zenmetorId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string zenmetorId
        {
            get { return _zenmetorId; }
            set { _zenmetorId = value; }
        }

        /// <summary>
        /// Only the two ProtoEnum members fix the wire values 1 and 2, and every later name is a C#
        /// alias of one of them. For example, USER_FEEDS and FOLLOWER both send 2 and cannot be
        /// told apart once read back. ToString on 2 may give any of its five names.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"RequestFeedType")]
        public enum RequestFeedType
        {
            [global::ProtoBuf.ProtoEnum(Name = @"PROFILE", Value = 1)]
            PROFILE = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"HOTBEATS", Value = 2)]
            HOTBEATS = 2,
            // The serializer names the same two values LATEST and HOT_BEATS, and also
            // FIND_FEEDS_BY_UPPER_TIME and FIND_FEEDS_BY_LATEST_TIME.
            LATEST = PROFILE, HOT_BEATS = HOTBEATS,
            FIND_FEEDS_BY_UPPER_TIME = PROFILE, FIND_FEEDS_BY_LATEST_TIME = HOTBEATS,
            // The game asks for one user's productions, and for the shared feed under two names.
            PRODUCTION = PROFILE, USER_FEEDS = HOTBEATS, FOLLOWER = HOTBEATS,
        }

        /// <summary>
        /// Starts at PROFILE to match the DefaultValue on requestFeedType; it is declared here but
        /// travels as tag 5, because tags, not declaration order, set the layout.
        /// </summary>
        private FindFeedsRequest.RequestFeedType _requestFeedType = FindFeedsRequest.RequestFeedType.PROFILE;
        private int _pageNo = default(int);
        /// <summary>
        /// Tag 3 is written as a plain varint (TwosComplement), so a negative page number would
        /// take ten bytes; zero is the default and is omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"pageNo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int pageNo
        {
            get { return _pageNo; }
            set { _pageNo = value; }
        }

        private int _pageSize = default(int);
        /// <summary>
        /// Tag 4, with the same encoding and zero-omission rule as pageNo.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"pageSize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int pageSize
        {
            get { return _pageSize; }
            set { _pageSize = value; }
        }

        /// <summary>
        /// Any name worth 1, such as LATEST or PRODUCTION, equals the default and is omitted, so
        /// value 2 is the only one that shows up on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"requestFeedType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(FindFeedsRequest.RequestFeedType.PROFILE)]
        public FindFeedsRequest.RequestFeedType requestFeedType
        {
            get { return _requestFeedType; }
            set { _requestFeedType = value; }
        }


        /// <summary>
        /// There are five wire values, 1 to 5, and no member for 0. Setting WEEKLY sends 3, just
        /// like MOSTLIKES and ONE_MONTH_HOT_BEATS. The third alias group has no name for 3 or 5.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"HotBeatsFilterType")]
        public enum HotBeatsFilterType
        {

            [global::ProtoBuf.ProtoEnum(Name = @"MOSTLIKESINTIMEWINDOW", Value = 1)]
            MOSTLIKESINTIMEWINDOW = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"NICKIPICKSUP", Value = 2)]
            NICKIPICKSUP = 2,
            [global::ProtoBuf.ProtoEnum(Name = @"MOSTLIKES", Value = 3)]
            MOSTLIKES = 3,
            [global::ProtoBuf.ProtoEnum(Name = @"MOSTRECENT", Value = 4)]
            MOSTRECENT = 4,
            [global::ProtoBuf.ProtoEnum(Name = @"FRIENDSONLY", Value = 5)]
            FRIENDSONLY = 5,
            // The serializer names the same five values in two other ways, the game in a third.
            ALL_TIME = MOSTLIKESINTIMEWINDOW, DAILY = NICKIPICKSUP, WEEKLY = MOSTLIKES, MONTHLY = MOSTRECENT, YEARLY = FRIENDSONLY,
            YESTODAY_HOT_BEATS = MOSTLIKESINTIMEWINDOW, ONE_WEEK_HOT_BEATS = NICKIPICKSUP, ONE_MONTH_HOT_BEATS = MOSTLIKES, THREE_MONTH_HOT_BEATS = MOSTRECENT, SIX_MONTH_HOT_BEATS = FRIENDSONLY,
            HOTBEATS_RECENTLY_LIKED = MOSTLIKESINTIMEWINDOW, HOTBEATS_RECENTLY_PICKED_BY_TELROTEC = NICKIPICKSUP, TELROTEC_PICKED = NICKIPICKSUP, HOTBEATS_RECENTLY_RAPPED = MOSTRECENT, RECENT = MOSTRECENT,
        }

        /// <summary>
        /// Set to value 1 to match the DefaultValue, so ALL_TIME, YESTODAY_HOT_BEATS and
        /// HOTBEATS_RECENTLY_LIKED are never written either.
        /// </summary>
        private FindFeedsRequest.HotBeatsFilterType _hotBeatsFilterType = FindFeedsRequest.HotBeatsFilterType.MOSTLIKESINTIMEWINDOW;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"hotBeatsFilterType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(FindFeedsRequest.HotBeatsFilterType.MOSTLIKESINTIMEWINDOW)]
        public FindFeedsRequest.HotBeatsFilterType hotBeatsFilterType
        {
            get { return _hotBeatsFilterType; }
            set { _hotBeatsFilterType = value; }
        }

        private long _upperTime = default(long);
        /// <summary>
        /// Tag 7 is a 64-bit plain varint; zero is omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"upperTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long upperTime
        {
            get { return _upperTime; }
            set { _upperTime = value; }
        }
        /// <summary>
        /// Holds wire fields whose tags this class does not declare, so they are written back out
        /// when the message is serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// When createIfMissing is false this returns whatever is stored, possibly null; when it is
        /// true it creates the store on first use.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
