/*
 * Returns the outcome of a merge as a protobuf-net message: a security header, the resulting user
 * and an optional error, in fields 1 to 3.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace AppProtos
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MergeResponse")]
  public class MergeResponse : global::ProtoBuf.IExtensible
  {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity
    {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }

    /// <summary>
    /// Null by default and not written when null. A reader sees null for user whenever field 2 is
    /// absent, for example when only error is set.
    /// </summary>
    private AppProtos.User _user;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"user", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.User user
    {
      get { return _user; }
      set { _user = value; }
    }

    private AppProtos.Error _error;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.Error error
    {
        get { return _error; }
        set { _error = value; }
    }

    /// <summary>
    /// Keeps fields from a sender that declares more than this class does, so they are written back
    /// unchanged.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
