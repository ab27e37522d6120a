/*
 * Forms one long-polling call from the client as a protobuf-net message. It holds a security
 * header, flags for an initial call and a heartbeat, and a list of acknowledgements.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace AppProtos
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LongPollingRequest")]
  public class LongPollingRequest : global::ProtoBuf.IExtensible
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
    /// Declared first but numbered 4. The wire number, not source order, identifies the field, and
    /// protobuf-net writes fields in number order, so ackEntries goes after init and heartbeat.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AppProtos.AckEntry> _ackEntries = new global::System.Collections.Generic.List<AppProtos.AckEntry>();
    [global::ProtoBuf.ProtoMember(4, Name = @"ackEntries", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.AckEntry> ackEntries
    {
      get { return _ackEntries; }
    }

    /// <summary>
    /// Both flags default to false and are written only when true. A request with neither flag set
    /// and no acks carries at most the security header.
    /// </summary>
    private bool _init = default;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"init", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool init
    {
      get { return _init; }
      set { _init = value; }
    }

    private bool _heartbeat = default;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"heartbeat", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool heartbeat
    {
      get { return _heartbeat; }
      set { _heartbeat = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
