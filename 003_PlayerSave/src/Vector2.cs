/*
 * Stores an integer x/y pair as two optional protobuf-net fields, tags 1 and 2. Neither coordinate
 * has a range check.
 */
namespace PlayerSave
{
  using global::System;
  using global::System.Collections.Generic;
  using global::ProtoBuf;

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Vector2")]
  public class Vector2 : global::ProtoBuf.IExtensible
  {
    public Vector2() {}

    private int _x = default(int);
    /// <summary>
    /// A coordinate of 0 matches DefaultValue and is not written. A negative value such as -3 takes
    /// a ten-byte varint, because TwosComplement is used rather than ZigZag.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int x
    {
      get { return _x; }
      set { _x = value; }
    }
    private int _y = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int y
    {
      get { return _y; }
      set { _y = value; }
    }
    /// <summary>
    /// Keeps fields with unknown tags so a re-save writes them back unchanged.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
