/*
 * Describes one member as a protobuf-net message with a zenmetorId, a name and a long timeStamp in
 * fields 1 to 3. Empty strings and a zero timeStamp count as unset and are not written.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace AppProtos
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Member")]
  public class Member : global::ProtoBuf.IExtensible
  {
    private string _zenmetorId = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"zenmetorId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string zenmetorId
    {
      get { return _zenmetorId; }
      set { _zenmetorId = value; }
    }

    private string _name = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    /// <summary>
    /// The unit and epoch of this value are not fixed here. It is encoded as a varint, so its size
    /// grows with the value, and any negative value costs ten bytes. Zero is omitted.
    /// </summary>
    private long _timeStamp = default;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"timeStamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long timeStamp
    {
      get { return _timeStamp; }
      set { _timeStamp = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
