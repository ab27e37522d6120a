/*
 * Stores one player's entry in the WordDef mini-game as protobuf-net tags 1 to 3: a zenmetorID
 * string, a wordDef string and an int voteCount. The setters do no checks, so voteCount can be
 * negative and either string can be empty.
 */
namespace PlayerSave
{
  using global::System;
  using global::System.Collections.Generic;
  using global::ProtoBuf;

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WordDefPlayerInfo")]
  public class WordDefPlayerInfo : global::ProtoBuf.IExtensible
  {
    public WordDefPlayerInfo() {}

    private string _zenmetorID = "";
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"zenmetorID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string zenmetorID
    {
      get { return _zenmetorID; }
      set { _zenmetorID = value; }
    }
    private string _wordDef = "";
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"wordDef", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string wordDef
    {
      get { return _wordDef; }
      set { _wordDef = value; }
    }
    private int _voteCount = default(int);
    /// <summary>
    /// A voteCount of 0 equals the default and is left out of the stream. After loading, a zero
    /// count and a missing field both read as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"voteCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int voteCount
    {
      get { return _voteCount; }
      set { _voteCount = value; }
    }
    /// <summary>
    /// Keeps fields with unknown tags so they are written back when the object is saved again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
