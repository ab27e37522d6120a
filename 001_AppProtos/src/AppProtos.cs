/*
 * Defines the protobuf-net message contracts for a set of request/response exchanges. Each request
 * carries a payloadSecurity message plus its inputs, and each matching response carries
 * payloadSecurity, an optional Error and the result. Fields marked IsRequired = false whose value
 * equals their DefaultValue are skipped on write, and a reader that finds them absent keeps the
 * field initializer, so both sides must agree on those defaults. Repeated fields are get-only
 * lists that callers fill in place. CribItem, Currency and DataMap carry no payloadSecurity, and
 * Currency is embedded in both award messages.
 */
namespace AppProtos {
  /// <summary>
  /// The ProtoContract Name is the message name in the schema. The numbers in each ProtoMember are
  /// what the peer matches on, so they must never be renumbered or reused when fields change.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AwardSubscriberRequest")]
  public class AwardSubscriberRequest : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Field 1 in every exchange message here. It has no field initializer, so a deserialized
    /// message that lacked field 1 leaves it null, and callers reading it must check for null.
    /// </summary>
    private AppProtos.PayloadSecurity _payloadSecurity;
    /// <summary>
    /// DataFormat.Default on a message-typed member writes it as a length-delimited embedded
    /// message. With DefaultValue(null), a null reference is simply not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    /// <summary>
    /// A non-null Currency whose fields are all default (Soft, 0) still goes on the wire as field 2
    /// with a zero-length body, and the reader rebuilds a non-null Currency from it. A null here is
    /// omitted and reads back as null.
    /// </summary>
    private AppProtos.Currency _currency = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"currency", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.Currency currency {
      get { return _currency; }
      set { _currency = value; }
    }
    /// <summary>
    /// Backing store for unknown fields. It stays null until protobuf-net meets a field number this
    /// class does not declare, or until an extension is requested with createIfMissing set to true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit IExtensible member, so it can be reached only through the interface.
    /// Extensible.GetExtensionObject allocates into the ref field when createIfMissing is true;
    /// otherwise it returns the current value, which may be null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply to AwardSubscriberRequest. The field numbers differ from the request: currency is field
  /// 2 there and field 4 here, behind error and success.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AwardSubscriberResponse")]
  public class AwardSubscriberResponse : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    /// <summary>
    /// Null when the reply carried no error. A null is not written, so an omitted error and one
    /// that was never set look the same to the reader.
    /// </summary>
    private AppProtos.Error _error = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.Error error {
      get { return _error; }
      set { _error = value; }
    }
    /// <summary>
    /// A false value equals DefaultValue and is left off the wire, so an explicit false and a
    /// missing field both read back as false. Only true is written, as tag byte 0x18 followed by
    /// 0x01.
    /// </summary>
    private bool _success = default(bool);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"success", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool success {
      get { return _success; }
      set { _success = value; }
    }
    /// <summary>
    /// The currency after the award. A null is omitted and reads back as null, so check error and
    /// success before using it.
    /// </summary>
    private AppProtos.Currency _currency = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"currency", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.Currency currency {
      get { return _currency; }
      set { _currency = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Names the user through zenmetorId. The answer comes back in
  /// CheckUserSubscrResponse.isSubscriber.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CheckUserSubscrRequest")]
  public class CheckUserSubscrRequest : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    /// <summary>
    /// A null assigned here is skipped on write as well, so after a round trip the reader holds ""
    /// and never null.
    /// </summary>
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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CheckUserSubscrResponse")]
  public class CheckUserSubscrResponse : global::ProtoBuf.IExtensible {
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
    /// False is the default and is not written, so a response that holds only an error also reads
    /// as isSubscriber false. Check error before trusting this flag.
    /// </summary>
    private bool _isSubscriber = default(bool);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isSubscriber", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isSubscriber {
      get { return _isSubscriber; }
      set { _isSubscriber = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The response returns its own list in unvotedAlbumIds. Nothing in these classes links the two
  /// lists, so their order and membership are decided by whatever handles the call.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CheckVotesRequest")]
  public class CheckVotesRequest : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    /// <summary>
    /// Repeated string field. The list is created once, is readonly and has only a getter, so
    /// callers Add to it instead of assigning, and deserialization appends into it. Each element is
    /// written with its own tag in list order, duplicates included, and an empty list writes
    /// nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _albumIds = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(2, Name=@"albumIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> albumIds {
      get { return _albumIds; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CheckVotesResponse")]
  public class CheckVotesResponse : global::ProtoBuf.IExtensible {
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
    /// An empty list and a missing field read back the same, since an empty repeated field writes
    /// no bytes. Use error to tell a failed call from an empty result.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _unvotedAlbumIds = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(3, Name=@"unvotedAlbumIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> unvotedAlbumIds {
      get { return _unvotedAlbumIds; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Inputs for creating a guild. The reply is CreateGuildResponse, which carries a GuildCode and
  /// the Guild.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CreateGuildRequest")]
  public class CreateGuildRequest : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    /// <summary>
    /// name and desc default to "", which is not written. Nothing here limits their length or
    /// rejects a blank name.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
    private string _desc = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string desc {
      get { return _desc; }
      set { _desc = value; }
    }
    /// <summary>
    /// isPublic false is the default and is not written, so leaving it false adds no bytes for this
    /// field.
    /// </summary>
    private bool _isPublic = default(bool);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"isPublic", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isPublic {
      get { return _isPublic; }
      set { _isPublic = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CreateGuildResponse")]
  public class CreateGuildResponse : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Backing field for retVal (field 3), declared ahead of the other fields. Declaration order
    /// has no effect on the wire; only the ProtoMember number does. Starting at SUCCESS means a
    /// reply that omits field 3 reads as SUCCESS.
    /// </summary>
    private AppProtos.GuildCode _retVal = AppProtos.GuildCode.SUCCESS;
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    /// <summary>
    /// Stays null when the peer sent no guild, so check retVal before dereferencing it.
    /// </summary>
    private AppProtos.Guild _guild = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guild", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.Guild guild {
      get { return _guild; }
      set { _guild = value; }
    }
    /// <summary>
    /// TwosComplement writes the enum's numeric value as a varint. Because SUCCESS is the
    /// DefaultValue, a successful reply writes nothing here, and only other codes reach the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"retVal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(AppProtos.GuildCode.SUCCESS)]
    public AppProtos.GuildCode retVal {
      get { return _retVal; }
      set { _retVal = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Sends a RealRap record together with raw rapAudio and iconImage bytes. audioType and imageType
  /// label the format of those two byte arrays.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CreateRealRapRequest")]
  public class CreateRealRapRequest : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    private AppProtos.RealRap _realRap = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"realRap", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.RealRap realRap {
      get { return _realRap; }
      set { _realRap = value; }
    }
    /// <summary>
    /// Raw audio bytes, written as one length-delimited field. The whole array is held in memory on
    /// both sides, and a null array is not written.
    /// </summary>
    private byte[] _rapAudio;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rapAudio", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] rapAudio {
      get { return _rapAudio; }
      set { _rapAudio = value; }
    }
    private byte[] _iconImage;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"iconImage", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] iconImage {
      get { return _iconImage; }
      set { _iconImage = value; }
    }
    /// <summary>
    /// Starts at OGG (1) because AudioType has no zero member. default(AudioType) would be 0, which
    /// names no member, so the initializer keeps a fresh request on a defined value. OGG matches
    /// DefaultValue and is omitted, while WAV writes tag 0x28 followed by 0x02.
    /// </summary>
    private AppProtos.CreateRealRapRequest.AudioType _audioType = AppProtos.CreateRealRapRequest.AudioType.OGG;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"audioType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(AppProtos.CreateRealRapRequest.AudioType.OGG)]
    public AppProtos.CreateRealRapRequest.AudioType audioType {
      get { return _audioType; }
      set { _audioType = value; }
    }
    /// <summary>
    /// Same pattern as audioType, with JPEG (1): JPEG is omitted, and PNG writes tag 0x30 followed
    /// by 0x02.
    /// </summary>
    private AppProtos.CreateRealRapRequest.ImageType _imageType = AppProtos.CreateRealRapRequest.ImageType.JPEG;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"imageType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(AppProtos.CreateRealRapRequest.ImageType.JPEG)]
    public AppProtos.CreateRealRapRequest.ImageType imageType {
      get { return _imageType; }
      set { _imageType = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    /// <summary>
    /// The ProtoEnum values are the numbers sent on the wire and must stay equal to the C# values.
    /// A new member needs a new number, and existing numbers must not be reused.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"AudioType")]
    public enum AudioType {
            
      [global::ProtoBuf.ProtoEnum(Name=@"OGG", Value=1)]
      OGG = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"WAV", Value=2)]
      WAV = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MPEG", Value=3)]
      MPEG = 3
    }
  
    /// <summary>
    /// Wire values 1 to 3 for the icon format. As with AudioType, there is no zero member, so the
    /// field initializer, not the type default, supplies JPEG.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ImageType")]
    public enum ImageType {
            
      [global::ProtoBuf.ProtoEnum(Name=@"JPEG", Value=1)]
      JPEG = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"PNG", Value=2)]
      PNG = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GIF", Value=3)]
      GIF = 3
    }
  
  }

  /// <summary>
  /// Returns the RealRap at field 3. It stays null when the peer sent only an error.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CreateRealRapResponse")]
  public class CreateRealRapResponse : global::ProtoBuf.IExtensible {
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
    private AppProtos.RealRap _realRap = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"realRap", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.RealRap realRap {
      get { return _realRap; }
      set { _realRap = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries one UserFeed at field 2. A null feed is not written and reads back as null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CreateUserFeedRequest")]
  public class CreateUserFeedRequest : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    private AppProtos.UserFeed _feed = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"feed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.UserFeed feed {
      get { return _feed; }
      set { _feed = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CreateUserFeedResponse")]
  public class CreateUserFeedResponse : global::ProtoBuf.IExtensible {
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
    /// Here the feed is field 3, because error takes field 2. Copying fields by number between the
    /// request and the response would therefore mismatch them.
    /// </summary>
    private AppProtos.UserFeed _feed = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"feed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.UserFeed feed {
      get { return _feed; }
      set { _feed = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// An item with an id, an integer facing and an integer grid position. It carries no
  /// payloadSecurity.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CribItem")]
  public class CribItem : global::ProtoBuf.IExtensible {
    private string _itemId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string itemId {
      get { return _itemId; }
      set { _itemId = value; }
    }
    /// <summary>
    /// facing is a plain int, and no range is enforced here. Zero is the default and is not
    /// written.
    /// </summary>
    private int _facing = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"facing", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int facing {
      get { return _facing; }
      set { _facing = value; }
    }
    /// <summary>
    /// TwosComplement varints make negative coordinates costly. posX = 300 takes two bytes (0xAC
    /// 0x02), but posX = -1 is sign-extended to 64 bits and takes ten bytes. A zero coordinate is
    /// omitted entirely.
    /// </summary>
    private int _posX = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"posX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int posX {
      get { return _posX; }
      set { _posX = value; }
    }
    private int _posY = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"posY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int posY {
      get { return _posY; }
      set { _posY = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Requests crib data for zenmetorId. The reply is CribResponse.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CribRequest")]
  public class CribRequest : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CribResponse")]
  public class CribResponse : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    /// <summary>
    /// Repeated int written unpacked, with one tag per element: ids 5 and 7 become the bytes 0x10
    /// 0x05 0x10 0x07. The list has only a getter, and deserialization appends to it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _cribId = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"cribId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> cribId {
      get { return _cribId; }
    }
  
    /// <summary>
    /// Here error is field 3 and cribId is field 2, the reverse of the other responses, where error
    /// is field 2. Code that maps fields by number across response types must not assume the same
    /// layout.
    /// </summary>
    private AppProtos.Error _error = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
  /// A typed amount embedded in the award messages. amount is a signed 64-bit count, and no range
  /// check is done here.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Currency")]
  public class Currency : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Starts at Soft (1), the DefaultValue, so Soft is never written and an absent type reads as
    /// Soft. default(CurrencyType) would be 0, which is not a member.
    /// </summary>
    private AppProtos.Currency.CurrencyType _type = AppProtos.Currency.CurrencyType.Soft;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(AppProtos.Currency.CurrencyType.Soft)]
    public AppProtos.Currency.CurrencyType type {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Signed long varint: 0 is omitted, 1000 takes two bytes (0xE8 0x07), and any negative amount
    /// takes ten bytes.
    /// </summary>
    private long _amount = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long amount {
      get { return _amount; }
      set { _amount = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    /// <summary>
    /// Wire values 1 to 10. Each Awardable member's number is its plain counterpart's plus 5 (Soft
    /// 1 and AwardableSoft 6, Event 5 and AwardableEvent 10). A new member needs a number above 10
    /// so it clashes with none of these.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CurrencyType")]
    public enum CurrencyType {
            
      [global::ProtoBuf.ProtoEnum(Name=@"Soft", Value=1)]
      Soft = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"Hard", Value=2)]
      Hard = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"Third", Value=3)]
      Third = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"Guild", Value=4)]
      Guild = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"Event", Value=5)]
      Event = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"AwardableSoft", Value=6)]
      AwardableSoft = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"AwardableHard", Value=7)]
      AwardableHard = 7,
            
      [global::ProtoBuf.ProtoEnum(Name=@"AwardableThird", Value=8)]
      AwardableThird = 8,
            
      [global::ProtoBuf.ProtoEnum(Name=@"AwardableGuild", Value=9)]
      AwardableGuild = 9,
            
      [global::ProtoBuf.ProtoEnum(Name=@"AwardableEvent", Value=10)]
      AwardableEvent = 10
    }
  
  }
  
