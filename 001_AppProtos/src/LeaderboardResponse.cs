/*
 * Carries a leaderboard page back to the caller as a protobuf-net message. It holds a security
 * header, an optional error, the repeated list of LeaderboardEntry rows and three long timestamps
 * (created, end and reward). The timestamps are zero when unset and are then not written. This
 * contract does not fix their unit.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace AppProtos
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LeaderboardResponse")]
  public class LeaderboardResponse : global::ProtoBuf.IExtensible
  {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity
    {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }

    private AppProtos.Error _error;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.Error error
    {
        get { return _error; }
        set { _error = value; }
    }

    /// <summary>
    /// The list is created with the object and has no setter. protobuf-net adds decoded rows to
    /// this same instance, and callers fill it with Add instead of replacing it. An empty list
    /// writes nothing, so a reply with no rows decodes to an empty list, never null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AppProtos.LeaderboardEntry> _leaderboardEntries = new global::System.Collections.Generic.List<AppProtos.LeaderboardEntry>();
    [global::ProtoBuf.ProtoMember(3, Name = @"leaderboardEntries", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.LeaderboardEntry> leaderboardEntries
    {
      get { return _leaderboardEntries; }
    }

    private long _dateCreated = default;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"dateCreated", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long dateCreated
    {
      get { return _dateCreated; }
      set { _dateCreated = value; }
    }

    /// <summary>
    /// Longs use plain varint encoding. A small positive timestamp stays a few bytes, but any
    /// negative value takes ten bytes.
    /// </summary>
    private long _dateEnd = default;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"dateEnd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long dateEnd
    {
      get { return _dateEnd; }
      set { _dateEnd = value; }
    }

    private long _dateReward = default;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"dateReward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long dateReward
    {
      get { return _dateReward; }
      set { _dateReward = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
