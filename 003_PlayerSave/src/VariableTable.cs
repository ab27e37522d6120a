/*
 * Wraps one repeated field, tag 1, of IntIntPair entries for protobuf-net. The list is created
 * with the object and has no setter, so on load the serializer adds entries to it. Loading into an
 * instance that is already filled appends rather than replaces, and duplicate pairs are not
 * checked.
 */
namespace PlayerSave
{
  using global::System;
  using global::System.Collections.Generic;
  using global::ProtoBuf;

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"VariableTable")]
  public class VariableTable : global::ProtoBuf.IExtensible
  {
    public VariableTable() {}
    private readonly global::System.Collections.Generic.List<IntIntPair> _VarTable = new global::System.Collections.Generic.List<IntIntPair>();
    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"VarTable", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<IntIntPair> VarTable
    {
      get { return _VarTable; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
