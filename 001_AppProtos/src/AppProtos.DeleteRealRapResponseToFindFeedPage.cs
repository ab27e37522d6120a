/*
 * Defines protobuf-net message contracts that the game's client and server exchange: requests and
 * responses for deleting a RealRap, showing a user, finding albums, clothing and feed pages, plus
 * the shared Error and Feed messages they nest. Each request class carries payloadSecurity at tag
 * 1 and its lookup keys after it, and each response class carries payloadSecurity at tag 1, an
 * Error at tag 2 and any result data from tag 3 on. A caller fills properties or adds to the
 * getter-only lists, and protobuf-net then writes each member under its tag number and reads it
 * back into a fresh instance. None of the classes share state. Each class keeps fields it does not
 * declare in its own extensionObject, so they survive a read followed by a write.
 */
namespace AppProtos {

  /// <summary>
  /// Has no result data of its own: apart from payloadSecurity, error is its only member, so a
  /// receiver learns the outcome only from error, which stays null when the sender set none.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="DeleteRealRapResponse")]
  public class DeleteRealRapResponse : global::ProtoBuf.IExtensible {
    
    /// <summary>
    /// Starts as null; protobuf-net leaves a null reference member out of the output entirely, so
    /// an unset payloadSecurity costs no bytes.
    /// </summary>
    private AppProtos.PayloadSecurity _payloadSecurity;
    private AppProtos.Error _error;
    /// <summary>
    /// Created lazily by GetExtensionObject and holds any fields whose tags this class does not
    /// declare, so a message from a newer peer keeps them when it is written out again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// The tag number, not the property name, is the member's identity on the wire: renaming the
    /// property leaves the encoding unchanged, while changing the number breaks compatibility with
    /// peers that still use the old one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.Error error {
      get { return _error; }
      set { _error = value; }
    }

    /// <summary>
    /// Hands protobuf-net the store for unknown fields; with createIfMissing false it returns the
    /// current store, which may be null, and with true it creates one and saves it into
    /// extensionObject through the ref argument.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Asks for one user's details. The user is picked by zenmetorId.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="DisplayUserRequest")]
  public class DisplayUserRequest : global::ProtoBuf.IExtensible {
    
    private AppProtos.PayloadSecurity _payloadSecurity;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }

