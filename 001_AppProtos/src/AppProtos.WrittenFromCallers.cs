/*
 * Declares the protobuf-net contracts for the messages and enums the game exchanges: one request
 * and one response class per call, the records they nest (Album, Room, User, PayloadSecurity,
 * SocialId and the notification records), and the enums those records use. Code fills an object's
 * properties and hands it to protobuf-net, which writes each property under its ProtoMember tag
 * and skips any value equal to its DefaultValue. Reading fills an object the same way and leaves
 * every absent field at its initializer. Lists are created once per object and filled in place.
 * Each class keeps fields with undeclared tags in its own extension store, so they are written
 * back unchanged, and no type shares state with another.
 */
namespace AppProtos {
  // The messages and enums below are named by the serializer and the game, but their own file is
  // lost. payloadSecurity is tag 1 and error tag 2, as in every message here. The other tag numbers
  // and enum values are not known: they follow the order of the fields listed, except where the
  // code fixes them (ErrorCode, OnlineStatus.ONLINE = 0); SyncResponse reuses the tags of the same
  // lists in LongPollingResponse. Names the game spells in several ways for one value are aliases
  // of that value.
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AckEntry")]
  public class AckEntry : global::ProtoBuf.IExtensible {
    /// <summary>
    /// One acknowledgement for one notification; AckRequest sends these in bulk through ackEntries.
    /// The id travels as a length-delimited string under tag 1 and is skipped when it equals the
    /// empty default. An entry whose id is "" therefore sends no id, and the reader sees "" again
    /// from the initializer, so an empty id and an unset one look the same on arrival.
    /// </summary>
    private string _notificationId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"notificationId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string notificationId {
      get { return _notificationId; }
      set { _notificationId = value; }
    }
    /// <summary>
    /// The initializer and the DefaultValue below must name the same member. protobuf-net omits a
    /// value equal to DefaultValue when writing, and when reading it leaves the field at whatever
    /// the initializer set. With both at message, an entry of type message sends no tag 2 and is
    /// still read back as message; if only one of the two were changed, that round trip would land
    /// on a different member. An initializer is needed at all because default(NotificationType) is
    /// 0, which names no member.
    /// </summary>
    private AppProtos.AckEntry.NotificationType _type = AppProtos.AckEntry.NotificationType.message;
    /// <summary>
    /// Enums under TwosComplement are written as a varint of their integer value. Example: type =
    /// userDelete (10) is written as key byte 0x10, which is (2 &lt;&lt; 3) | 0, followed by the
    /// value byte 0x0A. Any type other than message costs two bytes this way.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(AppProtos.AckEntry.NotificationType.message)]
    public AppProtos.AckEntry.NotificationType type {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// ACCEPT is the default in both places, so an ACCEPT acknowledgement adds nothing on the wire;
    /// only REJECT or Delete add a tag 3 field. Worked example: an entry with id "", type message
    /// and ack ACCEPT serialises to zero bytes. Inside AckRequest that entry still appears as key
    /// 0x12 with length 0, so the receiver still gets one entry per element and the list keeps its
    /// count.
    /// </summary>
    private AppProtos.AckEntry.AckType _ack = AppProtos.AckEntry.AckType.ACCEPT;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(AppProtos.AckEntry.AckType.ACCEPT)]
    public AppProtos.AckEntry.AckType ack {
      get { return _ack; }
      set { _ack = value; }
    }
    /// <summary>
    /// The aliases share their integers with the attributed members, so in C# ACCEPT, ACCEPTED and
    /// accept are one and the same value. Comparisons cannot tell them apart, and a switch may list
    /// only one of them as a case label, because duplicate labels do not compile. Which name
    /// ToString returns for a shared value is not defined, so log or store the integer rather than
    /// the name. Only the integer is serialised.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"AckType")]
    public enum AckType {
      [global::ProtoBuf.ProtoEnum(Name=@"ACCEPT", Value=1)]
      ACCEPT = 1,
      ACCEPTED = ACCEPT,
      accept = ACCEPT,
      [global::ProtoBuf.ProtoEnum(Name=@"REJECT", Value=2)]
      REJECT = 2,
      /// <summary>
      /// DECLINED and reject resolve to 2 exactly as REJECT does, so a 2 read from the wire
      /// compares equal to all three names.
      /// </summary>
      DECLINED = REJECT,
      reject = REJECT,
      /// <summary>
      /// Delete has no alias. As with every member here, its number is what is serialised, so
      /// renumbering it would make peers built against the old number read a different member or
      /// none.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"Delete", Value=3)]
      Delete = 3,
    }
    /// <summary>
    /// The numbers run from 1 to 10 without gaps, and each belongs to a single member with no
    /// alias, so ToString gives one unambiguous name for each. A peer that sends a number outside 1
    /// to 10 sends a value that no member here names.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"NotificationType")]
    public enum NotificationType {
      [global::ProtoBuf.ProtoEnum(Name=@"message", Value=1)]
      message = 1,
      [global::ProtoBuf.ProtoEnum(Name=@"serverGift", Value=2)]
      serverGift = 2,
      [global::ProtoBuf.ProtoEnum(Name=@"TELROTEC_EVENT", Value=3)]
      TELROTEC_EVENT = 3,
      [global::ProtoBuf.ProtoEnum(Name=@"userSpecific", Value=4)]
      userSpecific = 4,
      [global::ProtoBuf.ProtoEnum(Name=@"userSpecificGift", Value=5)]
      userSpecificGift = 5,
      [global::ProtoBuf.ProtoEnum(Name=@"serverSpecificGems", Value=6)]
      serverSpecificGems = 6,
      [global::ProtoBuf.ProtoEnum(Name=@"giftFromUser", Value=7)]
      giftFromUser = 7,
      [global::ProtoBuf.ProtoEnum(Name=@"INVITE", Value=8)]
      INVITE = 8,
      [global::ProtoBuf.ProtoEnum(Name=@"PRIVATE_MESSAGE", Value=9)]
      PRIVATE_MESSAGE = 9,
      [global::ProtoBuf.ProtoEnum(Name=@"userDelete", Value=10)]
      userDelete = 10,
    }
    /// <summary>
    /// Holds fields whose tags this class does not declare. protobuf-net asks for the store through
    /// GetExtensionObject with createIfMissing true when it meets such a field while reading, and
    /// with false while writing, appending whatever was stored. Unknown fields therefore survive a
    /// read-then-write, and the field stays null until one arrives.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This is an explicit interface implementation, so it can be called only through an
    /// IExtensible reference. Extensible.GetExtensionObject creates the store lazily in the ref
    /// field when asked to, and otherwise returns the current value, which may still be null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Sends a batch of acknowledgements in one call. Each AckEntry is written as its own tag 2
  /// record in list order, and the reader appends the entries in that same order. An empty list
  /// writes nothing, so a request with no entries and no payloadSecurity serialises to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AckRequest")]
  public class AckRequest : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Null by default, and protobuf-net never writes a null member, so a PayloadSecurity must be
    /// assigned before serialising for tag 1 to appear at all. An assigned instance whose fields
    /// are all defaults is still written, as key 0x0A with length 0, and is read back as a new
    /// non-null object. A null payloadSecurity and an empty one stay distinguishable on arrival.
    /// </summary>
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    /// <summary>
    /// The list is getter-only and readonly: it is created with the object, is never null and
    /// cannot be replaced, so callers fill it with Add. protobuf-net deserialises by adding to this
    /// same list, which means merging bytes into an existing instance appends to the entries
    /// already there rather than replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AppProtos.AckEntry> _ackEntries = new global::System.Collections.Generic.List<AppProtos.AckEntry>();
    [global::ProtoBuf.ProtoMember(2, Name=@"ackEntries", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.AckEntry> ackEntries {
      get { return _ackEntries; }
    }
    /// <summary>
    /// Collects anything sent under tags other than 1 and 2 and writes it back unchanged when this
    /// request is serialised again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Declares only payloadSecurity and error. Any other fields a peer sends are kept in the
  /// extension store below rather than dropped, so re-serialising this object reproduces them.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AckResponse")]
  public class AckResponse : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    /// <summary>
    /// Both the initializer and DefaultValue are null, so a response without tag 2 reads back with
    /// error == null, and a null error is never written. Code that reads the error must handle null
    /// before dereferencing it.
    /// </summary>
    private AppProtos.Error _error = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.Error error {
      get { return _error; }
      set { _error = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Album record, sent as list elements in PublishAlbumsRequest, UpsertAlbumsRequest and
  /// UpsertAlbumsResponse. It declares nineteen fields under tags 1 to 19, mixing strings, a list
  /// of byte arrays, and int and long counters. A field key is the varint of (tag &lt;&lt; 3) |
  /// wiretype, and only values below 128 fit in one byte, so tags 1 to 15 cost one key byte and
  /// tags 16 to 19 cost two.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Album")]
  public class Album : global::ProtoBuf.IExtensible {
    /// <summary>
    /// An empty id is not written, so a receiver cannot tell an Album whose id was never set from
    /// one whose id is "". The same holds for every string field below with an empty default.
    /// </summary>
    private string _id = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string id {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// authorId, creatorName, songName and genre are independent strings. Nothing here links
    /// authorId to any other record or checks its content, and each one is written only when it is
    /// non-empty.
    /// </summary>
    private string _authorId = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"authorId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string authorId {
      get { return _authorId; }
      set { _authorId = value; }
    }
    private string _creatorName = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"creatorName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string creatorName {
      get { return _creatorName; }
      set { _creatorName = value; }
    }
    private string _songName = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"songName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string songName {
      get { return _songName; }
      set { _songName = value; }
    }
    private string _genre = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"genre", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string genre {
      get { return _genre; }
      set { _genre = value; }
    }
    /// <summary>
    /// Each byte array is its own length-delimited record under tag 6, in list order, so the number
    /// and order of entries survive the round trip. A zero-length array still writes its key 0x32,
    /// which is (6 &lt;&lt; 3) | 2, and a length of 0. The bytes themselves are opaque to this
    /// class.
    /// </summary>
    private readonly global::System.Collections.Generic.List<byte[]> _content = new global::System.Collections.Generic.List<byte[]>();
    [global::ProtoBuf.ProtoMember(6, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<byte[]> content {
      get { return _content; }
    }
    /// <summary>
    /// The long is written as a varint, and 0, the default, is not written. A negative value under
    /// TwosComplement always takes ten bytes because it is sign-extended to 64 bits first: -1
    /// becomes nine 0xFF bytes followed by 0x01.
    /// </summary>
    private long _dateCreated = default(long);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"dateCreated", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long dateCreated {
      get { return _dateCreated; }
      set { _dateCreated = value; }
    }
    /// <summary>
    /// int fields follow the same rules as the longs: 0 costs nothing, 1 to 127 cost one value
    /// byte, and any negative value is sign-extended and costs ten bytes.
    /// </summary>
    private int _baseSales = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"baseSales", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int baseSales {
      get { return _baseSales; }
      set { _baseSales = value; }
    }
    /// <summary>
    /// projectSales is stored separately from baseSales. No code here adds or compares the two, so
    /// any relation between them is up to the code that fills them.
    /// </summary>
    private int _projectSales = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"projectSales", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int projectSales {
      get { return _projectSales; }
      set { _projectSales = value; }
    }
    /// <summary>
    /// bracketKey and globalKey are plain strings under tags 10 and 12; both are skipped when empty
    /// and read back as "" when absent.
    /// </summary>
    private string _bracketKey = "";
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"bracketKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string bracketKey {
      get { return _bracketKey; }
      set { _bracketKey = value; }
    }
    /// <summary>
    /// bracketWeight is an int varint under tag 11 with the usual zero-skip. Nothing here limits
    /// its range.
    /// </summary>
    private int _bracketWeight = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"bracketWeight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int bracketWeight {
      get { return _bracketWeight; }
      set { _bracketWeight = value; }
    }
    private string _globalKey = "";
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"globalKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string globalKey {
      get { return _globalKey; }
      set { _globalKey = value; }
    }
    /// <summary>
    /// guildName in Album is its own copy, separate from User.guildName. Nothing here keeps the two
    /// in step.
    /// </summary>
    private string _guildName = "";
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string guildName {
      get { return _guildName; }
      set { _guildName = value; }
    }
    /// <summary>
    /// A long under tag 14. A value of 0 is not sent, so a reader that gets 0 cannot tell whether
    /// the field was set.
    /// </summary>
    private long _leaderBoardEndTime = default(long);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"leaderBoardEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long leaderBoardEndTime {
      get { return _leaderBoardEndTime; }
      set { _leaderBoardEndTime = value; }
    }
    /// <summary>
    /// finalBracketAlbumCount sits at tag 15, the last tag with a one-byte key, (15 &lt;&lt; 3) | 0
    /// = 120. From tag 16 on every key takes two bytes.
    /// </summary>
    private int _finalBracketAlbumCount = default(int);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"finalBracketAlbumCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int finalBracketAlbumCount {
      get { return _finalBracketAlbumCount; }
      set { _finalBracketAlbumCount = value; }
    }
    /// <summary>
    /// At tag 16 the key is 128, which needs two varint bytes. finalBracketRank = 1 is therefore
    /// written as 0x80 0x01 0x01: two key bytes, then the value.
    /// </summary>
    private int _finalBracketRank = default(int);
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"finalBracketRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int finalBracketRank {
      get { return _finalBracketRank; }
      set { _finalBracketRank = value; }
    }
    /// <summary>
    /// finalGlobalRank at tag 17 follows the same two-byte-key rule, with key bytes 0x88 0x01
    /// before its varint value.
    /// </summary>
    private int _finalGlobalRank = default(int);
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"finalGlobalRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int finalGlobalRank {
      get { return _finalGlobalRank; }
      set { _finalGlobalRank = value; }
    }
    /// <summary>
    /// finalScore is a long, unlike the int counters around it, so it can hold values beyond the
    /// int range. The same zero-skip and ten-byte-negative rules apply.
    /// </summary>
    private long _finalScore = default(long);
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"finalScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long finalScore {
      get { return _finalScore; }
      set { _finalScore = value; }
    }
    /// <summary>
    /// At tag 19 the key is (19 &lt;&lt; 3) | 0 = 152, written as 0x98 0x01. finalVoteCounter = 5
    /// is therefore three bytes: 0x98 0x01 0x05.
    /// </summary>
    private int _finalVoteCounter = default(int);
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"finalVoteCounter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int finalVoteCounter {
      get { return _finalVoteCounter; }
      set { _finalVoteCounter = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Declares no fields, so every field in the bytes lands in the extension store. Re-serialising
  /// the object writes those stored bytes back, so it carries content through without interpreting
  /// it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AnalyticsDataV2")]
  public class AnalyticsDataV2 : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Only tag 1 is declared. Any validation data sent with it under other tags is held in the
  /// extension store and is not reachable through properties here.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppstoreIapValidationRequest")]
  public class AppstoreIapValidationRequest : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries just payloadSecurity; everything else on the wire is kept verbatim in the extension
  /// store.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AwardPlayerRequest")]
  public class AwardPlayerRequest : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Shares the common reply layout: payloadSecurity, then a nullable error. A reply without tag 2
  /// reads with error == null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AwardPlayerResponse")]
  public class AwardPlayerResponse : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    private AppProtos.Error _error = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.Error error {
      get { return _error; }
      set { _error = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// ios and IOS alias DefaultDeviceType (1), and ANDROID aliases PC (2). In C# DeviceType.ANDROID
  /// == DeviceType.PC is true, and a 2 read from the wire matches both names. Code cannot separate
  /// them by value, and a switch can use only one name per number as a case label.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"DeviceType")]
  public enum DeviceType {
    [global::ProtoBuf.ProtoEnum(Name=@"DefaultDeviceType", Value=1)]
    DefaultDeviceType = 1,
    ios = DefaultDeviceType,
    IOS = DefaultDeviceType,
    [global::ProtoBuf.ProtoEnum(Name=@"PC", Value=2)]
    PC = 2,
    ANDROID = PC,
  }

  [global::ProtoBuf.ProtoContract(Name=@"Environment")]
  public enum Environment {
  }

  /// <summary>
  /// Thirteen distinct values from 1 to 13, so each number maps to exactly one name and ToString is
  /// unambiguous. The numbers are part of the wire contract: a new code belongs at an unused
  /// number, since renumbering would change what existing peers read. default(ErrorCode) is 0,
  /// which names no member.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ErrorCode")]
  public enum ErrorCode {
    [global::ProtoBuf.ProtoEnum(Name=@"UnknownCode", Value=1)]
    UnknownCode = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"DBError", Value=2)]
    DBError = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"UnknownCall", Value=3)]
    UnknownCall = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"NotFound", Value=4)]
    NotFound = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"PermissionDenied", Value=5)]
    PermissionDenied = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"SecurityUnlocked", Value=6)]
    SecurityUnlocked = 6,
    [global::ProtoBuf.ProtoEnum(Name=@"InvalidData", Value=7)]
    InvalidData = 7,
    [global::ProtoBuf.ProtoEnum(Name=@"AlreadyOk", Value=8)]
    AlreadyOk = 8,
    [global::ProtoBuf.ProtoEnum(Name=@"FeedBackendInvalidInput", Value=9)]
    FeedBackendInvalidInput = 9,
    [global::ProtoBuf.ProtoEnum(Name=@"FeedBackendInvalidResponse", Value=10)]
    FeedBackendInvalidResponse = 10,
    [global::ProtoBuf.ProtoEnum(Name=@"FeedBackendNetworkError", Value=11)]
    FeedBackendNetworkError = 11,
    [global::ProtoBuf.ProtoEnum(Name=@"FeedDatabaseError", Value=12)]
    FeedDatabaseError = 12,
    [global::ProtoBuf.ProtoEnum(Name=@"FeedFireBaseError", Value=13)]
    FeedFireBaseError = 13,
  }

  /// <summary>
  /// Only payloadSecurity is declared. Other tags are preserved in the extension store and written
  /// back when re-serialised.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GoogleplayIapValidationRequest")]
  public class GoogleplayIapValidationRequest : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Declares no fields. Anything under any tag is kept in the extension store and reproduced on
  /// write.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Guild")]
  public class Guild : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// SUCCESS is 0, which is also default(GuildCode), so an uninitialised GuildCode variable or
  /// field reads as SUCCESS without any assignment.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"GuildCode")]
  public enum GuildCode {
    [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=0)]
    SUCCESS = 0,
  }

  /// <summary>
  /// Declares only tag 1. Call-specific data under other tags passes through the extension store
  /// unchanged.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildUtilityRequest")]
  public class GuildUtilityRequest : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply shape with payloadSecurity and a nullable error. Nothing else is declared, so further
  /// fields are held in the extension store.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildUtilityResponse")]
  public class GuildUtilityResponse : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    private AppProtos.Error _error = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.Error error {
      get { return _error; }
      set { _error = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Only payloadSecurity is readable through properties; everything else goes to the extension
  /// store.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GvsValidationRequest")]
  public class GvsValidationRequest : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Standard reply pair of payloadSecurity and error, both null until set or read.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GvsValidationResponse")]
  public class GvsValidationResponse : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    private AppProtos.Error _error = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.Error error {
      get { return _error; }
      set { _error = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Declares no fields, so every field read goes into the extension store and is written back
  /// verbatim.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"IapAttribute")]
  public class IapAttribute : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Has no declared fields and acts purely as a carrier for the bytes kept in its extension store.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"IdentifierV2")]
  public class IdentifierV2 : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Declares four fields: payloadSecurity, a gameVersion string, an os enum and a checksum string.
  /// Each scalar is skipped when it equals its default, so a request carrying only defaults writes
  /// nothing but a non-null payloadSecurity.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"InitRequest")]
  public class InitRequest : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    /// <summary>
    /// gameVersion is an opaque string here; nothing parses or compares it. It is not written when
    /// empty.
    /// </summary>
    private string _gameVersion = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gameVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string gameVersion {
      get { return _gameVersion; }
      set { _gameVersion = value; }
    }
    /// <summary>
    /// GOOGLE is both the default and the only declared OsEnum member, so os is never written
    /// unless an undeclared integer is cast into it. A receiver that gets no tag 3 sees GOOGLE from
    /// the initializer.
    /// </summary>
    private AppProtos.OsEnum _os = AppProtos.OsEnum.GOOGLE;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"os", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(AppProtos.OsEnum.GOOGLE)]
    public AppProtos.OsEnum os {
      get { return _os; }
      set { _os = value; }
    }
    /// <summary>
    /// checksum is a plain string. This class neither computes nor checks it, so producing it is up
    /// to whoever fills the request.
    /// </summary>
    private string _checksum = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"checksum", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string checksum {
      get { return _checksum; }
      set { _checksum = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Adds three fields after the usual reply pair: two URL strings and a long serverTime. All three
  /// are skipped when they hold their defaults.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"InitResponse")]
  public class InitResponse : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    private AppProtos.Error _error = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.Error error {
      get { return _error; }
      set { _error = value; }
    }
    /// <summary>
    /// appURL and gamedataURL are carried as strings and not validated here. An empty value is not
    /// sent and reads back as "".
    /// </summary>
    private string _appURL = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"appURL", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string appURL {
      get { return _appURL; }
      set { _appURL = value; }
    }
    private string _gamedataURL = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"gamedataURL", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string gamedataURL {
      get { return _gamedataURL; }
      set { _gamedataURL = value; }
    }
    /// <summary>
    /// serverTime is a long varint under tag 5. A value of 0 is not sent, so a reader seeing 0
    /// cannot tell it from an absent field; the unit is not fixed by this class.
    /// </summary>
    private long _serverTime = default(long);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"serverTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long serverTime {
      get { return _serverTime; }
      set { _serverTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Has no declared fields; every field read is stored in the extension object and re-emitted on
  /// write.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Inventory")]
  public class Inventory : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Declares only payloadSecurity. Purchase details under other tags survive in the extension
  /// store.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemPurchasesRequest")]
  public class ItemPurchasesRequest : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply pair only: payloadSecurity plus an error that stays null unless tag 2 arrives.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemPurchasesResponse")]
  public class ItemPurchasesResponse : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    private AppProtos.Error _error = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.Error error {
      get { return _error; }
      set { _error = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Declares no fields and passes all of its content through the extension store.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemQuantity")]
  public class ItemQuantity : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds only payloadSecurity. Other fields of a join request are kept in the extension store.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"JoinGuildRequest")]
  public class JoinGuildRequest : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Declares no fields of its own; any bytes read are held in the extension store.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Notification")]
  public class Notification : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name=@"NotificationEnum")]
  public enum NotificationEnum {
  }

  /// <summary>
  /// Gathers six notification lists under tags 2 to 7, each element a length-delimited sub-message;
  /// order within each list is kept. It shares list types with SyncResponse but not tag numbers:
  /// the gift, friend, party and album lists sit here at 2, 3, 5 and 6 but in SyncResponse at 10,
  /// 11, 14 and 15, so bytes of one cannot be read as the other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NotificationRequest")]
  public class NotificationRequest : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    /// <summary>
    /// Each NotificationUserGiftGive is written under tag 2 with key 0x12. Deserialising appends to
    /// this list, so merging into an existing request adds entries after the ones already present.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AppProtos.NotificationUserGiftGive> _notificationUserGiftGives = new global::System.Collections.Generic.List<AppProtos.NotificationUserGiftGive>();
    [global::ProtoBuf.ProtoMember(2, Name=@"notificationUserGiftGives", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.NotificationUserGiftGive> notificationUserGiftGives {
      get { return _notificationUserGiftGives; }
    }
    /// <summary>
    /// Friend invites go under tag 3, key 0x1A. The list is never null; an empty list writes no
    /// bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AppProtos.NotificationUserFriendInvite> _notificationUserFriendInvites = new global::System.Collections.Generic.List<AppProtos.NotificationUserFriendInvite>();
    [global::ProtoBuf.ProtoMember(3, Name=@"notificationUserFriendInvites", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.NotificationUserFriendInvite> notificationUserFriendInvites {
      get { return _notificationUserFriendInvites; }
    }
    /// <summary>
    /// Guild invites under tag 4. SyncResponse has no such list, so these appear only in this
    /// request.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AppProtos.NotificationUserGuildInvite> _notificationUserGuildInvites = new global::System.Collections.Generic.List<AppProtos.NotificationUserGuildInvite>();
    [global::ProtoBuf.ProtoMember(4, Name=@"notificationUserGuildInvites", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.NotificationUserGuildInvite> notificationUserGuildInvites {
      get { return _notificationUserGuildInvites; }
    }
    /// <summary>
    /// Party invites go under tag 5. Each element holds only receiverIds and senderId.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AppProtos.NotificationUserPartyInvite> _notificationUserPartyInvites = new global::System.Collections.Generic.List<AppProtos.NotificationUserPartyInvite>();
    [global::ProtoBuf.ProtoMember(5, Name=@"notificationUserPartyInvites", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.NotificationUserPartyInvite> notificationUserPartyInvites {
      get { return _notificationUserPartyInvites; }
    }
    /// <summary>
    /// Album broadcasts under tag 6. Each element carries its own list of albumIds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AppProtos.NotificationUserAlbumBroadcast> _notificationUserAlbumBroadcasts = new global::System.Collections.Generic.List<AppProtos.NotificationUserAlbumBroadcast>();
    [global::ProtoBuf.ProtoMember(6, Name=@"notificationUserAlbumBroadcasts", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.NotificationUserAlbumBroadcast> notificationUserAlbumBroadcasts {
      get { return _notificationUserAlbumBroadcasts; }
    }
    /// <summary>
    /// Private messages under tag 7, the last declared tag here. Like guild invites, SyncResponse
    /// declares no list of this type.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AppProtos.NotificationUserPrivateMsg> _notificationUserPrivateMsgs = new global::System.Collections.Generic.List<AppProtos.NotificationUserPrivateMsg>();
    [global::ProtoBuf.ProtoMember(7, Name=@"notificationUserPrivateMsgs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.NotificationUserPrivateMsg> notificationUserPrivateMsgs {
      get { return _notificationUserPrivateMsgs; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Declares only the reply pair. Anything else a peer sends is stored in the extension object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NotificationResponse")]
  public class NotificationResponse : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    private AppProtos.Error _error = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.Error error {
      get { return _error; }
      set { _error = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Server event notice: id, title and message strings under tags 1 to 3, then startDate and
  /// endDate as longs under tags 4 and 5. The setters do no checking, so any pair of dates,
  /// including an end before the start, is carried as given. Tag 5 is a varint here but a string
  /// list in the other server notices, so bytes of those cannot be read as this type.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NotificationServerEvent")]
  public class NotificationServerEvent : global::ProtoBuf.IExtensible {
    private string _id = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string id {
      get { return _id; }
      set { _id = value; }
    }
    private string _title = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string title {
      get { return _title; }
      set { _title = value; }
    }
    private string _message = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string message {
      get { return _message; }
      set { _message = value; }
    }
    private long _startDate = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"startDate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long startDate {
      get { return _startDate; }
      set { _startDate = value; }
    }
    private long _endDate = default(long);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"endDate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long endDate {
      get { return _endDate; }
      set { _endDate = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Its first five tags (id, title, message, dateCreated, parameters) have the same numbers and
  /// types as in NotificationServerSpecific, NotificationServerGift, NotificationServerSpecificGift
  /// and NotificationServerSpecificGems. Bytes of any of those read cleanly as this type, and their
  /// extra fields land in the extension store.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NotificationServerGeneral")]
  public class NotificationServerGeneral : global::ProtoBuf.IExtensible {
    private string _id = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string id {
      get { return _id; }
      set { _id = value; }
    }
    private string _title = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string title {
      get { return _title; }
      set { _title = value; }
    }
    private string _message = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string message {
      get { return _message; }
      set { _message = value; }
    }
    /// <summary>
    /// dateCreated is a long under tag 4 and is skipped at 0. The server event notice uses tag 4
    /// for startDate with the same type.
    /// </summary>
    private long _dateCreated = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dateCreated", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long dateCreated {
      get { return _dateCreated; }
      set { _dateCreated = value; }
    }
    /// <summary>
    /// Each string is its own tag 5 record, so the order and count of parameters survive the round
    /// trip, and an empty string element is still written with length 0. How the parameters relate
    /// to title or message is not defined here.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _parameters = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(5, Name=@"parameters", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> parameters {
      get { return _parameters; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same layout as NotificationServerGeneral plus giftIds under tag 6, and identical field for
  /// field to NotificationServerSpecificGift, so the bytes of either type read as the other without
  /// loss.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NotificationServerGift")]
  public class NotificationServerGift : global::ProtoBuf.IExtensible {
    private string _id = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string id {
      get { return _id; }
      set { _id = value; }
    }
    private string _title = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string title {
      get { return _title; }
      set { _title = value; }
    }
    private string _message = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string message {
      get { return _message; }
      set { _message = value; }
    }
    private long _dateCreated = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dateCreated", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long dateCreated {
      get { return _dateCreated; }
      set { _dateCreated = value; }
    }
    private readonly global::System.Collections.Generic.List<string> _parameters = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(5, Name=@"parameters", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> parameters {
      get { return _parameters; }
    }
    /// <summary>
    /// giftIds is a repeated string under tag 6, key 0x32 per element. The ids are not checked or
    /// deduplicated; a repeated id is sent twice.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _giftIds = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(6, Name=@"giftIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> giftIds {
      get { return _giftIds; }
    }
    [global::ProtoBuf.ProtoContract(Name=@"NotificationServerGiftType")]
    public enum NotificationServerGiftType {
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Identical in tags and types to NotificationServerGeneral, so the two are interchangeable on
  /// the wire; only the type name differs.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NotificationServerSpecific")]
  public class NotificationServerSpecific : global::ProtoBuf.IExtensible {
    private string _id = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string id {
      get { return _id; }
      set { _id = value; }
    }
    private string _title = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string title {
      get { return _title; }
      set { _title = value; }
    }
    private string _message = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string message {
      get { return _message; }
      set { _message = value; }
    }
    private long _dateCreated = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dateCreated", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long dateCreated {
      get { return _dateCreated; }
      set { _dateCreated = value; }
    }
    private readonly global::System.Collections.Generic.List<string> _parameters = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(5, Name=@"parameters", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> parameters {
      get { return _parameters; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Adds currencyName (string, tag 6) and currencyAmount (long, tag 7) to the shared five-field
  /// layout. Read as one of the gift notices, its tag 6 string would land in giftIds as a single id
  /// and currencyAmount would go to the extension store.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NotificationServerSpecificGems")]
  public class NotificationServerSpecificGems : global::ProtoBuf.IExtensible {
    private string _id = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string id {
      get { return _id; }
      set { _id = value; }
    }
    private string _title = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string title {
      get { return _title; }
      set { _title = value; }
    }
    private string _message = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string message {
      get { return _message; }
      set { _message = value; }
    }
    private long _dateCreated = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dateCreated", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long dateCreated {
      get { return _dateCreated; }
      set { _dateCreated = value; }
    }
    private readonly global::System.Collections.Generic.List<string> _parameters = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(5, Name=@"parameters", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> parameters {
      get { return _parameters; }
    }
    /// <summary>
    /// currencyName is free text here; nothing ties it to a fixed set of names.
    /// </summary>
    private string _currencyName = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"currencyName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string currencyName {
      get { return _currencyName; }
      set { _currencyName = value; }
    }
    /// <summary>
    /// currencyAmount is a long varint: 0 is not sent, and a negative amount costs ten bytes.
    /// Nothing here limits its sign or size.
    /// </summary>
    private long _currencyAmount = default(long);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"currencyAmount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long currencyAmount {
      get { return _currencyAmount; }
      set { _currencyAmount = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same shape as NotificationServerGift, with giftIds at tag 6. Serialising either type produces
  /// bytes the other reads with no loss.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NotificationServerSpecificGift")]
  public class NotificationServerSpecificGift : global::ProtoBuf.IExtensible {
    private string _id = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string id {
      get { return _id; }
      set { _id = value; }
    }
    private string _title = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string title {
      get { return _title; }
      set { _title = value; }
    }
    private string _message = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string message {
      get { return _message; }
      set { _message = value; }
    }
    private long _dateCreated = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dateCreated", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long dateCreated {
      get { return _dateCreated; }
      set { _dateCreated = value; }
    }
    private readonly global::System.Collections.Generic.List<string> _parameters = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(5, Name=@"parameters", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> parameters {
      get { return _parameters; }
    }
    private readonly global::System.Collections.Generic.List<string> _giftIds = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(6, Name=@"giftIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> giftIds {
      get { return _giftIds; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// User album broadcast: id, title and dateCreated under tags 1 to 3, then senderId, senderName,
  /// source and albumIds under tags 4 to 7. From tag 4 on its layout differs from
  /// NotificationUserGiftGive, which puts receiverIds at 4, so the two are not interchangeable.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NotificationUserAlbumBroadcast")]
  public class NotificationUserAlbumBroadcast : global::ProtoBuf.IExtensible {
    private string _id = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string id {
      get { return _id; }
      set { _id = value; }
    }
    private string _title = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string title {
      get { return _title; }
      set { _title = value; }
    }
    private long _dateCreated = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dateCreated", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long dateCreated {
      get { return _dateCreated; }
      set { _dateCreated = value; }
    }
    /// <summary>
    /// senderId and senderName are separate strings. Nothing here checks that the name matches the
    /// id.
    /// </summary>
    private string _senderId = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"senderId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string senderId {
      get { return _senderId; }
      set { _senderId = value; }
    }
    private string _senderName = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"senderName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string senderName {
      get { return _senderName; }
      set { _senderName = value; }
    }
    /// <summary>
    /// source defaults to User (1) in both places, so a User source is not sent and a missing tag 6
    /// reads as User. Any other SourceType is written as its varint, for example Queue as key 0x30
    /// then 0x07.
    /// </summary>
    private AppProtos.SourceType _source = AppProtos.SourceType.User;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"source", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(AppProtos.SourceType.User)]
    public AppProtos.SourceType source {
      get { return _source; }
      set { _source = value; }
    }
    /// <summary>
    /// albumIds under tag 7 is a repeated string list. Order is kept, and duplicates are sent as
    /// given.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _albumIds = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(7, Name=@"albumIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> albumIds {
      get { return _albumIds; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Friend invite: id, message, dateCreated, receiverIds, senderId, senderName, source and an
  /// unfriend flag under tags 1 to 8. Tags 1 to 3 carry a message string where the gift and album
  /// notices carry a title, at the same tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NotificationUserFriendInvite")]
  public class NotificationUserFriendInvite : global::ProtoBuf.IExtensible {
    private string _id = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string id {
      get { return _id; }
      set { _id = value; }
    }
    private string _message = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string message {
      get { return _message; }
      set { _message = value; }
    }
    private long _dateCreated = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dateCreated", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long dateCreated {
      get { return _dateCreated; }
      set { _dateCreated = value; }
    }
    /// <summary>
    /// receiverIds under tag 4. Each id is a separate record, so a list of three ids writes three
    /// keys of 0x22.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _receiverIds = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(4, Name=@"receiverIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> receiverIds {
      get { return _receiverIds; }
    }
    private string _senderId = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"senderId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string senderId {
      get { return _senderId; }
      set { _senderId = value; }
    }
    private string _senderName = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"senderName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string senderName {
      get { return _senderName; }
      set { _senderName = value; }
    }
    /// <summary>
    /// Source defaults to User; only non-User sources add tag 7 bytes.
    /// </summary>
    private AppProtos.SourceType _source = AppProtos.SourceType.User;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"source", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(AppProtos.SourceType.User)]
    public AppProtos.SourceType source {
      get { return _source; }
      set { _source = value; }
    }
    /// <summary>
    /// A bool defaulting to false: false is never written, and true costs two bytes, key 0x40 ((8
    /// &lt;&lt; 3) | 0) then 0x01. A reader cannot tell an explicit false from a missing field.
    /// </summary>
    private bool _unfriend = default(bool);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"unfriend", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool unfriend {
      get { return _unfriend; }
      set { _unfriend = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Gift give: id, title, dateCreated, receiverIds, senderId, senderName, source and giftIds under
  /// tags 1 to 8. It appears in NotificationRequest under tag 2 and in SyncResponse under tag 10.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NotificationUserGiftGive")]
  public class NotificationUserGiftGive : global::ProtoBuf.IExtensible {
    private string _id = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string id {
      get { return _id; }
      set { _id = value; }
    }
    private string _title = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string title {
      get { return _title; }
      set { _title = value; }
    }
    private long _dateCreated = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dateCreated", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long dateCreated {
      get { return _dateCreated; }
      set { _dateCreated = value; }
    }
    /// <summary>
    /// receiverIds is repeated; an empty list sends no tag 4 at all.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _receiverIds = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(4, Name=@"receiverIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> receiverIds {
      get { return _receiverIds; }
    }
    private string _senderId = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"senderId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string senderId {
      get { return _senderId; }
      set { _senderId = value; }
    }
    private string _senderName = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"senderName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string senderName {
      get { return _senderName; }
      set { _senderName = value; }
    }
    /// <summary>
    /// source at tag 7 with User as the skipped default, matching the friend invite.
    /// </summary>
    private AppProtos.SourceType _source = AppProtos.SourceType.User;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"source", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(AppProtos.SourceType.User)]
    public AppProtos.SourceType source {
      get { return _source; }
      set { _source = value; }
    }
    /// <summary>
    /// giftIds under tag 8, key 0x42 per element. Nothing here ties the number of gift ids to the
    /// number of receiverIds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _giftIds = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(8, Name=@"giftIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> giftIds {
      get { return _giftIds; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Declares no fields; all content is kept in the extension store.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NotificationUserGuildApply")]
  public class NotificationUserGuildApply : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Only receiverIds (tag 1) and senderId (tag 2): the same layout as NotificationUserPartyInvite,
  /// so bytes of either read as the other. It carries no id or date of its own.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NotificationUserGuildInvite")]
  public class NotificationUserGuildInvite : global::ProtoBuf.IExtensible {
    /// <summary>
    /// receiverIds is at tag 1 here, not tag 4 as in the other user notices, since this type has no
    /// id, title or date fields before it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _receiverIds = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(1, Name=@"receiverIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> receiverIds {
      get { return _receiverIds; }
    }
    private string _senderId = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"senderId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string senderId {
      get { return _senderId; }
      set { _senderId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Declares no fields, so every field read stays in the extension store and is written back
  /// unchanged.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NotificationUserGuildJoined")]
  public class NotificationUserGuildJoined : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A content-free contract: any fields sent are kept in the extension store and re-emitted as
  /// they came.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NotificationUserGuildLeft")]
  public class NotificationUserGuildLeft : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Declares nothing; everything read is preserved in the extension store.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NotificationUserGuildProject")]
  public class NotificationUserGuildProject : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// No declared fields; content passes through the extension store unchanged.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NotificationUserGuildUpdate")]
  public class NotificationUserGuildUpdate : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Shares the receiverIds and senderId layout of NotificationUserGuildInvite at tags 1 and 2, so
  /// its bytes match that type's for equal values.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NotificationUserPartyInvite")]
  public class NotificationUserPartyInvite : global::ProtoBuf.IExtensible {
    private readonly global::System.Collections.Generic.List<string> _receiverIds = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(1, Name=@"receiverIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> receiverIds {
      get { return _receiverIds; }
    }
    private string _senderId = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"senderId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string senderId {
      get { return _senderId; }
      set { _senderId = value; }
    }
    [global::ProtoBuf.ProtoContract(Name=@"MsgType")]
    public enum MsgType {
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Private message: id, message, dateCreated, parameters, receiverIds and senderId under tags 1
  /// to 6. It has no senderName or source, unlike the friend and gift notices.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NotificationUserPrivateMsg")]
  public class NotificationUserPrivateMsg : global::ProtoBuf.IExtensible {
    private string _id = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string id {
      get { return _id; }
      set { _id = value; }
    }
    private string _message = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string message {
      get { return _message; }
      set { _message = value; }
    }
    private long _dateCreated = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dateCreated", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long dateCreated {
      get { return _dateCreated; }
      set { _dateCreated = value; }
    }
    /// <summary>
    /// parameters here is at tag 4, not tag 5 as in the server notices, so a private message cannot
    /// be read as one of those types.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _parameters = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(4, Name=@"parameters", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> parameters {
      get { return _parameters; }
    }
    /// <summary>
    /// receiverIds under tag 5. Order is kept, and an empty list sends nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _receiverIds = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(5, Name=@"receiverIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> receiverIds {
      get { return _receiverIds; }
    }
    private string _senderId = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"senderId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string senderId {
      get { return _senderId; }
      set { _senderId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// ONLINE is 0, the default of the enum, so any uninitialised OnlineStatus reads as ONLINE.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"OnlineStatus")]
  public enum OnlineStatus {
    [global::ProtoBuf.ProtoEnum(Name=@"ONLINE", Value=0)]
    ONLINE = 0,
  }

  /// <summary>
  /// Declares only payloadSecurity; any status data under other tags is kept in the extension
  /// store.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OnlineStatusRequest")]
  public class OnlineStatusRequest : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply pair only. Status details under other tags pass through the extension store.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OnlineStatusResponse")]
  public class OnlineStatusResponse : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    private AppProtos.Error _error = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.Error error {
      get { return _error; }
      set { _error = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name=@"OperateType")]
  public enum OperateType {
  }

  /// <summary>
  /// The only member is GOOGLE = 1. default(OsEnum) is 0, which names no member, so an OsEnum field
  /// without an initializer would hold 0; InitRequest.os starts at GOOGLE through its initializer.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"OsEnum")]
  public enum OsEnum {
    [global::ProtoBuf.ProtoEnum(Name=@"GOOGLE", Value=1)]
    GOOGLE = 1,
  }

  /// <summary>
  /// Four scalar fields under tags 1 to 4, each skipped when it equals its default. An instance
  /// with every field at its default serialises to zero bytes, yet as a nested member it is still
  /// written as key 0x0A with length 0 and arrives as a non-null object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PayloadSecurity")]
  public class PayloadSecurity : global::ProtoBuf.IExtensible {
    /// <summary>
    /// zenmetorId and userId are separate strings; nothing here checks or links them, and an empty
    /// one is not sent.
    /// </summary>
    private string _zenmetorId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"zenmetorId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string zenmetorId {
      get { return _zenmetorId; }
      set { _zenmetorId = value; }
    }
    private string _userId = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string userId {
      get { return _userId; }
      set { _userId = value; }
    }
    /// <summary>
    /// sessionKey is carried as an ordinary string field with the same empty-skip rule. This class
    /// does no checking or transformation of it.
    /// </summary>
    private string _sessionKey = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sessionKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string sessionKey {
      get { return _sessionKey; }
      set { _sessionKey = value; }
    }
    /// <summary>
    /// ulong written as a plain varint, so every value from 0 to 2^64 - 1 fits. 0 is not written,
    /// and values of 2^63 or more take ten bytes. Example: syncSeq = 300 is written as key 0x20,
    /// which is (4 &lt;&lt; 3) | 0, then 0xAC 0x02.
    /// </summary>
    private ulong _syncSeq = default(ulong);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"syncSeq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong syncSeq {
      get { return _syncSeq; }
      set { _syncSeq = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name=@"Priority")]
  public enum Priority {
  }

  /// <summary>
  /// Declares no fields; its content lives entirely in the extension store.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Project")]
  public class Project : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Has no declared fields, so everything read is held in the extension store and written back on
  /// serialisation.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ProjectMember")]
  public class ProjectMember : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name=@"ProjectStatus")]
  public enum ProjectStatus {
  }

  /// <summary>
  /// Same layout as UpsertAlbumsRequest, payloadSecurity under tag 1 and albums under tag 2, so the
  /// same bytes read as either type.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PublishAlbumsRequest")]
  public class PublishAlbumsRequest : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    /// <summary>
    /// Each Album is a length-delimited sub-message under tag 2, key 0x12. The list is filled in
    /// place, and nothing here deduplicates albums by id.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AppProtos.Album> _albums = new global::System.Collections.Generic.List<AppProtos.Album>();
    [global::ProtoBuf.ProtoMember(2, Name=@"albums", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.Album> albums {
      get { return _albums; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply pair only; unlike UpsertAlbumsResponse it declares no albums list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PublishAlbumsResponse")]
  public class PublishAlbumsResponse : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    private AppProtos.Error _error = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.Error error {
      get { return _error; }
      set { _error = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Room holds roomId, playerId, id and a list of cribItems under tags 1 to 4. RoomCribItem has
  /// the same tags and types, so bytes of one deserialise as the other with no loss.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Room")]
  public class Room : global::ProtoBuf.IExtensible {
    /// <summary>
    /// roomId, playerId and id are three independent strings. Nothing here relates them to each
    /// other or requires any of them to be set.
    /// </summary>
    private string _roomId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roomId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string roomId {
      get { return _roomId; }
      set { _roomId = value; }
    }
    private string _playerId = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string playerId {
      get { return _playerId; }
      set { _playerId = value; }
    }
    private string _id = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string id {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// cribItems under tag 4 is appended in wire order and never null. An empty list writes
    /// nothing, so a Room with only defaults serialises to zero bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AppProtos.CribItem> _cribItems = new global::System.Collections.Generic.List<AppProtos.CribItem>();
    [global::ProtoBuf.ProtoMember(4, Name=@"cribItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.CribItem> cribItems {
      get { return _cribItems; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Field for field the same contract as Room, so code can move data between the two types through
  /// serialisation without a mapping step.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoomCribItem")]
  public class RoomCribItem : global::ProtoBuf.IExtensible {
    private string _roomId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roomId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string roomId {
      get { return _roomId; }
      set { _roomId = value; }
    }
    private string _playerId = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string playerId {
      get { return _playerId; }
      set { _playerId = value; }
    }
    private string _id = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string id {
      get { return _id; }
      set { _id = value; }
    }
    private readonly global::System.Collections.Generic.List<AppProtos.CribItem> _cribItems = new global::System.Collections.Generic.List<AppProtos.CribItem>();
    [global::ProtoBuf.ProtoMember(4, Name=@"cribItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.CribItem> cribItems {
      get { return _cribItems; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Sends rooms under tag 2. The response puts its rooms under tag 3 because tag 2 there is error,
  /// so request bytes cannot be read as the response.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SaveCribItemRequest")]
  public class SaveCribItemRequest : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    /// <summary>
    /// Each Room is its own tag 2 record, in list order. The list is read-only, so callers Add
    /// rooms to it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AppProtos.Room> _rooms = new global::System.Collections.Generic.List<AppProtos.Room>();
    [global::ProtoBuf.ProtoMember(2, Name=@"rooms", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.Room> rooms {
      get { return _rooms; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply with the usual pair plus a rooms list under tag 3, key 0x1A per element.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SaveCribItemResponse")]
  public class SaveCribItemResponse : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    private AppProtos.Error _error = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.Error error {
      get { return _error; }
      set { _error = value; }
    }
    /// <summary>
    /// Rooms are appended as read. A reply without tag 3 leaves the list empty, not null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AppProtos.Room> _rooms = new global::System.Collections.Generic.List<AppProtos.Room>();
    [global::ProtoBuf.ProtoMember(3, Name=@"rooms", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.Room> rooms {
      get { return _rooms; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Declares only payloadSecurity. Search criteria under other tags are held in the extension
  /// store.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SearchAlbumsRequest")]
  public class SearchAlbumsRequest : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply pair only; any results sent under other tags stay in the extension store.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SearchAlbumsResponse")]
  public class SearchAlbumsResponse : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    private AppProtos.Error _error = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.Error error {
      get { return _error; }
      set { _error = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds payloadSecurity alone, and everything else is kept verbatim in the extension store.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SearchGuildRequest")]
  public class SearchGuildRequest : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply pair with no declared results; further fields pass through the extension store.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SearchGuildResponse")]
  public class SearchGuildResponse : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    private AppProtos.Error _error = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.Error error {
      get { return _error; }
      set { _error = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Declares only payloadSecurity. Other fields are preserved in the extension store.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SearchInventoryRequest")]
  public class SearchInventoryRequest : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply pair only. Other fields sent with it go to the extension store.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SearchInventoryResponse")]
  public class SearchInventoryResponse : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    private AppProtos.Error _error = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.Error error {
      get { return _error; }
      set { _error = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name=@"SearchType")]
  public enum SearchType {
  }

  /// <summary>
  /// Pairs an id string with a type that defaults to FACEBOOK. A SocialId whose type is FACEBOOK
  /// sends only its id, and one with an empty id and FACEBOOK type serialises to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SocialId")]
  public class SocialId : global::ProtoBuf.IExtensible {
    private string _id = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string id {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// FACEBOOK is both the default and the only declared number, so type is written only when some
    /// other integer is cast into it; a reader with no tag 2 sees FACEBOOK.
    /// </summary>
    private AppProtos.SocialId.SocialIdTypeEnum _type = AppProtos.SocialId.SocialIdTypeEnum.FACEBOOK;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(AppProtos.SocialId.SocialIdTypeEnum.FACEBOOK)]
    public AppProtos.SocialId.SocialIdTypeEnum type {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// FACEBOOK_ID and FB_ID_VALUE are aliases of FACEBOOK (1), so all three names compare equal
    /// and only the integer is sent. SocialIdTypeEnum.FACEBOOK (1) and SourceType.FACEBOOK (3)
    /// belong to different enums with different numbers, so converting one to the other by casting
    /// gives the wrong member.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"SocialIdTypeEnum")]
    public enum SocialIdTypeEnum {
      [global::ProtoBuf.ProtoEnum(Name=@"FACEBOOK", Value=1)]
      FACEBOOK = 1,
      FACEBOOK_ID = FACEBOOK,
      FB_ID_VALUE = FACEBOOK,
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Links a nested SocialId (tag 1) to a zenmetorId string (tag 2). socialId is null unless set or
  /// read, and a null socialId is not written.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SocialIdZenmetorId")]
  public class SocialIdZenmetorId : global::ProtoBuf.IExtensible {
    private AppProtos.SocialId _socialId = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"socialId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.SocialId socialId {
      get { return _socialId; }
      set { _socialId = value; }
    }
    private string _zenmetorId = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"zenmetorId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string zenmetorId {
      get { return _zenmetorId; }
      set { _zenmetorId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name=@"SortType")]
  public enum SortType {
  }

  /// <summary>
  /// Nine distinct values from 1 to 9, each with one name. It is the type of the source field in
  /// the album broadcast, friend invite and gift notices, all of which default to User (1), so User
  /// is the one source that costs no bytes there.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"SourceType")]
  public enum SourceType {
    [global::ProtoBuf.ProtoEnum(Name=@"User", Value=1)]
    User = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"Friend", Value=2)]
    Friend = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"FACEBOOK", Value=3)]
    FACEBOOK = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"FacebookFriendRequest", Value=4)]
    FacebookFriendRequest = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"GAMECENTERID", Value=5)]
    GAMECENTERID = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"GLUID", Value=6)]
    GLUID = 6,
    [global::ProtoBuf.ProtoEnum(Name=@"Queue", Value=7)]
    Queue = 7,
    [global::ProtoBuf.ProtoEnum(Name=@"LeaveProfile", Value=8)]
    LeaveProfile = 8,
    [global::ProtoBuf.ProtoEnum(Name=@"NODE", Value=9)]
    NODE = 9,
  }

  /// <summary>
  /// Declares only payloadSecurity. Match parameters under other tags are kept in the extension
  /// store.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StrangerMatchRequest")]
  public class StrangerMatchRequest : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply pair only; match results sent under other tags pass through the extension store.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StrangerMatchResponse")]
  public class StrangerMatchResponse : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    private AppProtos.Error _error = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.Error error {
      get { return _error; }
      set { _error = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries payloadSecurity, a nested User under tag 2, a dirtyIndicator int under tag 3 and a
  /// zenmetorIds list under tag 4. A request with a null user, a zero indicator and an empty list
  /// writes only its payloadSecurity.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SyncRequest")]
  public class SyncRequest : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    /// <summary>
    /// user is null by default and then not written. An assigned User is written in full as a
    /// length-delimited sub-message, byte-array fields included.
    /// </summary>
    private AppProtos.User _user = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"user", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.User user {
      get { return _user; }
      set { _user = value; }
    }
    /// <summary>
    /// An int with the usual zero-skip. Its value is passed through as set; nothing in this class
    /// reads or changes it.
    /// </summary>
    private int _dirtyIndicator = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dirtyIndicator", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dirtyIndicator {
      get { return _dirtyIndicator; }
      set { _dirtyIndicator = value; }
    }
    /// <summary>
    /// zenmetorIds under tag 4, one string record per id, order kept. Duplicates are sent as given.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _zenmetorIds = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(4, Name=@"zenmetorIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> zenmetorIds {
      get { return _zenmetorIds; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Declares the reply pair, then nine notification lists under tags 4 to 11, 14 and 15; tags 3,
  /// 12 and 13 are not declared. Fields sent under those three tags go to the extension store and
  /// are written back on re-serialisation, not exposed through properties.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SyncResponse")]
  public class SyncResponse : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    private AppProtos.Error _error = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.Error error {
      get { return _error; }
      set { _error = value; }
    }
    /// <summary>
    /// General server notices under tag 4, key 0x22. Because they share the five-field layout with
    /// the other server notices, a peer could put a gift notice here and its giftIds would land in
    /// that element's extension store.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AppProtos.NotificationServerGeneral> _notificationServerGenerals = new global::System.Collections.Generic.List<AppProtos.NotificationServerGeneral>();
    [global::ProtoBuf.ProtoMember(4, Name=@"notificationServerGenerals", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.NotificationServerGeneral> notificationServerGenerals {
      get { return _notificationServerGenerals; }
    }
    /// <summary>
    /// Server gifts under tag 5. The list is appended in wire order and never null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AppProtos.NotificationServerGift> _notificationServerGifts = new global::System.Collections.Generic.List<AppProtos.NotificationServerGift>();
    [global::ProtoBuf.ProtoMember(5, Name=@"notificationServerGifts", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.NotificationServerGift> notificationServerGifts {
      get { return _notificationServerGifts; }
    }
    /// <summary>
    /// Server events under tag 6, in the dated layout with startDate and endDate.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AppProtos.NotificationServerEvent> _notificationServerEvents = new global::System.Collections.Generic.List<AppProtos.NotificationServerEvent>();
    [global::ProtoBuf.ProtoMember(6, Name=@"notificationServerEvents", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.NotificationServerEvent> notificationServerEvents {
      get { return _notificationServerEvents; }
    }
    /// <summary>
    /// Server-specific notices under tag 7, with the same five fields as the general ones.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AppProtos.NotificationServerSpecific> _notificationServerSpecifics = new global::System.Collections.Generic.List<AppProtos.NotificationServerSpecific>();
    [global::ProtoBuf.ProtoMember(7, Name=@"notificationServerSpecifics", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.NotificationServerSpecific> notificationServerSpecifics {
      get { return _notificationServerSpecifics; }
    }
    /// <summary>
    /// Server-specific gifts under tag 8. Each element carries its own giftIds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AppProtos.NotificationServerSpecificGift> _notificationServerSpecificGifts = new global::System.Collections.Generic.List<AppProtos.NotificationServerSpecificGift>();
    [global::ProtoBuf.ProtoMember(8, Name=@"notificationServerSpecificGifts", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.NotificationServerSpecificGift> notificationServerSpecificGifts {
      get { return _notificationServerSpecificGifts; }
    }
    /// <summary>
    /// Gem notices under tag 9. Each element carries a currencyName and a currencyAmount.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AppProtos.NotificationServerSpecificGems> _notificationServerSpecificGemses = new global::System.Collections.Generic.List<AppProtos.NotificationServerSpecificGems>();
    [global::ProtoBuf.ProtoMember(9, Name=@"notificationServerSpecificGemses", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.NotificationServerSpecificGems> notificationServerSpecificGemses {
      get { return _notificationServerSpecificGemses; }
    }
    /// <summary>
    /// User gift gives under tag 10, key 0x52, which is (10 &lt;&lt; 3) | 2. The same type is at
    /// tag 2 in NotificationRequest.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AppProtos.NotificationUserGiftGive> _notificationUserGiftGives = new global::System.Collections.Generic.List<AppProtos.NotificationUserGiftGive>();
    [global::ProtoBuf.ProtoMember(10, Name=@"notificationUserGiftGives", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.NotificationUserGiftGive> notificationUserGiftGives {
      get { return _notificationUserGiftGives; }
    }
    /// <summary>
    /// Friend invites under tag 11, key 0x5A.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AppProtos.NotificationUserFriendInvite> _notificationUserFriendInvites = new global::System.Collections.Generic.List<AppProtos.NotificationUserFriendInvite>();
    [global::ProtoBuf.ProtoMember(11, Name=@"notificationUserFriendInvites", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.NotificationUserFriendInvite> notificationUserFriendInvites {
      get { return _notificationUserFriendInvites; }
    }
    /// <summary>
    /// Party invites under tag 14, key 0x72.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AppProtos.NotificationUserPartyInvite> _notificationUserPartyInvites = new global::System.Collections.Generic.List<AppProtos.NotificationUserPartyInvite>();
    [global::ProtoBuf.ProtoMember(14, Name=@"notificationUserPartyInvites", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.NotificationUserPartyInvite> notificationUserPartyInvites {
      get { return _notificationUserPartyInvites; }
    }
    /// <summary>
    /// Album broadcasts under tag 15, key 0x7A, the highest tag in this class and the last one
    /// whose key fits in one byte.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AppProtos.NotificationUserAlbumBroadcast> _notificationUserAlbumBroadcasts = new global::System.Collections.Generic.List<AppProtos.NotificationUserAlbumBroadcast>();
    [global::ProtoBuf.ProtoMember(15, Name=@"notificationUserAlbumBroadcasts", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.NotificationUserAlbumBroadcast> notificationUserAlbumBroadcasts {
      get { return _notificationUserAlbumBroadcasts; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same wire layout as PublishAlbumsRequest, so the choice between them is made by which call
  /// sends the bytes, not by their contents.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UpsertAlbumsRequest")]
  public class UpsertAlbumsRequest : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    /// <summary>
    /// albums under tag 2; each Album is one length-delimited record, appended in wire order when
    /// read.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AppProtos.Album> _albums = new global::System.Collections.Generic.List<AppProtos.Album>();
    [global::ProtoBuf.ProtoMember(2, Name=@"albums", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.Album> albums {
      get { return _albums; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply pair plus albums under tag 3, so the albums a peer returns are readable here, unlike in
  /// PublishAlbumsResponse.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UpsertAlbumsResponse")]
  public class UpsertAlbumsResponse : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    private AppProtos.Error _error = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.Error error {
      get { return _error; }
      set { _error = value; }
    }
    /// <summary>
    /// Filled by appending as tag 3 records arrive. A reply without any leaves the list empty
    /// rather than null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AppProtos.Album> _albums = new global::System.Collections.Generic.List<AppProtos.Album>();
    [global::ProtoBuf.ProtoMember(3, Name=@"albums", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.Album> albums {
      get { return _albums; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The full user record with 29 fields under tags 1 to 29: identity strings, int stats and
  /// currencies, two longs, six byte arrays and four lists. Tags 16 to 29 each need a two-byte key.
  /// Only tags 1 to 3 line up with UserBaseInfo, so converting between the two needs a
  /// property-by-property copy, not a re-read of bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"User")]
  public class User : global::ProtoBuf.IExtensible {
    private string _zenmetorId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"zenmetorId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string zenmetorId {
      get { return _zenmetorId; }
      set { _zenmetorId = value; }
    }
    private string _username = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"username", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string username {
      get { return _username; }
      set { _username = value; }
    }
    /// <summary>
    /// isBoy is a bool defaulting to false: only true is written, as key 0x18 then 0x01.
    /// </summary>
    private bool _isBoy = default(bool);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isBoy", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isBoy {
      get { return _isBoy; }
      set { _isBoy = value; }
    }
    /// <summary>
    /// level, xp and energy are int varints under tags 4, 5 and 6. A value of 0 is not sent, and
    /// nothing here ties level to xp.
    /// </summary>
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level {
      get { return _level; }
      set { _level = value; }
    }
    private int _xp = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"xp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int xp {
      get { return _xp; }
      set { _xp = value; }
    }
    private int _energy = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int energy {
      get { return _energy; }
      set { _energy = value; }
    }
    /// <summary>
    /// softCurrency, hardCurrency and thirdCurrency are independent ints under tags 7 to 9. Nothing
    /// here forbids negatives, and each negative value costs ten bytes on the wire.
    /// </summary>
    private int _softCurrency = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"softCurrency", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int softCurrency {
      get { return _softCurrency; }
      set { _softCurrency = value; }
    }
    private int _hardCurrency = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"hardCurrency", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hardCurrency {
      get { return _hardCurrency; }
      set { _hardCurrency = value; }
    }
    private int _thirdCurrency = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"thirdCurrency", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int thirdCurrency {
      get { return _thirdCurrency; }
      set { _thirdCurrency = value; }
    }
    /// <summary>
    /// fame, fans and style are ints under tags 10 to 12. In UserBaseInfo fame sits under tag 4
    /// instead, the tag User uses for level.
    /// </summary>
    private int _fame = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"fame", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fame {
      get { return _fame; }
      set { _fame = value; }
    }
    private int _fans = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"fans", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fans {
      get { return _fans; }
      set { _fans = value; }
    }
    private int _style = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"style", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int style {
      get { return _style; }
      set { _style = value; }
    }
    /// <summary>
    /// motto, description and guildName are plain strings under tags 13 to 15, each skipped when
    /// empty.
    /// </summary>
    private string _motto = "";
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"motto", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string motto {
      get { return _motto; }
      set { _motto = value; }
    }
    private string _description = "";
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"description", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string description {
      get { return _description; }
      set { _description = value; }
    }
    private string _guildName = "";
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string guildName {
      get { return _guildName; }
      set { _guildName = value; }
    }
    /// <summary>
    /// gameVersion is at tag 16, the first two-byte key here: (16 &lt;&lt; 3) | 2 = 130, written as
    /// 0x82 0x01 before the length and text.
    /// </summary>
    private string _gameVersion = "";
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"gameVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string gameVersion {
      get { return _gameVersion; }
      set { _gameVersion = value; }
    }
    /// <summary>
    /// dateCreated and dateLastUpdated are longs under tags 17 and 18. Nothing here orders them or
    /// keeps dateLastUpdated current; whoever fills the record sets both.
    /// </summary>
    private long _dateCreated = default(long);
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"dateCreated", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long dateCreated {
      get { return _dateCreated; }
      set { _dateCreated = value; }
    }
    private long _dateLastUpdated = default(long);
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"dateLastUpdated", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long dateLastUpdated {
      get { return _dateLastUpdated; }
      set { _dateLastUpdated = value; }
    }
    /// <summary>
    /// banned is an int, not a bool, so any integer is carried as set. 0 is the default and is not
    /// written.
    /// </summary>
    private int _banned = default(int);
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"banned", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int banned {
      get { return _banned; }
      set { _banned = value; }
    }
    /// <summary>
    /// gameSave is null by default and a null array is not written. A non-null array is written
    /// even when it is empty, under key 0xA2 0x01 followed by its length. The bytes are opaque to
    /// this class.
    /// </summary>
    private byte[] _gameSave;
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"gameSave", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] gameSave {
      get { return _gameSave; }
      set { _gameSave = value; }
    }
    /// <summary>
    /// clothingInfo and currentClothing are opaque byte arrays under tags 21 and 22, with the same
    /// null-skip rule as gameSave.
    /// </summary>
    private byte[] _clothingInfo;
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"clothingInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] clothingInfo {
      get { return _clothingInfo; }
      set { _clothingInfo = value; }
    }
    private byte[] _currentClothing;
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"currentClothing", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] currentClothing {
      get { return _currentClothing; }
      set { _currentClothing = value; }
    }
    /// <summary>
    /// projectData, questData and npcData are byte arrays under tags 23 to 25. None of them is
    /// parsed here; each is sent as given, or not at all when null.
    /// </summary>
    private byte[] _projectData;
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"projectData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] projectData {
      get { return _projectData; }
      set { _projectData = value; }
    }
    private byte[] _questData;
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"questData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] questData {
      get { return _questData; }
      set { _questData = value; }
    }
    private byte[] _npcData;
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"npcData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] npcData {
      get { return _npcData; }
      set { _npcData = value; }
    }
    /// <summary>
    /// friends holds one string record per entry under tag 26, key 0xD2 0x01. Order and duplicates
    /// are kept as given.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _friends = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(26, Name=@"friends", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> friends {
      get { return _friends; }
    }
    /// <summary>
    /// lockedCribId is a repeated int written unpacked, so each element carries its own key.
    /// Example: [3, 5] becomes 0xD8 0x01 0x03 0xD8 0x01 0x05, six bytes; a negative id would take
    /// ten value bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _lockedCribId = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(27, Name=@"lockedCribId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> lockedCribId {
      get { return _lockedCribId; }
    }
    /// <summary>
    /// blackList is a repeated string under tag 28. Nothing here checks it against friends, so the
    /// same id can appear in both.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _blackList = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(28, Name=@"blackList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> blackList {
      get { return _blackList; }
    }
    /// <summary>
    /// cribId follows the same unpacked int rule as lockedCribId, with key 0xE8 0x01 per element.
    /// Nothing here keeps the two lists consistent.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _cribId = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(29, Name=@"cribId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> cribId {
      get { return _cribId; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A reduced user view with seven fields. Tags 1 to 3 match User, but from tag 4 on the meaning
  /// differs: User has level at 4 where this has fame, and at tag 5 User writes a varint xp while
  /// this expects a length-delimited motto. Bytes of one type therefore cannot be read as the
  /// other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserBaseInfo")]
  public class UserBaseInfo : global::ProtoBuf.IExtensible {
    private string _zenmetorId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"zenmetorId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string zenmetorId {
      get { return _zenmetorId; }
      set { _zenmetorId = value; }
    }
    private string _username = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"username", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string username {
      get { return _username; }
      set { _username = value; }
    }
    private bool _isBoy = default(bool);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isBoy", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isBoy {
      get { return _isBoy; }
      set { _isBoy = value; }
    }
    /// <summary>
    /// fame is an int at tag 4 here; in User it is at tag 10.
    /// </summary>
    private int _fame = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"fame", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fame {
      get { return _fame; }
      set { _fame = value; }
    }
    private string _motto = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"motto", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string motto {
      get { return _motto; }
      set { _motto = value; }
    }
    /// <summary>
    /// lockedCribId under tag 6 here is an unpacked repeated int, one key byte 0x30 per element,
    /// since the tag is small.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _lockedCribId = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(6, Name=@"lockedCribId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> lockedCribId {
      get { return _lockedCribId; }
    }
    /// <summary>
    /// blackList under tag 7, one string record per entry with key 0x3A.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _blackList = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(7, Name=@"blackList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> blackList {
      get { return _blackList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Declares no fields, so all of its content is held in the extension store and written back
  /// unchanged.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserFeed")]
  public class UserFeed : global::ProtoBuf.IExtensible {
    [global::ProtoBuf.ProtoContract(Name=@"FeedType")]
    public enum FeedType {
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries a list of album ids under tag 2 and a voteType under tag 3 that defaults to RAP.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"VoteAlbumsRequest")]
  public class VoteAlbumsRequest : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    /// <summary>
    /// albumIds is one string record per id, in order. Nothing here limits the count or removes
    /// duplicates.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _albumIds = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(2, Name=@"albumIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> albumIds {
      get { return _albumIds; }
    }
    /// <summary>
    /// RAP is the default in both places, so a RAP vote sends no tag 3 and a missing tag 3 reads as
    /// RAP. LYRIC, ALBUM and ALBUM_ITEM are written as key 0x18 followed by 2, 3 or 4.
    /// </summary>
    private AppProtos.VoteAlbumsRequest.VoteType _voteType = AppProtos.VoteAlbumsRequest.VoteType.RAP;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"voteType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(AppProtos.VoteAlbumsRequest.VoteType.RAP)]
    public AppProtos.VoteAlbumsRequest.VoteType voteType {
      get { return _voteType; }
      set { _voteType = value; }
    }
    /// <summary>
    /// Four distinct values from 1 to 4 with no aliases, so each number maps to a single name.
    /// default(VoteType) is 0, which names no member, and that is why the field starts from an
    /// explicit initializer.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"VoteType")]
    public enum VoteType {
      [global::ProtoBuf.ProtoEnum(Name=@"RAP", Value=1)]
      RAP = 1,
      [global::ProtoBuf.ProtoEnum(Name=@"LYRIC", Value=2)]
      LYRIC = 2,
      [global::ProtoBuf.ProtoEnum(Name=@"ALBUM", Value=3)]
      ALBUM = 3,
      [global::ProtoBuf.ProtoEnum(Name=@"ALBUM_ITEM", Value=4)]
      ALBUM_ITEM = 4,
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply pair only; any vote results under other tags are preserved in the extension store.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"VoteAlbumsResponse")]
  public class VoteAlbumsResponse : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    private AppProtos.Error _error = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.Error error {
      get { return _error; }
      set { _error = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