  /// <summary>
  /// An ordered list of MapEntry messages. It keeps insertion order and does not check for repeated
  /// entries, so any de-duplication or lookup happens outside this class.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DataMap")]
  public class DataMap : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Repeated embedded messages: each entry is written as its own length-delimited field 1, in
    /// list order. Fill the list with Add, since it has no setter.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AppProtos.MapEntry> _entries = new global::System.Collections.Generic.List<AppProtos.MapEntry>();
    [global::ProtoBuf.ProtoMember(1, Name=@"entries", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.MapEntry> entries {
      get { return _entries; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Names the RealRap records in realRapIds under zenmetorId and carries the deleteAwsObject flag.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DeleteRealRapRequest")]
  public class DeleteRealRapRequest : global::ProtoBuf.IExtensible {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    /// <summary>
    /// An empty id is left off the wire, the same as the other zenmetorId fields.
    /// </summary>
    private string _zenmetorId = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"zenmetorId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string zenmetorId {
      get { return _zenmetorId; }
      set { _zenmetorId = value; }
    }
    /// <summary>
    /// Ids in list order. The list may be empty and may hold duplicates; both are sent exactly as
    /// given.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _realRapIds = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(3, Name=@"realRapIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> realRapIds {
      get { return _realRapIds; }
    }
  
    /// <summary>
    /// False is the default and is not written, so a request that never sets it and one that sets
    /// it to false are identical on the wire. Only true adds the two bytes 0x20 0x01.
    /// </summary>
    private bool _deleteAwsObject = default(bool);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"deleteAwsObject", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool deleteAwsObject {
      get { return _deleteAwsObject; }
      set { _deleteAwsObject = value; }
    }
    /// <summary>
    /// Unknown fields read from a peer with a larger schema are kept in this object and written out
    /// again when the request is serialized.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
