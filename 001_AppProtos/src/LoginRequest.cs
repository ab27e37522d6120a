/*
 * Gathers what a client sends to log in, as a protobuf-net message. It holds an id, several
 * external identities with their tokens or keys, the device type, locale, timezone offset, game
 * version and a flag for merging device accounts. Every field is optional. Strings default to
 * empty, numbers to zero, the flag to false and the device type to ios, and none of these defaults
 * is written. Field numbers 1 to 11 follow declaration order.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace AppProtos
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LoginRequest")]
  public class LoginRequest : global::ProtoBuf.IExtensible
  {
    private string _id = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string id
    {
      get { return _id; }
      set { _id = value; }
    }

    private string _unityId = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"unityId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string unityId
    {
      get { return _unityId; }
      set { _unityId = value; }
    }

    private string _facebookId = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"facebookId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string facebookId
    {
      get { return _facebookId; }
      set { _facebookId = value; }
    }

    /// <summary>
    /// Sent as a length-prefixed string in field 4, alongside facebookId in field 3. On the wire,
    /// an empty token looks the same as one that was never set.
    /// </summary>
    private string _facebookAuthToken = string.Empty;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"facebookAuthToken", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string facebookAuthToken
    {
      get { return _facebookAuthToken; }
      set { _facebookAuthToken = value; }
    }

    /// <summary>
    /// Encoded as a two's-complement varint. An offset of 480 takes two bytes, while a negative
    /// offset such as -300 takes ten, because negative int32 values are sign-extended to 64 bits.
    /// Zero is not written at all.
    /// </summary>
    private int _timezoneOffset = default;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"timezoneOffset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int timezoneOffset
    {
      get { return _timezoneOffset; }
      set { _timezoneOffset = value; }
    }

    /// <summary>
    /// ios is both the initializer and the DefaultValue. A request from an ios device therefore
    /// omits field 6, and a reader that finds no field 6 assumes ios.
    /// </summary>
    private AppProtos.DeviceType _deviceType = AppProtos.DeviceType.ios;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"deviceType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(AppProtos.DeviceType.ios)]
    public AppProtos.DeviceType deviceType
    {
      get { return _deviceType; }
      set { _deviceType = value; }
    }

    private string _locale = string.Empty;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"locale", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string locale
    {
      get { return _locale; }
      set { _locale = value; }
    }

    private string _qqOpenid = string.Empty;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"qqOpenid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string qqOpenid
    {
      get { return _qqOpenid; }
      set { _qqOpenid = value; }
    }

    private string _qqOpenKey = string.Empty;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"qqOpenKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string qqOpenKey
    {
      get { return _qqOpenKey; }
      set { _qqOpenKey = value; }
    }

    /// <summary>
    /// False is the default, so only a request that sets this to true carries field 10.
    /// </summary>
    private bool _mergeDeviceAccount = default;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"mergeDeviceAccount", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool mergeDeviceAccount
    {
      get { return _mergeDeviceAccount; }
      set { _mergeDeviceAccount = value; }
    }

    private string _gameVersion = string.Empty;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"gameVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string gameVersion
    {
      get { return _gameVersion; }
      set { _gameVersion = value; }
    }

    /// <summary>
    /// Preserves fields this class does not declare across a decode and re-encode.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
