/*
 * Defines protobuf-net message contracts for a request and response API covering rank
 * leaderboards, rap records, recent albums, push registration, reports and reset calls. The
 * classes hold data only and have no behaviour of their own. The ProtoMember tag numbers, not the
 * property names, decide where each value sits on the wire, so tags are the real contract between
 * sender and receiver. Each request and response carries a PayloadSecurity at tag 1, and most
 * responses carry an Error at tag 2. Nested types link them: RankLeaderboardRequest holds
 * RankLeaderboard items, RankLeaderboardResponse holds RankLeaderboardList items, and
 * RecentAlbumsResponse holds RecentAlbums. Every class implements IExtensible, so fields with
 * undeclared tags are kept through a read followed by a write.
 */
namespace AppProtos
{

    /// <summary>
    /// Pairs one string key with an ordered list of album id strings, and is repeated at tag 2 of
    /// RankLeaderboardRequest. Its key is at tag 1 here but at tag 2 in RankLeaderboardList, so
    /// bytes of one type cannot be read as the other.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankLeaderboard")]
    public class RankLeaderboard : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net builds instances through this parameterless constructor before reading any
        /// field. The field initializers below are therefore what a message holds for any tag
        /// missing from the input.
        /// </summary>
        public RankLeaderboard() {}
        
        /// <summary>
        /// Starts as string.Empty rather than null, so a reader that sees no tag 1 still gets a
        /// usable non-null string.
        /// </summary>
        private string _key = string.Empty;
        /// <summary>
        /// IsRequired = false together with DefaultValue("") makes protobuf-net skip writing the
        /// key when it equals the empty string. The reader then falls back to the initializer, so
        /// an empty key and an absent key look the same on the receiving side.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string key
        {
            get { return _key; }
            // protobuf-net does not write a null string, so assigning null here reads back on the
            // other side as string.Empty, not null.
            set { _key = value; }
        }
        /// <summary>
        /// The list is readonly and has no setter. protobuf-net adds decoded items to this same
        /// instance, so callers fill it with Add instead of replacing it. Deserializing into an
        /// object that already holds items appends to them rather than clearing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _albumIds = new global::System.Collections.Generic.List<string>();
        /// <summary>
        /// A repeated field with no DefaultValue. An empty list writes nothing at tag 2, items keep
        /// the order they were added in, and duplicate ids stay as separate entries.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"albumIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> albumIds
        {
            get { return _albumIds; }
        }

        /// <summary>
        /// Store for fields whose tags this class does not declare. protobuf-net fills it lazily
        /// while reading and writes it back on output, and it stays null when nothing unknown
        /// arrives.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Implemented explicitly, so it is reachable only through an IExtensible reference. With
        /// createIfMissing false it returns the current store, which may be null. With true it
        /// creates and keeps one in extensionObject.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One leaderboard snapshot: its entries at tag 1, its key at tag 2, and three long timestamps
    /// at tags 3 to 5. RankLeaderboardResponse repeats this type at tag 3.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankLeaderboardList")]
    public class RankLeaderboardList : global::ProtoBuf.IExtensible
    {
        public RankLeaderboardList() {}
        
