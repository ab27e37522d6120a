/*
 * A protobuf-net message that carries a security header and four ids: selectedZenmetorId,
 * currentZenmetorId, zenmetorId1 and zenmetorId2. All four are optional strings that default to
 * empty and are not written when empty.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace AppProtos
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MergeRequest")]
  public class MergeRequest : global::ProtoBuf.IExtensible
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
    /// An empty string is the default, so a reader cannot tell an id that was sent empty from one
    /// that was left out. Both decode to string.Empty.
    /// </summary>
    private string _selectedZenmetorId = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"selectedZenmetorId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string selectedZenmetorId
    {
      get { return _selectedZenmetorId; }
      set { _selectedZenmetorId = value; }
    }

    private string _currentZenmetorId = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"currentZenmetorId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string currentZenmetorId
    {
      get { return _currentZenmetorId; }
      set { _currentZenmetorId = value; }
    }

    /// <summary>
    /// Fields 4 and 5 are independent strings. Nothing in the contract requires them to differ from
    /// each other or from the selected and current ids.
    /// </summary>
    private string _zenmetorId1 = string.Empty;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"zenmetorId1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string zenmetorId1
    {
      get { return _zenmetorId1; }
      set { _zenmetorId1 = value; }
    }

    private string _zenmetorId2 = string.Empty;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"zenmetorId2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string zenmetorId2
    {
      get { return _zenmetorId2; }
      set { _zenmetorId2 = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
