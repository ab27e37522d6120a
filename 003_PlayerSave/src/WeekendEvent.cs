/*
 * Records one weekend event's save state under protobuf-net tags 1 to 8: its name, the current and
 * last point totals, a list of reward flags, an enabled flag, a start/end window and a timeZone
 * value. The setters store values as given, so nothing makes endTime follow startTime or fixes how
 * many entries rewardCollected holds. WeekendEvents keeps these records in its events list.
 */
namespace PlayerSave
{
  using global::System;
  using global::System.Collections.Generic;
  using global::ProtoBuf;

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WeekendEvent")]
  public class WeekendEvent : global::ProtoBuf.IExtensible
  {
    public WeekendEvent() {}

    private string _name = "";
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private float _pointsCollectedLast = default(float);
    /// <summary>
    /// Both point totals are four-byte floats. A total of exactly 0 is left out of the stream and
    /// reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"pointsCollectedLast", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float pointsCollectedLast
    {
      get { return _pointsCollectedLast; }
      set { _pointsCollectedLast = value; }
    }
    private float _pointsCollected = default(float);
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"pointsCollected", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float pointsCollected
    {
      get { return _pointsCollected; }
      set { _pointsCollected = value; }
    }
    /// <summary>
    /// Written as repeated bools under tag 4. With no setter, the serializer adds the loaded values
    /// after any already in the list, so a plain reload needs a fresh instance.
    /// </summary>
    private readonly global::System.Collections.Generic.List<bool> _rewardCollected = new global::System.Collections.Generic.List<bool>();
    [global::ProtoBuf.ProtoMemberAttribute(4, Name=@"rewardCollected", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<bool> rewardCollected
    {
      get { return _rewardCollected; }
    }

    private bool _isEnabled = default(bool);
    /// <summary>
    /// false is the default and is not written, so a missing field and a disabled event load the
    /// same.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"isEnabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isEnabled
    {
      get { return _isEnabled; }
      set { _isEnabled = value; }
    }
    private long _startTime = default(long);
    /// <summary>
    /// startTime and endTime are signed longs. A value of 0 is skipped on write, and a negative
    /// value takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long startTime
    {
      get { return _startTime; }
      set { _startTime = value; }
    }
    private long _endTime = default(long);
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long endTime
    {
      get { return _endTime; }
      set { _endTime = value; }
    }
    private int _timeZone = default(int);
    /// <summary>
    /// timeZone is stored as a raw int, and this class does not apply it to startTime or endTime.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"timeZone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int timeZone
    {
      get { return _timeZone; }
      set { _timeZone = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