        /// <summary>
        /// Each LeaderboardEntry is written under tag 1 as its own length-delimited submessage, in
        /// list order. Like the other lists in this file, it is appended to on read and never
        /// replaced.
        /// </summary>
        private readonly global::System.Collections.Generic.List<LeaderboardEntry> _leaderboardEntries = new global::System.Collections.Generic.List<LeaderboardEntry>();
        [global::ProtoBuf.ProtoMember(1, Name=@"leaderboardEntries", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<LeaderboardEntry> leaderboardEntries
        {
            get { return _leaderboardEntries; }
        }
        private string _key = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string key
        {
            get { return _key; }
            set { _key = value; }
        }
        /// <summary>
        /// TwosComplement is plain varint encoding: small non-negative values take few bytes, but
        /// any negative long takes ten. Zero equals the DefaultValue and is not written, so a
        /// timestamp of 0 and a missing timestamp cannot be told apart.
        /// </summary>
        private long _dateCreated = default(long);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dateCreated", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long dateCreated
        {
            get { return _dateCreated; }
            set { _dateCreated = value; }
        }
        /// <summary>
        /// Uses the same encoding and the same rule that zero means absent as dateCreated. Nothing
        /// in this class checks the order of dateCreated, dateEnd and dateReward against each
        /// other.
        /// </summary>
        private long _dateEnd = default(long);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dateEnd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long dateEnd
        {
            get { return _dateEnd; }
            set { _dateEnd = value; }
        }
        /// <summary>
        /// An unset dateReward reads back as 0, the same as one explicitly set to 0.
        /// </summary>
        private long _dateReward = default(long);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"dateReward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long dateReward
        {
            get { return _dateReward; }
            set { _dateReward = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Request body that carries any number of RankLeaderboard items at tag 2 next to the
    /// PayloadSecurity at tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankLeaderboardRequest")]
    public class RankLeaderboardRequest : global::ProtoBuf.IExtensible
    {
        public RankLeaderboardRequest() {}
        
        /// <summary>
        /// A null PayloadSecurity is left out of the output entirely. A message without tag 1 reads
        /// back with null here, so code that reads it must handle null.
        /// </summary>
        private PayloadSecurity _payloadSecurity = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }
        /// <summary>
        /// The same readonly, append-on-read list pattern as albumIds. An empty list sends no tag 2
        /// at all, which a reader cannot tell apart from a list that was never touched.
        /// </summary>
        private readonly global::System.Collections.Generic.List<RankLeaderboard> _rankLeaderboard = new global::System.Collections.Generic.List<RankLeaderboard>();
        [global::ProtoBuf.ProtoMember(2, Name=@"rankLeaderboard", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<RankLeaderboard> rankLeaderboard
        {
            get { return _rankLeaderboard; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Response body: PayloadSecurity at tag 1, Error at tag 2 and a list of RankLeaderboardList
    /// snapshots at tag 3.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankLeaderboardResponse")]
    public class RankLeaderboardResponse : global::ProtoBuf.IExtensible
    {
        public RankLeaderboardResponse() {}
        
        private PayloadSecurity _payloadSecurity = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }
        /// <summary>
        /// error stays null unless a sender fills it. The list at tag 3 is independent of it, so
        /// one response can carry an error and snapshots together, and readers must decide for
        /// themselves which one wins.
        /// </summary>
        private Error _error = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Error error
        {
            get { return _error; }
            set { _error = value; }
        }
        private readonly global::System.Collections.Generic.List<RankLeaderboardList> _rankLeaderboardList = new global::System.Collections.Generic.List<RankLeaderboardList>();
        [global::ProtoBuf.ProtoMember(3, Name=@"rankLeaderboardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<RankLeaderboardList> rankLeaderboardList
        {
            get { return _rankLeaderboardList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A single rap record with tags 1 through 20 and no gaps. A new field needs tag 21 or above,
    /// because renumbering an existing tag makes older bytes decode into the wrong property.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RealRap")]
    public class RealRap : global::ProtoBuf.IExtensible
    {
        public RealRap() {}
        
        /// <summary>
        /// id, authorId, both URLs and realRapName all follow the same string rule: the empty
        /// string is skipped on write and restored from the initializer on read.
        /// </summary>
        private string _id = string.Empty;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _authorId = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"authorId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string authorId
        {
            get { return _authorId; }
            set { _authorId = value; }
        }
        private string _rapAudioURL = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rapAudioURL", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string rapAudioURL
        {
            get { return _rapAudioURL; }
            set { _rapAudioURL = value; }
        }
        private string _iconImageURL = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"iconImageURL", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string iconImageURL
        {
            get { return _iconImageURL; }
            set { _iconImageURL = value; }
        }
        /// <summary>
        /// false is the DefaultValue, so only true is written. A reader with no tag 5 gets false.
        /// </summary>
        private bool _shared = default(bool);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"shared", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool shared
        {
            get { return _shared; }
            set { _shared = value; }
        }
        /// <summary>
        /// dateCreated, dateLastUpdated, dateDeleted and dateLastReported are all longs where 0 is
        /// not written. The class does not require dateLastUpdated to be at or after dateCreated.
        /// </summary>
        private long _dateCreated = default(long);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"dateCreated", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long dateCreated
        {
            get { return _dateCreated; }
            set { _dateCreated = value; }
        }
        private long _dateLastUpdated = default(long);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"dateLastUpdated", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long dateLastUpdated
        {
            get { return _dateLastUpdated; }
            set { _dateLastUpdated = value; }
        }
        private string _realRapName = string.Empty;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"realRapName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string realRapName
        {
            get { return _realRapName; }
            set { _realRapName = value; }
        }
        /// <summary>
        /// dateDeleted and the deleted flag at tag 10 are set separately. This class does not keep
        /// them in step, so deleted can be true while dateDeleted is 0.
        /// </summary>
        private long _dateDeleted = default(long);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"dateDeleted", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long dateDeleted
        {
            get { return _dateDeleted; }
            set { _dateDeleted = value; }
        }
        private bool _deleted = default(bool);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"deleted", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool deleted
        {
            get { return _deleted; }
            set { _deleted = value; }
        }
        /// <summary>
        /// Counters are plain ints with no bounds kept here. A negative int is sign-extended to 64
        /// bits by TwosComplement, so a value of -1 takes ten bytes on the wire, while 0 takes none
        /// because it is the default.
        /// </summary>
        private int _likesCounter = default(int);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"likesCounter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int likesCounter
        {
            get { return _likesCounter; }
            set { _likesCounter = value; }
        }
        /// <summary>
        /// The pick fields at tags 12, 13, 19 and 20 are independent. Rank and week stay 0 unless a
        /// sender sets them, even when telrotecPicked is true.
        /// </summary>
        private long _dateTelrotecPicked = default(long);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"dateTelrotecPicked", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long dateTelrotecPicked
        {
            get { return _dateTelrotecPicked; }
            set { _dateTelrotecPicked = value; }
        }
        private bool _telrotecPicked = default(bool);
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"telrotecPicked", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool telrotecPicked
        {
            get { return _telrotecPicked; }
            set { _telrotecPicked = value; }
        }
        /// <summary>
        /// The same int rule as likesCounter. 0 is not written, so a fresh record sends nothing at
        /// tag 14.
        /// </summary>
        private int _visitCounter = default(int);
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"visitCounter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int visitCounter
        {
            get { return _visitCounter; }
            set { _visitCounter = value; }
        }
        /// <summary>
        /// 0 is the default and is not written, so a selectedBeat of 0 looks the same as no value
        /// to the receiver.
        /// </summary>
        private int _selectedBeat = default(int);
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"selectedBeat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int selectedBeat
        {
            get { return _selectedBeat; }
            set { _selectedBeat = value; }
        }
        /// <summary>
        /// A long with the same zero-omitted varint encoding as the date fields.
        /// </summary>
        private long _realRapLength = default(long);
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"realRapLength", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long realRapLength
        {
            get { return _realRapLength; }
            set { _realRapLength = value; }
        }
        /// <summary>
        /// reportCounter and dateLastReported at tag 18 are separate fields. Raising the counter
        /// does not update the date.
        /// </summary>
        private int _reportCounter = default(int);
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"reportCounter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int reportCounter
        {
            get { return _reportCounter; }
            set { _reportCounter = value; }
        }
        private long _dateLastReported = default(long);
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"dateLastReported", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long dateLastReported
        {
            get { return _dateLastReported; }
            set { _dateLastReported = value; }
        }
        /// <summary>
        /// Both ints are encoded with TwosComplement, so a rank or week of 0 is not written and
        /// reads back as 0.
        /// </summary>
        private int _telrotecPickedRank = default(int);
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"telrotecPickedRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int telrotecPickedRank
        {
            get { return _telrotecPickedRank; }
            set { _telrotecPickedRank = value; }
        }
        private int _telrotecPickedWeek = default(int);
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"telrotecPickedWeek", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int telrotecPickedWeek
        {
            get { return _telrotecPickedWeek; }
            set { _telrotecPickedWeek = value; }
        }

        /// <summary>
        /// Keeps undeclared tags so that a receiver using this 20-field layout does not drop higher
        /// tags it does not know when it re-serializes a record.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Groups a list of Album messages under one gludId string, and is repeated at tag 2 of
    /// RecentAlbumsResponse.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RecentAlbums")]
    public class RecentAlbums : global::ProtoBuf.IExtensible
    {
        public RecentAlbums() {}
        
        private string _gludId = string.Empty;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gludId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string gludId
        {
            get { return _gludId; }
            set { _gludId = value; }
        }
        /// <summary>
        /// Albums are appended on read in wire order. Any ordering, such as newest first, comes
        /// from the sender, not from this class.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Album> _albums = new global::System.Collections.Generic.List<Album>();
        [global::ProtoBuf.ProtoMember(2, Name=@"albums", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Album> albums
        {
            get { return _albums; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Asks for recent albums for the listed zenmetorIds. numberOfAlbums limits how many per id,
    /// with the limit applied on the server.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RecentAlbumsRequest")]
    public class RecentAlbumsRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A fresh instance already has numberOfAlbums set to 5 and an empty zenmetorIds list.
        /// </summary>
        public RecentAlbumsRequest() {}
        
        private PayloadSecurity _payloadSecurity = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }
        /// <summary>
        /// A repeated string field. Duplicate ids are sent as separate entries, and an empty list
        /// sends no tag 2.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _zenmetorIds = new global::System.Collections.Generic.List<string>();
        [global::ProtoBuf.ProtoMember(2, Name=@"zenmetorIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> zenmetorIds
        {
            get { return _zenmetorIds; }
        }
        /// <summary>
        /// The initializer and DefaultValue(5) must agree. protobuf-net omits the field when it
        /// equals 5, and the reader restores 5 from this initializer. If they differed, for example
        /// an initializer of 10 with DefaultValue(5), a sender's 5 would be skipped and read back
        /// as 10. A value of 0 is written explicitly as 0.
        /// </summary>
        private int _numberOfAlbums = 5;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"numberOfAlbums", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(5)]
        public int numberOfAlbums
        {
            get { return _numberOfAlbums; }
            set { _numberOfAlbums = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Unlike the other responses in this file, it has no Error field. Tag 2 holds the RecentAlbums
    /// list directly.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RecentAlbumsResponse")]
    public class RecentAlbumsResponse : global::ProtoBuf.IExtensible
    {
        public RecentAlbumsResponse() {}
        
        private PayloadSecurity _payloadSecurity = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }
        /// <summary>
        /// One RecentAlbums item per group, appended on read in the order the sender wrote them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<RecentAlbums> _recentAlbums = new global::System.Collections.Generic.List<RecentAlbums>();
        [global::ProtoBuf.ProtoMember(2, Name=@"recentAlbums", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<RecentAlbums> recentAlbums
        {
            get { return _recentAlbums; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Sends a device type and a device token for push registration, next to the PayloadSecurity at
    /// tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RegPushRequest")]
    public class RegPushRequest : global::ProtoBuf.IExtensible
    {
        public RegPushRequest() {}
        
        private PayloadSecurity _payloadSecurity = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }
        /// <summary>
        /// ios is both the initializer and the DefaultValue, so ios is never written and an absent
        /// tag 2 reads back as ios. Any other DeviceType must be set explicitly before sending.
        /// </summary>
        private DeviceType _deviceType = DeviceType.ios;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"deviceType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(DeviceType.ios)]
        public DeviceType deviceType
        {
            get { return _deviceType; }
            set { _deviceType = value; }
        }
        /// <summary>
        /// The token is an opaque string here. The empty string is not written and reads back as
        /// empty.
        /// </summary>
        private string _deviceToken = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"deviceToken", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string deviceToken
        {
            get { return _deviceToken; }
            set { _deviceToken = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries only PayloadSecurity and Error. With both null, the message serializes to zero
    /// bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RegPushResponse")]
    public class RegPushResponse : global::ProtoBuf.IExtensible
    {
        public RegPushResponse() {}
        
        private PayloadSecurity _payloadSecurity = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }
        private Error _error = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Error error
        {
            get { return _error; }
            set { _error = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A report on a user or a rap. reportType chooses which of zenmetorId or realRapId the
    /// receiver should use, and both can still be filled in.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReportRequest")]
    public class ReportRequest : global::ProtoBuf.IExtensible
    {
        public ReportRequest() {}
        
        private PayloadSecurity _payloadSecurity = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }
        private string _zenmetorId = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"zenmetorId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string zenmetorId
        {
            get { return _zenmetorId; }
            set { _zenmetorId = value; }
        }
        /// <summary>
        /// USER is both the initializer and the DefaultValue, so USER is never written and a
        /// missing tag 3 reads back as USER. A report about a rap must set REALRAP explicitly, or
        /// the receiver reads it as a user report.
        /// </summary>
        private ReportRequest.ReportType _reportType = ReportRequest.ReportType.USER;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reportType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(ReportRequest.ReportType.USER)]
        public ReportRequest.ReportType reportType
        {
            get { return _reportType; }
            set { _reportType = value; }
        }
        /// <summary>
        /// Sent only when non-empty, whatever reportType is set to.
        /// </summary>
        private string _realRapId = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"realRapId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string realRapId
        {
            get { return _realRapId; }
            set { _realRapId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// Only USER and REALRAP carry ProtoEnum attributes. Every other member is an alias sharing
        /// value 1 or 2, so those are the only values that reach the wire.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"ReportType")]
        public enum ReportType
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"USER", Value=1)]
            USER = 1,
            [global::ProtoBuf.ProtoEnum(Name=@"REALRAP", Value=2)]
            REALRAP = 2,
            // The serializer's and the game's names for the same two values.
            DefaultReportType = USER, UGC = REALRAP,
            /// <summary>
            /// Because several names share one value, Enum.ToString or Enum.GetName on 1 may return
            /// any of USER, DefaultReportType, userName or PROFILE. Compare values, not strings.
            /// For example, reportType == ReportType.SONG is true whenever reportType is REALRAP.
            /// </summary>
            userName = USER, PROFILE = USER, rap = REALRAP, PERFORMANCE = REALRAP, SONG = REALRAP,
        }
  
    }

    /// <summary>
    /// Has the same shape as RegPushResponse: PayloadSecurity at 1 and Error at 2, with nothing
    /// else to report back.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReportResponse")]
    public class ReportResponse : global::ProtoBuf.IExtensible
    {
        public ReportResponse() {}
        
        private PayloadSecurity _payloadSecurity = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }
        private Error _error = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Error error
        {
            get { return _error; }
            set { _error = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries nothing but PayloadSecurity, so a fresh instance with no extension data serializes
    /// to zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResetDBsRequest")]
    public class ResetDBsRequest : global::ProtoBuf.IExtensible
    {
        public ResetDBsRequest() {}
        
        private PayloadSecurity _payloadSecurity = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A response with PayloadSecurity and Error only. An empty Error slot reads back as null.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResetDBsResponse")]
    public class ResetDBsResponse : global::ProtoBuf.IExtensible
    {
        public ResetDBsResponse() {}
        
        private PayloadSecurity _payloadSecurity = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }
        private Error _error = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Error error
        {
            get { return _error; }
            set { _error = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Adds a single int flag to the usual PayloadSecurity at tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResetPlayerRequest")]
    public class ResetPlayerRequest : global::ProtoBuf.IExtensible
    {
        public ResetPlayerRequest() {}
        
        private PayloadSecurity _payloadSecurity = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }
        /// <summary>
        /// flag is a bare int with no meaning given to it here. 0 is the default and is not
        /// written, so a receiver cannot tell a 0 from an absent flag.
        /// </summary>
        private int _flag = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int flag
        {
            get { return _flag; }
            set { _flag = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The only reset response with a payload beyond Error: a result string at tag 3.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResetPlayerResponse")]
    public class ResetPlayerResponse : global::ProtoBuf.IExtensible
    {
        public ResetPlayerResponse() {}
        
        private PayloadSecurity _payloadSecurity = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }
        private Error _error = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Error error
        {
            get { return _error; }
            set { _error = value; }
        }
        /// <summary>
        /// An empty result is not written and reads back as string.Empty. It is independent of
        /// error, so both may be present in one response.
        /// </summary>
        private string _result = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string result
        {
            get { return _result; }
            set { _result = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
