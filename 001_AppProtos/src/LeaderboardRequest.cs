/*
 * Describes a paged leaderboard query in protobuf-net form: a security header, the leaderboard
 * key, a start index and a page size. All four are optional fields. Strings default to empty and
 * ints to zero, and default values are not written.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace AppProtos
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LeaderboardRequest")]
  public class LeaderboardRequest : global::ProtoBuf.IExtensible
  {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity
    {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }

    private string _key = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string key
    {
      get { return _key; }
      set { _key = value; }
    }

    /// <summary>
    /// Zero is the default for both paging fields. A request for beginIndex 0 therefore carries no
    /// field 3, and it decodes back to 0 from the initializer.
    /// </summary>
    private int _beginIndex = default;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"beginIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int beginIndex
    {
      get { return _beginIndex; }
      set { _beginIndex = value; }
    }

    private int _pageSize = default;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"pageSize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pageSize
    {
      get { return _pageSize; }
      set { _pageSize = value; }
    }

    /// <summary>
    /// Holds unknown fields. It is created only when protobuf-net calls with createIfMissing true,
    /// so a plain request allocates no extension object.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
