/*
 * Stores one private message waiting to be sent: its text, a timestamp and zenmetorIDToSendTo, as
 * three optional protobuf-net fields with tags 1 to 3. The properties only read and write their
 * backing fields, so nothing checks that a recipient or a message is set.
 */
namespace PlayerSave
{
  using global::System;
  using global::System.Collections.Generic;
  using global::ProtoBuf;

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnSentPrivateMessage")]
  public class UnSentPrivateMessage : global::ProtoBuf.IExtensible
  {
    public UnSentPrivateMessage() {}

    private string _message = "";
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string message
    {
      get { return _message; }
      set { _message = value; }
    }
    private long _timeStamp = default(long);
    /// <summary>
    /// timeStamp is a signed long written as a varint. A value of 0 equals the default and is
    /// omitted, so after loading it cannot be told apart from a stamp that was never set.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"timeStamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long timeStamp
    {
      get { return _timeStamp; }
      set { _timeStamp = value; }
    }
    private string _zenmetorIDToSendTo = "";
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"zenmetorIDToSendTo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string zenmetorIDToSendTo
    {
      get { return _zenmetorIDToSendTo; }
      set { _zenmetorIDToSendTo = value; }
    }
    /// <summary>
    /// Holds data under unknown tags so that it is written back when the message is saved again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