    /// <summary>
    /// The initializer and the DefaultValue below agree, so a value equal to the default is skipped
    /// on write and an absent field reads back as that same default; if only one of them changes,
    /// an unsent value comes back different from what was set.
    /// </summary>
    private string _zenmetorId = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="zenmetorId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string zenmetorId {
      get { return _zenmetorId; }
      set { _zenmetorId = value; }
    }

    /// <summary>
    /// Same unknown-field handling as in DeleteRealRapResponse.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Answers DisplayUserRequest; user and error are independent nullable members, so a receiver can
  /// get neither, either or both.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="DisplayUserResponse")]
  public class DisplayUserResponse : global::ProtoBuf.IExtensible {
    
    private AppProtos.PayloadSecurity _payloadSecurity;
    private AppProtos.Error _error;
    private AppProtos.User _user;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }

    /// <summary>
    /// Nested message: when present it is written as a length-delimited block under tag 2, and when
    /// null nothing is written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.Error error {
      get { return _error; }
      set { _error = value; }
    }

    /// <summary>
    /// Holds the requested user; left null unless the sender assigns one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="user", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.User user {
      get { return _user; }
      set { _user = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Wraps a single enum code so it can travel as a nested message; because message defaults to
  /// None and values equal to the default are not written, an Error set to None encodes as an empty
  /// nested block, and that block reads back as None.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Error")]
  public class Error : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Numbering starts at 1 and no member is 0, so the "no error" code is None (1) rather than the
    /// enum's zero value.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name="ErrorMessage")]
    public enum ErrorMessage {
            
      /// <summary>
      /// Used as the default of Error.message, so an unset or absent code reads as this member.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name="None", Value=1)]
      None = 1,
            
      [global::ProtoBuf.ProtoEnum(Name="UnderMaintenance", Value=2)]
      UnderMaintenance = 2,
            
      [global::ProtoBuf.ProtoEnum(Name="BadAuthentication", Value=3)]
      BadAuthentication = 3,
            
      [global::ProtoBuf.ProtoEnum(Name="WrongSyncSeq", Value=4)]
      WrongSyncSeq = 4,
            
      [global::ProtoBuf.ProtoEnum(Name="UserNotFound", Value=5)]
      UserNotFound = 5,
            
      [global::ProtoBuf.ProtoEnum(Name="EmptyPayload", Value=6)]
      EmptyPayload = 6,
            
      [global::ProtoBuf.ProtoEnum(Name="UnsupportedGameVersion", Value=7)]
      UnsupportedGameVersion = 7,
            
      [global::ProtoBuf.ProtoEnum(Name="UnsupportedLocale", Value=8)]
      UnsupportedLocale = 8,
            
      [global::ProtoBuf.ProtoEnum(Name="UnsupportedLocaleVersion", Value=9)]
      UnsupportedLocaleVersion = 9,
            
      [global::ProtoBuf.ProtoEnum(Name="OutdatedProtobuf", Value=10)]
      OutdatedProtobuf = 10,
            
      [global::ProtoBuf.ProtoEnum(Name="OutdatedClientVersion", Value=11)]
      OutdatedClientVersion = 11,
            
      [global::ProtoBuf.ProtoEnum(Name="MultipleAccountsToMerge", Value=12)]
      MultipleAccountsToMerge = 12,
            
      [global::ProtoBuf.ProtoEnum(Name="UnhandledException", Value=13)]
      UnhandledException = 13,
            
      [global::ProtoBuf.ProtoEnum(Name="InvalidChecksum", Value=14)]
      InvalidChecksum = 14,
            
      [global::ProtoBuf.ProtoEnum(Name="TooManyAccountsCreated", Value=15)]
      TooManyAccountsCreated = 15,
            
      [global::ProtoBuf.ProtoEnum(Name="NoEnoughBalance", Value=16)]
      NoEnoughBalance = 16,
            
      [global::ProtoBuf.ProtoEnum(Name="ItemNotFound", Value=17)]
      ItemNotFound = 17,
            
      [global::ProtoBuf.ProtoEnum(Name="InventoryCapExceeded", Value=18)]
      InventoryCapExceeded = 18,
            
      [global::ProtoBuf.ProtoEnum(Name="NotificationsSendCapExceeded", Value=19)]
      NotificationsSendCapExceeded = 19,
            
      [global::ProtoBuf.ProtoEnum(Name="AlreadyAwardedSubscriber", Value=20)]
      AlreadyAwardedSubscriber = 20,
            
      [global::ProtoBuf.ProtoEnum(Name="FeatureIsBanned", Value=21)]
      FeatureIsBanned = 21,
            
      [global::ProtoBuf.ProtoEnum(Name="NO_CHANGE", Value=22)]
      NO_CHANGE = 22,
            
      [global::ProtoBuf.ProtoEnum(Name="GRANT_FAILED", Value=23)]
      GRANT_FAILED = 23,
            
      [global::ProtoBuf.ProtoEnum(Name="DUPLICATE_UPSERT", Value=24)]
      DUPLICATE_UPSERT = 24,
            
      [global::ProtoBuf.ProtoEnum(Name="CORRUPT_CLIENT_APP", Value=25)]
      CORRUPT_CLIENT_APP = 25,
      // The game's names for "no error".
      NONE = None, OK = None,
      // The game's names for other codes above, same meaning.
      CREATE_PROFILE = UserNotFound, BANNED_USER = FeatureIsBanned, MERGE_CONFLICT = MultipleAccountsToMerge, FIRST_DEVICE_UNSYNCED = MultipleAccountsToMerge, INVALID_SESSION = BadAuthentication, MISSING_OR_OLD_CLIENT = InvalidChecksum,
    }
  
    /// <summary>
    /// TwosComplement writes the enum's integer as a plain varint; for example BadAuthentication
    /// goes out as 3 and INVALID_SESSION, which shares that value, goes out as the same 3.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(AppProtos.Error.ErrorMessage.None)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="message", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public AppProtos.Error.ErrorMessage message {
      get { return _message; }
      set { _message = value; }
    }
    /// <summary>
    /// Kept equal to the DefaultValue above so that an absent tag 1 and an explicit None read back
    /// identically.
    /// </summary>
    private AppProtos.Error.ErrorMessage _message = AppProtos.Error.ErrorMessage.None;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// One entry on a feed page; type says whether it is a REALRAP or an ALBUM, and every scalar
  /// member has a default that is skipped on write and restored on read when absent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Feed")]
  public class Feed : global::ProtoBuf.IExtensible {
    private string _id = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string id {
      get { return _id; }
      set { _id = value; }
    }
          
    private string _zenmetorId = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="zenmetorId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string zenmetorId {
      get { return _zenmetorId; }
      set { _zenmetorId = value; }
    }
          
    private string _username = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="username", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string username {
      get { return _username; }
      set { _username = value; }
    }
          
    /// <summary>
    /// Defaults to REALRAP, so a REALRAP entry writes no tag 4 and only ALBUM (2) is actually
    /// written; a missing tag 4 reads back as REALRAP.
    /// </summary>
    private AppProtos.Feed.FeedType _type = AppProtos.Feed.FeedType.REALRAP;
    [global::System.ComponentModel.DefaultValue(AppProtos.Feed.FeedType.REALRAP)]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public AppProtos.Feed.FeedType type {
      get { return _type; }
      set { _type = value; }
    }
          
    /// <summary>
    /// Written as a varint without zigzag, so a non-negative value takes as few bytes as its size
    /// needs, while a negative one takes ten bytes.
    /// </summary>
    private long _dateCreated = default(long);
    [global::System.ComponentModel.DefaultValue(default(long))]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="dateCreated", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long dateCreated {
      get { return _dateCreated; }
      set { _dateCreated = value; }
    }
          
    /// <summary>
    /// A count of 0 equals the default and is omitted from the output.
    /// </summary>
    private int _likesCounter = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="likesCounter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int likesCounter {
      get { return _likesCounter; }
      set { _likesCounter = value; }
    }
          
    /// <summary>
    /// Only true is written; false matches the default, so a missing tag 7 and an explicit false
    /// read back the same.
    /// </summary>
    private bool _liked = default(bool);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="liked", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool liked {
      get { return _liked; }
      set { _liked = value; }
    }
          
    private string _name = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
          
    private string _rapAudioURL = "";
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="rapAudioURL", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string rapAudioURL {
      get { return _rapAudioURL; }
      set { _rapAudioURL = value; }
    }
          
    private string _iconImageURL = "";
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name="iconImageURL", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string iconImageURL {
      get { return _iconImageURL; }
      set { _iconImageURL = value; }
    }
          
    /// <summary>
    /// Same default rule as the other longs: a rank of 0 is not written, so a receiver cannot tell
    /// 0 from unset.
    /// </summary>
    private long _rank = default(long);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name="rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long rank {
      get { return _rank; }
      set { _rank = value; }
    }
          
    /// <summary>
    /// Plain varint long like dateCreated; 0 is the default and is omitted.
    /// </summary>
    private long _dateTelrotecPicked = default(long);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name="dateTelrotecPicked", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long dateTelrotecPicked {
      get { return _dateTelrotecPicked; }
      set { _dateTelrotecPicked = value; }
    }
          
    /// <summary>
    /// Like liked, only a true value reaches the wire.
    /// </summary>
    private bool _actived = default(bool);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name="actived", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool actived {
      get { return _actived; }
      set { _actived = value; }
    }
          
    /// <summary>
    /// An int varint; 0 is the default and is omitted.
    /// </summary>
    private int _selectedBeat = default(int);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name="selectedBeat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int selectedBeat {
      get { return _selectedBeat; }
      set { _selectedBeat = value; }
    }
          
    /// <summary>
    /// Another omitted-at-0 long varint under tag 15.
    /// </summary>
    private long _realRapLength = default(long);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name="realRapLength", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long realRapLength {
      get { return _realRapLength; }
      set { _realRapLength = value; }
    }
          
    private long _endTime = default(long);
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name="endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long endTime {
      get { return _endTime; }
      set { _endTime = value; }
    }
          
    private double _salesValue = default(double);
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name="salesValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(double))]
    public double salesValue {
      get { return _salesValue; }
      set { _salesValue = value; }
    }
    /// <summary>
    /// Each byte array is written as its own length-delimited entry under tag 18, in list order, so
    /// the list keeps its order and any repeated arrays; an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<byte[]> _content = new global::System.Collections.Generic.List<byte[]>();
    /// <summary>
    /// Getter-only, so callers add to the existing list, and deserialization also appends into it
    /// rather than replacing it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(18, Name="content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<byte[]> content {
      get { return _content; }
    }
  
    /// <summary>
    /// Int varint under tag 19; 0 is the default and is omitted.
    /// </summary>
    private int _telrotecPickedRank = default(int);
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name="telrotecPickedRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int telrotecPickedRank {
      get { return _telrotecPickedRank; }
      set { _telrotecPickedRank = value; }
    }
          
    /// <summary>
    /// Int varint under tag 20; omitted when 0.
    /// </summary>
    private int _telrotecPickedWeek = default(int);
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name="telrotecPickedWeek", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int telrotecPickedWeek {
      get { return _telrotecPickedWeek; }
      set { _telrotecPickedWeek = value; }
    }
    /// <summary>
    /// Unknown-field store for Feed, declared after the members but used the same way as in the
    /// other classes.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
      /// <summary>
      /// Only two distinct values exist, 1 and 2; every other member below is an alias of one of
      /// them.
      /// </summary>
      [global::ProtoBuf.ProtoContract(Name="FeedType")]
    public enum FeedType {
            
      [global::ProtoBuf.ProtoEnum(Name="REALRAP", Value=1)]
      REALRAP = 1,
            
      [global::ProtoBuf.ProtoEnum(Name="ALBUM", Value=2)]
      ALBUM = 2,
      // The serializer's and the game's names for the same two values.
      ZenmetorPost = REALRAP, HelderPost = ALBUM,
      /// <summary>
      /// Because each alias has the same value as REALRAP or ALBUM, a switch on type cannot list
      /// both an alias and its original as cases, since the compiler rejects duplicate case labels.
      /// </summary>
      RAP = REALRAP, FT_REAL_RAP = REALRAP, LYRIC = ALBUM,
    }
  
  }

  /// <summary>
  /// Asks for albums by id; the request carries only payloadSecurity and the id list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="FindAlbumsRequest")]
  public class FindAlbumsRequest : global::ProtoBuf.IExtensible {
    
    private AppProtos.PayloadSecurity _payloadSecurity;
    /// <summary>
    /// Readonly and created up front, so albumIds is never null and an empty request simply sends
    /// no tag 2 entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _albumIds = new global::System.Collections.Generic.List<string>();
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }

    /// <summary>
    /// Each id is written as a separate tag 2 entry in list order; repeated ids are sent as many
    /// times as they appear.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name="albumIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> albumIds {
      get { return _albumIds; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Answers FindAlbumsRequest with error and the found albums.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="FindAlbumsResponse")]
  public class FindAlbumsResponse : global::ProtoBuf.IExtensible {
    
    private AppProtos.PayloadSecurity _payloadSecurity;
    private AppProtos.Error _error;
    /// <summary>
    /// Starts empty; a receiver gets an empty list, not null, when the sender found nothing or did
    /// not fill it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AppProtos.Album> _albums = new global::System.Collections.Generic.List<AppProtos.Album>();
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.Error error {
      get { return _error; }
      set { _error = value; }
    }

    /// <summary>
    /// No setter, so results are added to this list; deserialization appends each tag 3 entry in
    /// the order it arrives.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name="albums", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.Album> albums {
      get { return _albums; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Same shape as FindCurrentClothingRequest. Both carry a list of zenmetorIds at field 2 and are
  /// told apart only by their message type.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="FindClothingInfoRequest")]
  public class FindClothingInfoRequest : global::ProtoBuf.IExtensible {
    
    private AppProtos.PayloadSecurity _payloadSecurity;
    /// <summary>
    /// Never null; ids go out one per tag 2 entry in list order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _zenmetorIds = new global::System.Collections.Generic.List<string>();
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }

    [global::ProtoBuf.ProtoMember(2, Name="zenmetorIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> zenmetorIds {
      get { return _zenmetorIds; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Answers FindClothingInfoRequest; the error and the list of results are independent, so both
  /// may arrive.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="FindClothingInfoResponse")]
  public class FindClothingInfoResponse : global::ProtoBuf.IExtensible {
    
    private AppProtos.PayloadSecurity _payloadSecurity;
    private AppProtos.Error _error;
    /// <summary>
    /// The results come back as ZenmetorIdClothing entries. These carry the id with each result, so
    /// the entries need not follow the order of the request.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AppProtos.ZenmetorIdClothing> _zenmetorIdClothings = new global::System.Collections.Generic.List<AppProtos.ZenmetorIdClothing>();
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.Error error {
      get { return _error; }
      set { _error = value; }
    }

    /// <summary>
    /// Getter-only repeated member under tag 3; deserialization appends each entry to the existing
    /// list.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name="zenmetorIdClothings", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.ZenmetorIdClothing> zenmetorIdClothings {
      get { return _zenmetorIdClothings; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Since its bytes match FindClothingInfoRequest exactly, parsing one type's bytes as the other
  /// succeeds without any error, so whatever carries the message must also record which type it is.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="FindCurrentClothingRequest")]
  public class FindCurrentClothingRequest : global::ProtoBuf.IExtensible {
    
    private AppProtos.PayloadSecurity _payloadSecurity;
    /// <summary>
    /// Never null; an empty list sends no tag 2 entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _zenmetorIds = new global::System.Collections.Generic.List<string>();
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }

    [global::ProtoBuf.ProtoMember(2, Name="zenmetorIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> zenmetorIds {
      get { return _zenmetorIds; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Same layout as FindClothingInfoResponse: payloadSecurity, error, then ZenmetorIdClothing
  /// entries under tag 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="FindCurrentClothingResponse")]
  public class FindCurrentClothingResponse : global::ProtoBuf.IExtensible {
    
    private AppProtos.PayloadSecurity _payloadSecurity;
    private AppProtos.Error _error;
    /// <summary>
    /// Each entry carries its own id, so a receiver matches entries by id rather than by position.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AppProtos.ZenmetorIdClothing> _zenmetorIdClothings = new global::System.Collections.Generic.List<AppProtos.ZenmetorIdClothing>();
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.Error error {
      get { return _error; }
      set { _error = value; }
    }

    [global::ProtoBuf.ProtoMember(3, Name="zenmetorIdClothings", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.ZenmetorIdClothing> zenmetorIdClothings {
      get { return _zenmetorIdClothings; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Asks for one page of the feed. The page is identified by zenmetorId and id and sized by
  /// pageSize.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="FindFeedPageRequest")]
  public class FindFeedPageRequest : global::ProtoBuf.IExtensible {
    
    /// <summary>
    /// Besides payloadSecurity, the request holds two strings and an int, each omitted from the
    /// output when equal to its default.
    /// </summary>
    private AppProtos.PayloadSecurity _payloadSecurity;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }

    private string _zenmetorId = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="zenmetorId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string zenmetorId {
      get { return _zenmetorId; }
      set { _zenmetorId = value; }
    }

    /// <summary>
    /// Tag 3 here, whereas Feed keeps its own id at tag 1; the two are separate messages with
    /// separate numbering.
    /// </summary>
    private string _id = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string id {
      get { return _id; }
      set { _id = value; }
    }

    /// <summary>
    /// A pageSize of 0 equals the default and is not sent, so the receiver sees 0 whether it was
    /// set or left out.
    /// </summary>
    private int _pageSize = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="pageSize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pageSize {
      get { return _pageSize; }
      set { _pageSize = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Answers FindFeedPageRequest with error, the page's Feed entries and the page number.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="FindFeedPageResponse")]
  public class FindFeedPageResponse : global::ProtoBuf.IExtensible {
    
    private AppProtos.PayloadSecurity _payloadSecurity;
    private AppProtos.Error _error;
    /// <summary>
    /// Readonly and never null; holds the page's entries in the order they were written.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AppProtos.Feed> _feeds = new global::System.Collections.Generic.List<AppProtos.Feed>();
    /// <summary>
    /// Backing field for pageNo; 0 is the default, so page 0 is not written and an absent tag 4
    /// reads as 0.
    /// </summary>
    private int _pageNo = default(int);
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.Error error {
      get { return _error; }
      set { _error = value; }
    }

    /// <summary>
    /// Each Feed goes out as its own length-delimited entry under tag 3, and deserialization
    /// appends them in order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name="feeds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.Feed> feeds {
      get { return _feeds; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="pageNo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pageNo {
      get { return _pageNo; }
      set { _pageNo = value; }
    }
    /// <summary>
    /// Same unknown-field handling as the other messages, storing into this class's own
    /// extensionObject.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
