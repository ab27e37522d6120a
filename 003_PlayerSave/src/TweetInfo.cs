/*
 * Holds one tweet's saved record as a protobuf-net contract with eight optional fields, tags 1 to
 * 8, each backed by a private field. Every property is a plain get/set pair with no checks, so any
 * value, including an out-of-range tweetListIndex, is stored and written as given. Serialization
 * matches data by the ProtoMember tag numbers, not the property names, so the tags must stay fixed
 * for existing saves to keep loading.
 */
namespace PlayerSave
{
  using global::System;
  using global::System.Collections.Generic;
  using global::ProtoBuf;

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TweetInfo")]
  public class TweetInfo : global::ProtoBuf.IExtensible
  {
    public TweetInfo() {}

    private ulong _startTime = default(ulong);
    /// <summary>
    /// TwosComplement writes the ulong as a plain varint. Because IsRequired is false and
    /// DefaultValue is 0, a startTime of 0 is left out of the stream and reads back as 0 from the
    /// field initializer.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong startTime
    {
      get { return _startTime; }
      set { _startTime = value; }
    }
    private uint _duration = default(uint);
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"duration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint duration
    {
      get { return _duration; }
      set { _duration = value; }
    }
    private float _fame = default(float);
    /// <summary>
    /// FixedSize stores the float as four bytes whatever its value, so 0.5 and 12345.0 each take
    /// four bytes plus the tag.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"fame", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float fame
    {
      get { return _fame; }
      set { _fame = value; }
    }
    private int _tweetListIndex = default(int);
    /// <summary>
    /// For an int, TwosComplement encodes a negative value such as -1 in ten bytes, while small
    /// non-negative indexes take one or two.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"tweetListIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int tweetListIndex
    {
      get { return _tweetListIndex; }
      set { _tweetListIndex = value; }
    }
    /// <summary>
    /// The string fields start as empty, and an empty string matches DefaultValue, so it is skipped
    /// on write; when the field is absent, a reader sees "" rather than null.
    /// </summary>
    private string _tweetListFile = "";
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"tweetListFile", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string tweetListFile
    {
      get { return _tweetListFile; }
      set { _tweetListFile = value; }
    }
    private string _body = "";
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"body", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string body
    {
      get { return _body; }
      set { _body = value; }
    }
    private string _hashtags = "";
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"hashtags", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string hashtags
    {
      get { return _hashtags; }
      set { _hashtags = value; }
    }
    private string _additionalEvents = "";
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"additionalEvents", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string additionalEvents
    {
      get { return _additionalEvents; }
      set { _additionalEvents = value; }
    }
    /// <summary>
    /// Keeps fields whose tags this class does not declare, so that data survives a load and
    /// re-save. GetExtensionObject creates the store only when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
