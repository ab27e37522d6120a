/*
 * Defines the protobuf-net message for a join-guild reply, which holds a security header, the
 * guild and a result code. Each member is optional on the wire. A member left at its declared
 * default is omitted when written and is restored from its field initializer when read.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace AppProtos
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"JoinGuildResponse")]
  public class JoinGuildResponse : global::ProtoBuf.IExtensible
  {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity
    {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }

    private AppProtos.Guild _guild;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"guild", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.Guild guild
    {
        get { return _guild; }
        set { _guild = value; }
    }

    /// <summary>
    /// The initializer must equal the DefaultValue. A SUCCESS reply writes no field 3, so a reader
    /// gets SUCCESS back only because this field starts as SUCCESS.
    /// </summary>
    private AppProtos.GuildCode _retVal = AppProtos.GuildCode.SUCCESS;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"retVal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(AppProtos.GuildCode.SUCCESS)]
    public AppProtos.GuildCode retVal
    {
      get { return _retVal; }
      set { _retVal = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
